/*
 * Presents a section's color, transparency, tooltip and gauge through a separate bar object by
 * forwarding those members to the owning section, so editing the bar edits the section. Subclasses
 * supply Adapter, the strip style that BaseSection passes to its ScaleStripRenderer.
 */
using System.ComponentModel;
using System.Drawing;
using ChartFX.WinForms.Gauge.Designer;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.HitDetection;

namespace ChartFX.WinForms.Gauge.Primitives {
    [TypeConverter(typeof(GaugePropertyConverter))]
    public abstract class BaseSectionBar : BaseViewable, IColorable, IHitTestTarget {
        protected readonly BaseSection m_section;

        internal BaseSectionBar(BaseSection section) {
            m_section = section;
        }

        #region IColorable Members

        [LocalizedDescription("BaseSectionBar.Color")]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [NotifyParentProperty(true)]
        public Color Color {
            get { return m_section.Color; }
            set { m_section.Color = value; }
        }

        /// <summary>
        /// Always true, so the bar's Color is serialized even when the section's own
        /// ShouldSerializeColor would report nothing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeColor() {
            return true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetColor() {
            m_section.ResetColor();
        }

        byte IColorable.AlphaTransparency {
			get { return ((IColorable)m_section).AlphaTransparency; }
        }

        Color IColorable.AppliedColor {
			get { return ((IColorable)m_section).AppliedColor; }
        }
        #endregion

        #region IHitTestTarget Members
        string IHitTestTarget.ToolTip {
            get { return ((IHitTestTarget)m_section).ToolTip; }

            set {
                ((IHitTestTarget)m_section).ToolTip = value;
            }
        }

        string IHitTestTarget.DisplayedToolTip {
            get { return ((IHitTestTarget)m_section).DisplayedToolTip; }
        }
        #endregion

        internal override BaseGauge RelatedGauge {
            get { return m_section.RelatedGauge; }
        }

        /// <summary>
        /// Strip style used when BaseSection builds the scale-bar renderer for this bar.
        /// </summary>
        internal abstract IStripStyle Adapter { get; }
    }
}
