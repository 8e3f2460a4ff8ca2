/*
 * Meta-data for seven- and fourteen-segment characters: the constructor accepts only those two
 * mappings and seeds a circular decimal dot and a normal thousand marker, while the field
 * initializers seed the colon dot offset, the colon dot spacing and the dot size. The copy
 * constructor, which Clone uses, copies all five settings and routes the three numeric ones
 * through their setters. ColonDotVerticalSpace and DotSize reject out-of-range values; the other
 * settings accept anything.
 */
namespace ChartFX.WinForms.Gauge.Customization {
    using System;

    /// <summary>
    /// Meta-data for both type of segment-based digital characters.
    /// </summary>
    public sealed class MetaDataSegmentCharacter: MetaDataDigitalCharacter
    {
        private DecimalDotStyle decimalDot;
        private ThousandMarkerStyle thousandMarker;
        /// <summary>
        /// Colon dot layout values, in segment-length units; they start at the same numbers as the
        /// matching default constants below.
        /// </summary>
        private float colonDotVerticalOffset = 0.6f;
        private float colonDotVerticalSpace = 0.4f;
        private const float defaultColonDotVerticalOffset = 0.6f;
        private const float defaultColonDotVerticalSpace = 0.4f;
        /// <summary>
        /// Dot diameter where 1 equals the segment length, so the starting 0.07 is 0.07 of a
        /// segment.
        /// </summary>
        private float dotSize = 0.07f;
        private const float defaultDotSize = 0.07f;

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataSegmentCharacter"/> class.
        /// </summary>
        /// <param name="location">The location of the <see cref="MetaDataNonComposite"/> item in the meta-file.</param>
        /// <param name="type">Type of digital character.</param>
        public MetaDataSegmentCharacter(string location, DigitalMappingType type)
            : base(location, type) {
            // Runs after the base constructor has stored the mapping; any mapping other than the
            // two segment types, for example Led, throws ArgumentException naming the type
            // parameter, so no segment character with another mapping can be built.
            switch (type) {
                case DigitalMappingType.SevenSegments:
                case DigitalMappingType.FourteenSegments:
                    decimalDot = DecimalDotStyle.Circle;
                    thousandMarker = ThousandMarkerStyle.Normal;
                    break;
                default:
                    throw new ArgumentException("The type can only be a segment.", "type");
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MetaDataSegmentCharacter"/> class.
        /// </summary>
        /// <param name="character">The character to copy.</param>
        public MetaDataSegmentCharacter(MetaDataSegmentCharacter character)
            : base(character) {
            this.decimalDot = character.DecimalDot;
            this.thousandMarker = character.ThousandMarker;
            // These go through the property setters, so the range checks run again; values taken
            // from a valid source always pass them.
            this.ColonDotVerticalOffset = character.ColonDotVerticalOffset;
            this.ColonDotVerticalSpace = character.ColonDotVerticalSpace;
            this.DotSize = character.DotSize;
        }

        /// <inheritdoc/>
        public override object Clone() { return new MetaDataSegmentCharacter(this); }

        /// <summary>
        /// Return or sets the style of the decimal dot.
        /// </summary>
        /// <seealso cref="ChartFX.WinForms.Gauge.Customization.ThousandMarkerStyle"/>
        public DecimalDotStyle DecimalDot {
            get { return decimalDot; }
            set { decimalDot = value; }
        }

        /// <summary>
        /// Return or sets the style of the thousand marker.
        /// </summary>
        /// <seealso cref="ChartFX.WinForms.Gauge.Customization.DecimalDotStyle"/>
        public ThousandMarkerStyle ThousandMarker {
            get { return thousandMarker; }
            set { thousandMarker = value; }
        }

        /// <summary>
        /// The distance of the dot from the top of the segment, as a percentage of the segment length.
        /// </summary>
        public float ColonDotVerticalOffset {
            get { return colonDotVerticalOffset; }
            set { colonDotVerticalOffset = value; }
        }

        /// <summary>
        /// The distance between the top and the bottom dot, as a percentage of the segment length.
        /// </summary>
        public float ColonDotVerticalSpace {
            get { return colonDotVerticalSpace; }
            set {
                // Zero is allowed; -0.1 throws ArgumentException and leaves the previous spacing
                // in place.
                if (value < 0) throw new ArgumentException("The distance should be positive.");
                colonDotVerticalSpace = value;
            }
        }

        /// <summary>
        /// Sets the diameter of the dot.
        /// </summary>
        /// <remarks>
        /// 1 is the segment length.
        /// </remarks>
        public float DotSize {
            get { return dotSize; }
            set {
                // Unlike the spacing, zero is rejected as well: 0 and -0.5 throw, 0.01 is stored.
                if (value <= 0) throw new ArgumentException("The size should be greater than zero.");
                dotSize = value;
            }
        }
    } // class
} // namespace
