/*
 * Draws characters for a digital gauge as a 5-column by 7-row grid of dots. DotMatrixDigitSet
 * hands its appearance to DotMatrixRenderer. The renderer builds two DotElement templates from the
 * same cached image: one fully opaque for lit dots, and one at the appearance's off-digit
 * transparency for unlit dots. BuildDigit reads the appearance's boolean mapping for a character
 * and adds one positioned cell per lit dot, plus one per unlit dot when that transparency is
 * nonzero. The renderer must be disposed to release the metrics each template holds.
 */
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.VectorialEngine;
using System;
using System.Drawing;

internal partial class DotMatrixDigitSet : ICharacterFilter
{
    private DigitalAppearance appearance;

    public DotMatrixDigitSet(DigitalAppearance appearance)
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

    /// <summary>
    /// Reports every character set, while IsAllowed below answers false for every character.
    /// </summary>
    public CharacterSets GetCharacterSet()
    {
        return CharacterSets.All;
    }

    public ICharacterRenderer CreateRenderer()
    {
        return new DotMatrixRenderer(this);
    }

    public bool IsAllowed(char character)
    {
        return false;
    }

    private partial class DotMatrixRenderer : ICharacterRenderer
    {
        private const int ColumnCount = 5;
        private const int RowCount = 7;
        private readonly DotElement onDot;
        private readonly DotElement offDot;
        private readonly DotMatrixDigitSet font;

        public DotMatrixRenderer(DotMatrixDigitSet font)
        {
            this.font = font;
            // Both dot templates share this one cache entry, resolved from the resource metadata
            // for the appearance's style.
            MetaDataDigitalCharacter character = ResourceLibrary.Current.GetDigitalCharacterMetaData(font.Appearance.Style);
            GdiCacheEntry entry = this.font.Appearance.RelatedGauge.Cache.GetEntry(character.Image);
            // 0xff is the largest byte, so lit dots get full opacity, while unlit dots take
            // OffDigitTransparency as their alpha.
            this.onDot = new DotElement(entry, font.Appearance, 0xff);
            this.offDot = new DotElement(entry, font.Appearance, font.Appearance.OffDigitTransparency);
        }

        void IDisposable.Dispose()
        {
            this.offDot.Dispose();
            this.onDot.Dispose();
        }

        ElementNode ICharacterRenderer.BuildDigit(char character)
        {
            return this.BuildDigit(character);
        }

        public DigitalAppearance Appearance
        {
            get
            {
                return this.font.Appearance;
            }
        }

