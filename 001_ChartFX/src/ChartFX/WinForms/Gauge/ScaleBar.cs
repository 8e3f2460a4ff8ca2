/*
 * Represents the bar that spans a scale's whole range, with a border that is serialized alongside
 * it. Its drawing style comes from an adapter created on first use. The adapter reads the owning
 * scale's range, applied thickness, applied colour and bar border on each call, so the bar follows
 * the scale's current state.
 */
using ChartFX.WinForms.Gauge.Primitives;
using System.Drawing;
using System.ComponentModel;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Designer;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// Represents a bar spanning whole range of scale.
    /// </summary>
    public sealed class ScaleBar : BaseSectionBar, IRangeBar
    {
        /// <summary>
        /// Written under the "Border" key by SerializeImpl.
        /// </summary>
        private readonly BarBorder m_border;

        internal ScaleBar(Scale scale)
            : base(scale)
        {
            m_border = new BarBorder(scale, PaletteKind.ScaleBorder);
        }

        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("Border", m_border, null, ObjFlags.Nothing);
        }

        #region Public Interface

        /// <summary>
        /// Gets border of scale bar.
        /// </summary>
        [EldevexCategoryAttribute( EldevexCategoryType.Appearance)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [NotifyParentPropertyAttribute(true)]
        [LocalizedDescription("ScaleBar.Stripes")]
        public BarBorder Border
        {
            get { return this.m_border; }
        }
        #endregion

        private sealed class ScaleBarAdapter : IStripStyle
        {
            readonly Scale m_owner;
            public ScaleBarAdapter( Scale owner)
            {
                this.m_owner = owner;
            }
            /// <summary>
            /// The end value is 1 for a radial scale and 0 for any other scale; the start value is
            /// the scale's applied thickness.
            /// </summary>
            float IStripStyle.GetEndValue() { return m_owner is RadialScale ? 1: 0; }
            float IStripStyle.GetStartValue() { return m_owner.AppliedThickness; }
            BarBorder IStripStyle.GetBorder() { return m_owner.Bar.Border; }
            Color IStripStyle.GetSecondaryColor() { return Color.Empty; }
            /// <summary>
            /// The fill colour is the scale's applied colour, with no secondary colour, a solid
            /// fill type and a fixed backward-diagonal hatch style.
            /// </summary>
            Color IStripStyle.GetFillColor() { return ((IColorable)m_owner).AppliedColor; }
            System.Drawing.Drawing2D.HatchStyle IStripStyle.GetHatchStyle() { return System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal; }
            StripFillType IStripStyle.GetFillType() { return StripFillType.Solid; }
            /// <summary>
            /// The strip covers the scale's MinValue to MaxValue.
            /// </summary>
            double IStripStyle.GetMinValue() { return m_owner.MinValue; }
            double IStripStyle.GetMaxValue() { return m_owner.MaxValue; }
            bool IStripStyle.IsVisible() { return false; }
        }
        ScaleBarAdapter m_adapter;
        /// <summary>
        /// Created on first use and then reused. m_section is cast to Scale, so this bar must
        /// belong to a scale, or the cast throws InvalidCastException.
        /// </summary>
        internal override IStripStyle Adapter
        {
            get
            {
                if (this.m_adapter == null)
                    this.m_adapter = new ScaleBarAdapter((Scale)m_section);
                return this.m_adapter; 
            }
        }
    }
}
