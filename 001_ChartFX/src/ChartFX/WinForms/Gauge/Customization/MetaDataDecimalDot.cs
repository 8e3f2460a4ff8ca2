namespace ChartFX.WinForms.Gauge.Customization {
    /// <summary>
    /// Meta-data for the digital character decimal dot.
    /// </summary>
    public sealed class MetaDataDecimalDot: MetaDataNonComposite
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataDecimalDot"/> class.
        /// </summary>
        /// <param name="location">The location of the <see cref="MetaDataNonComposite"/> item in the meta-file.</param>
        public MetaDataDecimalDot(string location)
            : base(location, Orientation.Horizontal) {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataDecimalDot"/> class.
        /// </summary>
        /// <param name="dot">A valid marker.</param>
        public MetaDataDecimalDot(MetaDataDecimalDot dot)
            : base(dot) {
        }

        /// <inheritdoc/>
        public override object Clone() { return new MetaDataDecimalDot(this); }
    } // class
} // namespace
