/*
 * LED character meta-data: always mapped as DigitalMappingType.Led, with a single adjustable
 * Volume that starts at 0.09 and is carried through copying and Clone.
 */
namespace ChartFX.WinForms.Gauge.Customization {
    /// <summary>
    /// Meta-data for the LED digital character. Defines the volume the LED takes inside its frame.
    /// </summary>
    public sealed class MetaDataLedCharacter: MetaDataDigitalCharacter
    {
        private float volume;

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataLedCharacter"/> class.
        /// </summary>
        /// <param name="location">The location of the <see cref="MetaDataNonComposite"/> item in the meta-file.</param>
        public MetaDataLedCharacter(string location)
            : base(location, DigitalMappingType.Led) {
                // Default volume for a freshly created LED; the copy constructor takes the source
                // value instead.
                this.volume = 0.09f;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataLedCharacter"/> class.
        /// </summary>
        /// <param name="character">The character to copy.</param>
        public MetaDataLedCharacter(MetaDataLedCharacter character)
            : base(character) {
            // Clone relies on this copy, so any field added to this class must also be copied here
            // or clones will fall back to the field's default.
            this.volume = character.Volume;
        }

        /// <inheritdoc/>
        public override object Clone() { return new MetaDataLedCharacter(this); }

        /// <summary>
        /// Returns or sets the size of the LED, as a percentage of the base with.
        /// </summary>
        public float Volume {
            get { return volume; }
            // No range check: zero, negative or very large values are stored as given.
            set { volume = value; }
        }
    } // class
} // namespace
