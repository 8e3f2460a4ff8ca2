/*
 * Base for digital readout character meta-data: it fixes the item orientation to horizontal and
 * carries a DigitalMappingType that each subclass supplies at construction and that copy
 * construction carries over unchanged.
 */
namespace ChartFX.WinForms.Gauge.Customization {
    /// <summary>
    /// Meta-data for the digital character. This is the base class for
    /// <see cref="MetaDataLedCharacter"/> and <see cref="MetaDataSegmentCharacter"/>.
    /// </summary>
    public abstract class MetaDataDigitalCharacter : MetaDataNonComposite {
        /// <summary>
        /// Readonly, so the mapping chosen when the character is created is permanent; changing a
        /// character's kind means building a new instance.
        /// </summary>
        private readonly DigitalMappingType mapping;

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataDigitalCharacter"/> class.
        /// </summary>
        /// <param name="location">The location of the <see cref="MetaDataNonComposite"/> item in the meta-file.</param>
        /// <param name="mapping">Type of digital character.</param>
        public MetaDataDigitalCharacter(string location, DigitalMappingType mapping): base(location, Orientation.Horizontal) {
            this.mapping = mapping;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataDigitalCharacter"/> class.
        /// </summary>
        /// <param name="character">The character to copy.</param>
        public MetaDataDigitalCharacter(MetaDataDigitalCharacter character): base(character) {
            // Copies the mapping through the public getter so clones keep the source's kind; the
            // rest of the state is copied by the base copy constructor.
            mapping = character.Mapping;
        }

        /// <summary>
        /// Returns the mapping.
        /// </summary>
        /// <value>A <see cref="DigitalMappingType"/> value.</value>
        public DigitalMappingType Mapping { get { return mapping; } }
    } // class
} // namespace