        /// <summary>
        /// Creates a digital font for the specified character.
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        public ElementNode BuildDigit(char character)
        {
            ElementNode root = new ElementNode();
            ElementNode grid = new ElementNode();
            root.Children.Add(grid);
            // Flags are read row by row, five per row, so the mapping must hold at least 35
            // entries. The first flag of each row lands at j = 4, which is the x = 0 column.
            bool[] flagArray = this.font.Appearance.Mapping[character];
            float elementSpace = 0.25f;
            // Six gaps of 0.25 put row 0 at y = 1.5 and row 6 at y = 0.
            float top = 6f * elementSpace;
            int index = 0;
            for (int i = 0; i < 7; i++)
            {
                for (int j = 4; j >= 0; j--)
                {
                    DotElement dot = null;
                    // An unlit dot is drawn dimmed only when OffDigitTransparency is nonzero.
                    // Otherwise no cell is added, but index still advances so later flags stay
                    // aligned with their positions.
                    if (!flagArray[index] && (this.Appearance.OffDigitTransparency != 0))
                    {
                        dot = this.offDot;
                    }
                    else if (flagArray[index])
                    {
                        dot = this.onDot;
                    }
                    if (dot != null)
                    {
                        ElementNode cell = new ElementNode();
                        BorderMaskTreeItem item = dot.CreateDot();
                        cell.Children.Add(item);
                        grid.Children.Add(cell);
                        // Columns sit at x = 1 - 0.25 * j, so j = 4 gives 0 and j = 0 gives 1.
                        float x = 1f - (j * elementSpace);
                        float y = top - (i * elementSpace);
                        // shift scales the dot's left metric by its size and by the grid size. The
                        // outer columns move by the full shift, the next ones by half, and the
                        // middle column (j = 2) not at all, so the grid spreads or narrows
                        // symmetrically. Example: shift 0.04 moves x from 0 to 0.04 at j = 4 and
                        // from 1 to 0.96 at j = 0.
                        float shift = -(item.Metrics().Left * item.Size) * grid.Size;
                        if (j == 4)
                        {
                            x += shift;
                        }
                        else if (j == 3)
                        {
                            x += shift / 2f;
                        }
                        else if (j == 1)
                        {
                            x -= shift / 2f;
                        }
                        else if (j == 0)
                        {
                            x -= shift;
                        }
                        // Rows get the same symmetric correction in thirds: row 6 moves by +shift,
                        // row 0 by -shift, and row 3 is unchanged.
                        if (i == 6)
                        {
                            y += shift;
                        }
                        else if (i == 5)
                        {
                            y += (2f * shift) / 3f;
                        }
                        else if (i == 4)
                        {
                            y += shift / 3f;
                        }
                        else if (i == 2)
                        {
                            y -= shift / 3f;
                        }
                        else if (i == 1)
                        {
                            y -= (2f * shift) / 3f;
                        }
                        else if (i == 0)
                        {
                            y -= shift;
                        }
                        cell.Location = new PointF(x, y);
                    }
                    index++;
                }
            }
            return root;
        }

        ElementNode ICharacterRenderer.RenderUnsupported(char character)
        {
            // Unsupported characters go through the same mapping lookup as supported ones.
            return this.BuildDigit(character);
        }

        /// <summary>
        /// Gets the advance to the supplied character.
        /// </summary>
        /// <value>The advance.</value>
        public float CharacterSpacing
        {
            get
            {
                // A fixed advance of 1.5 for every character, exposed to callers through the
                // interface's float Appearance member.
                return 1.5f;
            }
        }

        float ICharacterRenderer.Appearance
        {
            get
            {
                return this.CharacterSpacing;
            }
        }

        /// <summary>
        /// Template for one kind of dot. It stamps out BorderMaskTreeItem instances that share one
        /// StyleCache and one alpha, and it owns the DigitMetrics that is disposed with it.
        /// </summary>
        private class DotElement : IDisposable
        {
            private readonly StyleCache styles;
            private readonly GdiCacheEntry entry;
            private readonly DigitalAppearance appearance;
            private readonly DigitMetrics metrics;
            private readonly byte alpha;

            public DotElement(GdiCacheEntry entry, DigitalAppearance appearance, byte alpha)
            {
                this.entry = entry;
                this.appearance = appearance;
                this.alpha = alpha;
                this.styles = new StyleCache();
                this.metrics = new DigitMetrics(entry);
            }

            public void Dispose()
            {
                this.metrics.Dispose();
            }

            public BorderMaskTreeItem CreateDot()
            {
                // The cast requires the appearance's character metadata to be a
                // MetaDataLedCharacter; its Volume sets each dot's size.
                MetaDataLedCharacter character = (MetaDataLedCharacter) this.appearance.GetCharacterMetaData();
                BorderMaskTreeItem item = new BorderMaskTreeItem(this.appearance, this.appearance, this.entry, FillDirection.None, ExtremityProjection.None);
                item.SetStyleCache(this.styles);
                item.Size = character.Volume;
                // Every color mask gets this template's alpha, which is what dims the off dots.
                foreach (MaskInfo mask in item.Masks().GetMasksOfType(MaskTypes.Color))
                {
                    mask.SetOpacity(this.alpha);
                }
                return item;
            }

            public DigitMetrics Metrics
            {
                get
                {
                    return this.metrics;
                }
            }
        }
    }
}
