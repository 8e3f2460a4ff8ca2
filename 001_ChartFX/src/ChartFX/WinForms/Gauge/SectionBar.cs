/*
 * Represents the bar drawn for one section. Its style adapter is created on first use and takes
 * the border, hatch, fill type, secondary colour and start and end values from the parent scale's
 * bar adapter. Only the fill colour and the value range come from the section itself.
 */
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// Represents a bar spanning range of section of scale.
    /// </summary>
    public sealed class SectionBar : BaseSectionBar
    {
        SectionBarAdapter m_adapter;

        internal SectionBar(Section section)
            : base(section)
        {
        }

        internal override IStripStyle Adapter
        {
            get
            {
                // Created once and reused; m_section must be a Section, or the cast throws
                // InvalidCastException.
                if( m_adapter == null)
                    m_adapter = new SectionBarAdapter((Section)m_section);
                return m_adapter;
            }
        }

        private sealed class SectionBarAdapter : IStripStyle
        {
            readonly Section m_owner;
            public SectionBarAdapter(Section owner)
            {
                this.m_owner = owner;
            }
            /// <summary>
            /// The scale bar adapter is looked up on every call, so it follows the section's
            /// current scale. For a detached section, RelatedScale is null and this property throws
            /// NullReferenceException.
            /// </summary>
            IStripStyle Bar { get { return m_owner.RelatedScale.Bar.Adapter; } }
            float IStripStyle.GetEndValue() { return Bar.GetEndValue(); }
            float IStripStyle.GetStartValue() { return Bar.GetStartValue() ; }

            BarBorder IStripStyle.GetBorder() { return Bar.GetBorder(); }
            System.Drawing.Color IStripStyle.GetSecondaryColor() { return Bar.GetSecondaryColor(); }
            System.Drawing.Color IStripStyle.GetFillColor() { return ((IColorable)m_owner).AppliedColor; }
            System.Drawing.Drawing2D.HatchStyle IStripStyle.GetHatchStyle() { return Bar.GetHatchStyle(); }
            StripFillType IStripStyle.GetFillType() { return Bar.GetFillType(); }
            double IStripStyle.GetMinValue() { return m_owner.MinValue; }
            double IStripStyle.GetMaxValue() { return m_owner.MaxValue; }
            bool IStripStyle.IsVisible() { return false; }
        }
    }
}
