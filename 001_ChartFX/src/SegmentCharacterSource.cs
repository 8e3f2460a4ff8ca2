/*
 * Draws characters for segment-style digital displays. Digits are one segmented image whose
 * segment masks are switched on or off, while the colon, decimal dot and thousand marker are
 * separate dot images. SegmentCharacterSource decides which characters are allowed and which sets
 * are supported. Its SegmentRenderer loads three cached images for the style at construction and
 * builds an ElementNode per character. Digit geometry is normalized to a width of 1, and the
 * renderer's Appearance value, the height-to-width ratio, serves as the top when placing
 * punctuation.
 */
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.VectorialEngine;
using System;
using System.Drawing;

internal partial class SegmentCharacterSource : ICharacterFilter
{
    private ChartFX.WinForms.Gauge.DigitalAppearance appearance;
    // The characters drawn by RenderUnsupported between the digit cells: colon, decimal dot, thousand marker.
    private static readonly char[] allowedCharacters = new char[] { ':', '.', ',' };

    public SegmentCharacterSource(DigitalAppearance appearance)
    {
        this.appearance = appearance;
    }

    public DigitalAppearance Appearance
    {
        get
        {
            return this.appearance;
        }
    }

    public ICharacterRenderer CreateRenderer()
    {
        return new SegmentRenderer(this);
    }

