/*
 * Holds the color, transparency and tooltip shared by gauge parts, and resolves which color is
 * actually drawn. The Color getter picks a linked colorable unless a color was set explicitly.
 * Failing that, it uses a palette color from the related gauge when no own color is stored, and
 * otherwise the stored color. Transparency is kept apart from the color, so AppliedColorImpl can
 * join the chosen RGB with its own alpha. SerializeImpl persists both together with the modified
 * flag that drives this choice.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;

namespace ChartFX.WinForms.Gauge.Primitives {
    public abstract class BaseColorable : BaseViewable, IColorable, IHitTestTarget {
        private const byte m_byteDefaultTransparency = 255;

        private Color m_color;

        /// <summary>
        /// True only once a color is set through Color or loaded from persisted data. While false,
        /// a link takes precedence and ShouldSerializeColor reports nothing to save.
        /// </summary>
        bool m_modifiedColor;

        byte m_transparency;

        private string m_sToolTip;

        /// <summary>
        /// A color passed here sets the stored color and its alpha but leaves the modified flag
        /// false. A link therefore still wins over it, and it is not reported for serialization.
        /// </summary>
        internal BaseColorable(Color color) {
            if(color != Color.Empty) {
                m_color = color;
                m_transparency = color.A;
            } else m_transparency = m_byteDefaultTransparency;

            m_modifiedColor = false;
        }

        internal BaseColorable() : this(Color.Empty) {
        }

        protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
            base.SerializeImpl(bSaving, pers);

            pers.Serialize("ToolTip", ref m_sToolTip);

            if((pers.Flags & PersFlags.MemberProperty) != 0) {
                // In member-property mode the color is written only when modified. On load,
                // finding a Color entry marks it modified, so it keeps precedence over links.
                if(bSaving == false || (bSaving && m_modifiedColor)) {
                    bool bColor = pers.Serialize("Color", ref m_color);

                    if(bSaving == false)
                        if(bColor)
                            m_modifiedColor = true;
                }
            } else {
                pers.Serialize("Color", ref m_color);
                pers.Serialize("ModifiedColor", ref m_modifiedColor, false);
            }

            // Transparency goes through an int local and the property setter, so loading it also
            // invalidates the gauge. The stored color above is loaded directly into the field, so
            // its alpha does not overwrite the loaded transparency.
            int transparency = this.ColorTransparency;

            pers.Serialize("Transparency", ref transparency, m_byteDefaultTransparency);

            if(bSaving == false)
                this.ColorTransparency = (byte)transparency;
        }

        #region IHitTestTarget Members

        /// <summary>
        /// An explicit tooltip wins, then DefaultToolTip, then an empty string. Assigning null
        /// falls back to the default.
        /// </summary>
        string IHitTestTarget.ToolTip {
            get {
                if (m_sToolTip != null)
                    return m_sToolTip;
                else if (DefaultToolTip != null)

                    return DefaultToolTip;
                else
                    return string.Empty;
            }

            set {
                m_sToolTip = value;
            }
        }

        string IHitTestTarget.DisplayedToolTip {
            get { return GaugeUtilities.GetDisplayText(this); }
        }
        #endregion

        protected virtual string DefaultToolTip {
            get { return string.Empty; }
        }

        [LocalizedDescription("BaseColorable.Color")]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ColorStateConverter))]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        public Color Color {
            get {
                if (IsLinkedColor())
                    return ColorableLink.Color;
                else if (IsPaletteColor() && RelatedGauge != null)
                    return RelatedGauge.GetPaletteColor(PaletteTarget);
                else
                    return m_color;
            }

            // Setting a color marks it modified, which detaches it from any link, and copies its
            // alpha into ColorTransparency. For example, a color with alpha 128 makes
            // ColorTransparency 128.
            set {
                m_modifiedColor = true;
                m_color			= value;
                m_transparency = value.A;

                InvalidateRelatedGauge();
            }
        }

        #region IColorable Members
        Color IColorable.AppliedColor {
            get { return AppliedColorImpl; }
        }

        /// <summary>
        /// Uses the RGB of the resolved Color with ColorTransparency as alpha. So after setting a
        /// half-transparent red, assigning ColorTransparency 255 draws that red opaque.
        /// </summary>
        internal virtual Color AppliedColorImpl {
            get { return Color.FromArgb(ColorTransparency,Color); }
        }

        byte IColorable.AlphaTransparency {
            get { return AppliedColorImpl.A; }
        }
        #endregion

        [EldevexCategory(EldevexCategoryType.Appearance)]
        [DefaultValue(m_byteDefaultTransparency)]
        [NotifyParentProperty(true)]
        [Percentage(0.0f, 255.0f, 0)]
        [Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte ColorTransparency {
            get { return m_transparency; }

            set {
                m_transparency = value;

                InvalidateRelatedGauge();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeColor() {
            return m_modifiedColor;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetColor() {
            this.m_color = Color.Empty;
            this.m_modifiedColor = false;

            InvalidateRelatedGauge();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsPaletteColor() {
            return IsLinkedColor() == false && m_color == Color.Empty && PaletteTarget != PaletteKind.None;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsLinkedColor() {
            return ColorableLink != null && !m_modifiedColor;
        }

        internal virtual IColorable ColorableLink { 
            get { return null; }
        }

        /// <summary>
        /// The base returns UnChanged, which differs from None. So without an override, an empty
        /// stored color defers to the gauge palette whenever a gauge is related.
        /// </summary>
        internal virtual PaletteKind PaletteTarget {
            get { return PaletteKind.UnChanged; }
        }
    }
}
