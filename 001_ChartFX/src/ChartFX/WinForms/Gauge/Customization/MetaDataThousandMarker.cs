namespace ChartFX.WinForms.Gauge.Customization {
    /// <summary>
    /// Meta-data for the digital character thousand markers.
    /// </summary>
    public sealed class MetaDataThousandMarker: MetaDataNonComposite
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataThousandMarker"/> class.
        /// </summary>
        /// <param name="location">The location of the <see cref="MetaDataNonComposite"/> item in the meta-file.</param>
        public MetaDataThousandMarker(string location)
            : base(location, Orientation.Horizontal) {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataThousandMarker"/> class.
        /// </summary>
        /// <param name="marker">A valid marker.</param>
        public MetaDataThousandMarker(MetaDataThousandMarker marker)
            : base(marker) {
        }

        /// <inheritdoc/>
        public override object Clone() { return new MetaDataThousandMarker(this); }
    } // class
} // namespace
