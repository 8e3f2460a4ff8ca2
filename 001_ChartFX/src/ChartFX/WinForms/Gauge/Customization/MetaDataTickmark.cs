namespace ChartFX.WinForms.Gauge.Customization {
    /// <summary>
    /// Metadata for tickmarks.
    /// </summary>
    public sealed class MetaDataTickmark: CenteredMetaDataNonComposite {
        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataTickmark"/> class.
        /// </summary>
        /// <param name="location">The location of the <see cref="MetaDataNonComposite"/> item in the meta-file.</param>
        public MetaDataTickmark(string location)
            : base(location, Orientation.Vertical) {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataTickmark"/> class.
        /// </summary>
        /// <param name="tickmark">The tickmark to copy.</param>
        public MetaDataTickmark(MetaDataTickmark tickmark)
            : base(tickmark) {
        }

        /// <inheritdoc/>
        public override object Clone() { return new MetaDataTickmark(this); }
    } // class
} // namespace
