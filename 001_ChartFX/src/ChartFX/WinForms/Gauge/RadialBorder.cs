/*
 * Supplies the border of a radial gauge through a persisted style. The style's resource-library
 * metadata sizes the inner scale area, and its cached image becomes the border's tree item. On
 * each root-node update the border resizes InsideItemsNode from the metadata, and GetClippingPath
 * picks one path from the tree item's masks. Changing Style raises the style-changed event and
 * then invalidates the gauge.
 */
namespace ChartFX.WinForms.Gauge
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;

    using SysaVo.ChartFX.Base;
    using ChartFX.WinForms.Gauge.Designer;
    using ChartFX.WinForms.Gauge.Customization;
    using ChartFX.WinForms.Gauge.Primitives;
    using ChartFX.WinForms.Gauge.HitDetection;
    using ChartFX.WinForms.Gauge.VectorialEngine;

    /// <summary>
    /// Describes the outer border of a radial gauge.
    /// </summary>
    public sealed class RadialBorder : Border
    {
        private RadialBorderStyle m_style;

        internal RadialBorder(RadialGauge outer)
            : base(outer)
        {
            // DEFAULT_STYLE is a static field, so it is set before any instance constructor runs,
            // even though it is declared further down.
            m_style = DEFAULT_STYLE;
        }

        /// <summary>
        /// See the base class Border.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            m_style = (RadialBorderStyle)GaugeUtilities.SerializeStyle(bSaving, pers, 
              m_style, DEFAULT_STYLE);
        }

        /// <summary>
        /// See the base class Border.
        /// </summary>
        protected override SizeF InnerBorderSizeF
        {
            get
            {
                SizeF innerGaugeSF;
                InnerRadialGauge inner = (InnerRadialGauge)RelatedGauge.RelatedInnerGauge;
                // The inner gauge has a single size, so the returned box is square; a real size of
                // 120 gives 120 by 120. The cast throws if the inner gauge is not an
                // InnerRadialGauge.
                float innerGaugeSize = RelatedGauge.OuterGauge.RenderingSystem.RealValue(inner.Size);
                innerGaugeSF = new SizeF(innerGaugeSize, innerGaugeSize);
                return innerGaugeSF;
            }
        }

        internal override void rootNode_Update(object sender, RenderEventArgs e)
        {
            // The base update runs first. The inside node size is then set to the style's
            // MaxScaleRadius when the border is visible, or to 1 when it is hidden.
            base.rootNode_Update (sender, e);
            if (Visible)
            {
                MetaDataRadialBorder mdbcc = ResourceLibrary.Current.GetRadialBorderMetaData(Style);
                this.InsideItemsNode.Size = mdbcc.MaxScaleRadius;
            }
            else
                this.InsideItemsNode.Size = 1;
        }

        private static readonly RadialBorderStyle DEFAULT_STYLE = RadialBorderStyle.CircularBorder01;

        /// <summary>
        /// Gets or sets the border type.
        /// </summary>
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Appearance), StyleEditor(2, 2, 1f, "Glare, InsideEffects", "Border")]
        [Editor("ChartFX.Designer.Gauge.StyleEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("RadialBorder.Style")]
        public RadialBorderStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                OnStyleChanged(EventArgs.Empty);
                this.InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Gets a value indicating whether to serialize the value of Style.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool ShouldSerializeStyle()
        {
            return this.Style != DEFAULT_STYLE;
        }
        /// <summary>
        /// Gets a value indicating whether to reset the value of Style to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetStyle()
        {
            this.Style = DEFAULT_STYLE;
        }

        internal override IMetaDataBorder GetLibraryItem()
        {
            return ResourceLibrary.Current.GetRadialBorderMetaData(Style);
        }

        internal override BorderTreeItem CreateBorderTreeItem(IHitTestTarget target, IColorable colorable)
        {
            MetaDataRadialBorder mdbcc = (MetaDataRadialBorder)GetLibraryItem();
            // The cache entry for the metadata image builds the shape. That shape must be a
            // BorderTreeItem, or the cast throws.
            return (BorderTreeItem)this.RelatedGauge.Cache.GetEntry(mdbcc.Image).CreateShape(target, colorable);
        }

        internal override GraphicsPath GetClippingPath(BorderTreeItem borderTreeItem, RenderEventArgs e)
        {
            BorderMaskTreeItem rbti = (BorderMaskTreeItem)borderTreeItem;
            GraphicsPath[] paths = null;
            // Exactly one inside-color mask and no border-clipping mask selects the inside-color
            // outline. Any other count, including several inside-color masks, uses the
            // border-clipping paths.
            if (rbti.Masks().CountMasks(MaskTypes.InsideColor) == 1 &&
                rbti.Masks().CountMasks(MaskTypes.BorderClipping) == 0)
                paths = rbti.GetPaths(MaskTypes.InsideColor);
            else
                paths = rbti.GetPaths(MaskTypes.BorderClipping);
            // Only the first path of the chosen set is returned.
            return paths[0];
        }
    }
}