    /// <summary>
    /// Answers true only for the punctuation that SegmentRenderer draws as separate dots.
    /// </summary>
    public bool IsAllowed(char character)
    {
        Type type = ((DigitalPanel)this.appearance.RelatedGauge).Value.GetType();
        foreach (char ch in allowedCharacters)
        {
            if (ch == character)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gets the character sets defined by this font.
    /// </summary>
    /// <value>The character sets.</value>
    public CharacterSets GetCharacterSet()
    {
        MetaDataSegmentCharacter character = (MetaDataSegmentCharacter) ResourceLibrary.Current.GetDigitalCharacterMetaData(this.appearance.Style);
        // Fourteen-segment styles also offer upper-case letters; seven-segment and any other
        // mapping type fall back to digits only.
        switch (character.Mapping)
        {
            case DigitalMappingType.FourteenSegments:
                return (CharacterSets.DigitCharacter | CharacterSets.NonDigitUpperCaseCharacter);

            case DigitalMappingType.SevenSegments:
                break;
        }
        return CharacterSets.DigitCharacter;
    }

    private class SegmentRenderer : ICharacterRenderer
    {
        private GdiCacheEntry segmentEntry;
        private GdiCacheEntry dotEntry;
        private GdiCacheEntry markerEntry;
        private readonly DigitMetrics metrics;
        private readonly MetaDataSegmentCharacter character;
        private SegmentCharacterSource font;
        private enum DotPosition
        {
            Top,
            Bottom
        }

        public SegmentRenderer(SegmentCharacterSource font)
        {
            this.font = font;
            this.character = (MetaDataSegmentCharacter) ResourceLibrary.Current.GetDigitalCharacterMetaData(this.font.Appearance.Style);
            // The segment image's metrics drive the digit scale and the Appearance ratio. The dot
            // and marker images come from the metadata that the segment character names.
            this.segmentEntry = this.LoadEntry(this.character);
            this.metrics = new DigitMetrics(this.segmentEntry);
            MetaDataDecimalDot dot = ResourceLibrary.Current.GetDecimalDotMetaData(this.character.DecimalDot);
            this.dotEntry = this.LoadEntry(dot);
            MetaDataThousandMarker marker = ResourceLibrary.Current.GetThousandMarkerMetaData(this.character.ThousandMarker);
            this.markerEntry = this.LoadEntry(marker);
        }

        void IDisposable.Dispose()
        {
            this.metrics.Dispose();
        }

        private GdiCacheEntry LoadEntry(MetaDataNonComposite item)
        {
            return this.font.Appearance.RelatedGauge.Cache.GetEntry(item.Image);
        }

        /// <summary>
        /// Sizes the shape to the style's dot size. Bottom puts its y at the Top metric times the
        /// size; Top places it that far below the Appearance height. For example, Appearance 1.75,
        /// Top 2 and size 0.1 give y = 1.55.
        /// </summary>
        private void PlaceDot(BorderMaskTreeItem shape, ElementNode node, DotPosition anchor)
        {
            shape.Size = this.character.DotSize;
            if (anchor == DotPosition.Bottom)
            {
                shape.Location = new PointF(0f, shape.Metrics().Top * shape.Size);
            }
            else
            {
                shape.Location = new PointF(0f, this.Appearance - (shape.Metrics().Top * shape.Size));
            }
            node.Children.Add(shape);
        }

        ElementNode ICharacterRenderer.BuildDigit(char character)
        {
            // The interface calls cross over. The interface's BuildDigit draws punctuation through
            // the public RenderUnsupported, and the interface's RenderUnsupported draws segments
            // through the public BuildDigit.
            return this.RenderUnsupported(character);
        }

        /// <summary>
        /// Creates a digital shape produced by the font.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <returns></returns>
        public ElementNode RenderUnsupported(char character)
        {
            DigitalAppearance appearance = this.font.Appearance;
            ElementNode node = new ElementNode();
            if (character == ':')
            {
                BorderMaskTreeItem upperDot = new BorderMaskTreeItem(appearance, appearance, this.dotEntry);
                BorderMaskTreeItem lowerDot = new BorderMaskTreeItem(appearance, appearance, this.dotEntry);
                // The lower colon dot is offset from the upper one by ColonDotVerticalSpace along
                // y, and both use the style's dot size.
                upperDot.Location = new PointF(0f, this.character.ColonDotVerticalOffset);
                lowerDot.Location = new PointF(0f, this.character.ColonDotVerticalOffset + this.character.ColonDotVerticalSpace);
                float dotSize = this.character.DotSize;
                lowerDot.Size = dotSize;
                upperDot.Size = dotSize;
                node.Children.Add(upperDot);
                node.Children.Add(lowerDot);
                return node;
            }
            if (character == '.')
            {
                BorderMaskTreeItem decimalDot = new BorderMaskTreeItem(appearance, appearance, this.dotEntry);
                this.PlaceDot(decimalDot, node, DotPosition.Bottom);
                return node;
            }
            // Any character other than a colon or a dot falls through to the thousand marker,
            // which is placed at the bottom or top according to the global setting.
            BorderMaskTreeItem marker = new BorderMaskTreeItem(appearance, appearance, this.markerEntry);
            this.PlaceDot(marker, node, GlobalSettings.Instance.ThousandMarkerAtBottom ? DotPosition.Bottom : DotPosition.Top);
            return node;
        }

        ElementNode ICharacterRenderer.RenderUnsupported(char character)
        {
            return this.BuildDigit(character);
        }

        /// <summary>
        /// Creates a digital font for the specified character.
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        public ElementNode BuildDigit(char character)
        {
            ChartFX.WinForms.Gauge.DigitalAppearance appearance = this.font.Appearance;
            ElementNode node = new ElementNode();
            BorderMaskTreeItem segments = new BorderMaskTreeItem(appearance, appearance, this.segmentEntry);
            // Each flag is matched to the segment mask at the same position, so the segment image
            // must have at least as many masks as the mapping has flags.
            bool[] flagArray = this.font.Appearance.Mapping[character];
            int index = 0;
            MaskInfo mask;
            foreach (bool segmentOn in flagArray)
            {
                mask = segments.Masks()[index];
                // Off segments stay visible at OffDigitTransparency when it is nonzero and are
                // hidden otherwise. On segments are only enabled and keep their own opacity.
                if (!segmentOn)
                {
                    if (appearance.OffDigitTransparency != 0)
                    {
                        mask.SetEnabled(true);
                        mask.SetOpacity(appearance.OffDigitTransparency);
                    }
                    else
                    {
                        mask.SetEnabled(false);
                    }
                }
                else
                {
                    mask.SetEnabled(true);
                }
                index++;
            }
            // Scales the image so its width becomes 1, then shifts it so its left and bottom
            // metrics land on 0. For example, width 40 and left 4 give size 0.025 and x = -0.1.
            segments.Size = 1f / this.metrics.Width;
            segments.Location = new PointF(-this.metrics.Left * segments.Size, -this.metrics.Bottom * segments.Size);
            node.Children.Add(segments);
            return node;
        }

        /// <summary>
        /// Gets the advance to the supplied character.
        /// </summary>
        /// <value>The advance.</value>
        public float Appearance
        {
            get
            {
                // Height over width gives the normalized digit's height: 70 / 40 = 1.75.
                return this.metrics.Height / this.metrics.Width;
            }
        }
    }
}
