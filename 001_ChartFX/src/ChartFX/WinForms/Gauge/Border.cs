/*
 * Abstract gauge frame that builds a small render tree under the element's root node. That tree
 * has a borders node for the outer frame, a masking node whose clip is the border's opening, and a
 * glare node over everything. On every render, each node's Update handler clears its children and
 * rebuilds them through CreateBorderTreeItem, which subclasses supply together with the clipping
 * path and library metadata. The global performance setting decides whether the outer frame and
 * inside are drawn as separate masked items or as one item. Nodes are disabled when their bounds
 * drop below a critical pixel size. Colors and layout data are exposed to the border library
 * through IBorderPalette and IBorderLayout.
 */
using System;
using ChartFX.WinForms.Gauge.Primitives;
using System.Drawing;
using System.Drawing.Drawing2D;

using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.Customization;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Designer.Services;

using ChartFX.WinForms.Gauge.VectorialEngine;
using ChartFX.WinForms.Gauge.HitDetection;

namespace ChartFX.WinForms.Gauge
{
    public abstract class Border : BaseElement, IBorderPalette, IBorder, IBorderLayout
    {
        /// <summary>
        /// Size of the border's inner area. It is reported to the library through
        /// IBorderLayout.GetSize.
        /// </summary>
        protected abstract SizeF InnerBorderSizeF
        {
            get;
        }

        /// <summary>
        /// Called afresh on each update for the outside frame, the inside and the glare. The target
        /// argument decides which hit-test object the tree item reports.
        /// </summary>
        internal abstract BorderTreeItem CreateBorderTreeItem(IHitTestTarget target, IColorable colorable);

        /// <summary>
        /// Gives the path used as the Outside clip of the borders node and as the Inside clip of
        /// the masking node.
        /// </summary>
        internal abstract GraphicsPath GetClippingPath(BorderTreeItem borderTreeItem, RenderEventArgs e);

        internal abstract IMetaDataBorder GetLibraryItem();

        internal event EventHandler StyleChanged;

        /// <summary>
        /// Turns the whole root node on or off from the gauge's minimum size before the base update
        /// runs.
        /// </summary>
        internal override void rootNode_Update(object sender, RenderEventArgs e)
        {
            AliasOrSmooth(sender as ElementNode, RelatedGauge.RenderingSystem.MinimumSize, e);

            base.rootNode_Update(sender, e);
        }

        private static void AliasOrSmooth(ElementNode node, RectangleF relatedBounds, RenderEventArgs e)
        {
            // Converts the critical pixel size through the current transform, so it can be
            // compared with bounds in drawing units.
            float minimalDim = AngleMath.Scale(GlobalSettings.Instance.CriticalPixelSize, e.Transform);


            // A dimension equal to minimalDim keeps the node enabled. For example, bounds 10 wide
            // and 1 high with minimalDim 3 disable it.
            if (relatedBounds.IsEmpty || relatedBounds.Height < minimalDim || relatedBounds.Width < minimalDim)
            {
                node.Enabled = false;
            }
            else
            {
                node.Enabled = true;
            }

        }

        #region Construction

        protected Border(BaseGauge gauge)
        {
            m_gauge = gauge;

            m_bordersNode = new ElementNode(MaskTypes.InsideBorder | MaskTypes.OutsideBorder, "Borders");
            m_glareNode = new ElementNode(MaskTypes.Glare, "Specular");

            m_insideNode = new ElementNode(MaskTypes.Color, "Inside");
            m_insideItemsNode = new ElementNode(MaskTypes.Color, "InsideItems");
            m_insideMaskingNode = new ElementNode(MaskTypes.InsideColor | MaskTypes.Glare, "InsideMask");

            // The masking node has no handler of its own. Its clip is set from InsideItems_Update,
            // and the inside node's handler only toggles Enabled.
            m_insideItemsNode.Update += InsideItems_Update;
            m_insideNode.Update += InsideMasking_Update;
            m_glareNode.Update += BordersHighlightCM_Update;
            m_bordersNode.Update += BordersCM_Update;

            // The frame, then the inside clipped to the border's opening (its own background,
            // drawn in the first layer only, then the items the gauge puts inside), and the glare
            // over everything.
            m_bordersNode.Pass = LayerOrder.OutsideFrame;
            m_glareNode.Pass = LayerOrder.Glare;
            m_insideItemsNode.Pass = LayerOrder.Default;
            // Both children sit under the masking node, so the clip set on it applies to each of
            // them.
            m_insideMaskingNode.Children.Add(m_insideItemsNode);
            m_insideMaskingNode.Children.Add(m_insideNode);
            RootNode.Children.Add(m_bordersNode);
            RootNode.Children.Add(m_insideMaskingNode);
            RootNode.Children.Add(m_glareNode);

            // Hit-test targets are created once and reused on every update as arguments to
            // CreateBorderTreeItem.
            m_insideItem = new MaterialInsideBorderHitTestTarget(this);
            m_outsideItem = new MaterialOutsideBorderHitTestTarget(this);
            m_glareItem = new MaterialGlareHitTestTarget(this);
        }

        #endregion

        #region Events management


        void BordersCM_Update(object sender, RenderEventArgs e)
        {
            // Clearing the children and the clip first means an early return leaves the node empty
            // and unclipped, not showing stale items.
            m_bordersNode.Children.Clear();
            m_bordersNode.ClippingClosedPath = null;

            // Without UseMasks no separate outer frame is drawn. InsideItems_Update then draws the
            // border as a single item instead.
            if (!Visible || (GlobalSettings.Instance.Performance & RenderFlags.UseMasks) == 0)
            {
                return;
            }

            BorderTreeItem outBorder = CreateBorderTreeItem(m_outsideItem, this);
            outBorder.UpdateMask(MaskTypes.OutsideBorder, true);
            m_bordersNode.Children.Add((ILeafElement)outBorder);
            // Everything else in the borders node is clipped to the area outside the frame's path.
            m_bordersNode.ClippingClosedPath = new HitTestPath(ClipKind.Outside, GetClippingPath(outBorder, e));

        }

        void BordersHighlightCM_Update(object sender, RenderEventArgs e)
        {
            m_glareNode.Children.Clear();

            // Glare needs both Visible and Glare and does not depend on UseMasks.
            if (!Visible || !Glare)
            {
                return;
            }


            BorderTreeItem glareItem = CreateBorderTreeItem(m_glareItem, this);
            glareItem.UpdateMask(MaskTypes.Glare, true);
            m_glareNode.Children.Add((ILeafElement)glareItem);

        }

        void InsideItems_Update(object sender, RenderEventArgs e)
        {
            m_insideItemsNode.Children.Clear();

            // The clip is reset before the visibility check, so a hidden border leaves the inside
            // unclipped.
            m_insideMaskingNode.ClippingClosedPath = null;


            if (Visible)
            {
                if ((GlobalSettings.Instance.Performance & RenderFlags.UseMasks) == 0)
                {
                    // Without masks, the border itself is the hit target and no clip is set on the
                    // masking node. With InsideEffects only the Glare mask is updated, with false.
                    BorderTreeItem insideItem = CreateBorderTreeItem(this, this);
                    if (InsideEffects)
                    {
                        insideItem.UpdateMask(MaskTypes.Glare, false);
                    }
                    else
                    {
                        insideItem.UpdateMask(MaskTypes.Color | MaskTypes.InsideColor | MaskTypes.OutsideBorder, true);
                    }
                    m_insideItemsNode.Children.Add((ILeafElement)insideItem);
                }
                else
                {
                    // With masks, the item uses the inside hit target. Its path becomes the Inside
                    // clip that confines both the inside items and the inside background.
                    BorderTreeItem insideItem = CreateBorderTreeItem(m_insideItem, this);
                    if (InsideEffects)
                    {
                        insideItem.UpdateMask(MaskTypes.InsideBorder, true);
                    }
                    else
                    {
                        insideItem.UpdateMask(MaskTypes.Color | MaskTypes.InsideColor | MaskTypes.OutsideBorder, true);
                    }
                    m_insideItemsNode.Children.Add((ILeafElement)insideItem);

                    m_insideMaskingNode.ClippingClosedPath = new HitTestPath(ClipKind.Inside, GetClippingPath(insideItem, e));
                }
            }

        }

        void InsideMasking_Update(object sender, RenderEventArgs e)
        {
            // Hides the inside background when the border's graphic bounds are empty or too small.
            AliasOrSmooth(m_insideNode, RelatedGauge.RenderingSystem.BorderGraphicBounds, e);
        }


        #endregion

        internal override BaseGauge RelatedGauge
        {
            get
            {
                return m_gauge;
            }
        }

        #region Serialization

        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);

            // Defaults match the property defaults. InsideColor has none, because Color.Empty
            // already means "use the palette".
            pers.Serialize("Glare", ref _glare, true);
            pers.Serialize("InsideColor", ref _insideColor);
            pers.Serialize("InsideEffects", ref _insideEffects, true);

        }
        #endregion

        protected void OnStyleChanged(EventArgs e)
        {
            // The null check skips raising when nothing is subscribed.
            if (StyleChanged != null)
            {
                StyleChanged(this, e);
            }
        }

        private bool IsAliasedEdgeEnabled
        {
            get
            {
                return false;
            }
        }



        #region Glare

        [NotifyParentPropertyAttribute(true)]
        [DefaultValueAttribute(true)]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [LocalizedDescription("Border.Glare")]
        public bool Glare
        {
            get
            {
                return _glare;
            }
            set
            {
                _glare = value;
                // Invalidating triggers a render, which rebuilds the glare node through its Update
                // handler.
                InvalidateRelatedGauge();
            }
        }

        private const bool GLARE_DEFAULT_VALUE = true;

        #endregion

        #region InsideEffects

        [NotifyParentPropertyAttribute(true)]
        [LocalizedDescription("Border.InsideEffects")]
        [DefaultValue(true)]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        public bool InsideEffects
        {
            get
            {
                return _insideEffects;
            }
            set
            {
                _insideEffects = value;
                InvalidateRelatedGauge();
            }

        }

        private const bool INSIDEEFFECTS_DEFAULT_VALUE = true;
        #endregion

        #region IHasColors Members

        internal override PaletteKind PaletteTarget
        {
            get
            {
                return PaletteKind.Border;
            }
        }

        #endregion

        #region InsideColor

        #region InsideColor

        [NotifyParentPropertyAttribute(true)]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [LocalizedDescription("Border.InsideColor")]
        [TypeConverter(typeof(ColorStateConverter))]
        public Color InsideColor
        {
            get
            {
                // Color.Empty marks an unset color, so the getter returns the gauge's BorderInside
                // palette color instead.
                if (_insideColor == Color.Empty)
                {
                    return m_gauge.GetPaletteColor(PaletteKind.BorderInside);
                }
                else
                {
                    return _insideColor;
                }
            }
            set
            {
                _insideColor = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Returns true when the color must be serialized.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeInsideColor()
        {
            // Only an explicitly assigned color is serialized.
            return _insideColor != Color.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetInsideColor()
        {
            // Goes through the setter, so the reset also invalidates the gauge.
            InsideColor = Color.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsPaletteInsideColor()
        {
            return _insideColor == Color.Empty;
        }

        #endregion

        #region IHasColors Members

        /// <summary>
        /// The returned colors pair by index with GetMetaData: [0] AppliedColorImpl goes with
        /// Color, and [1] InsideColor goes with InsideColor.
        /// </summary>
        Color[] IBorderPalette.IsVisible()
        {

            Color[] result = new Color[2];
            result[0] = AppliedColorImpl;
            result[1] = InsideColor;
            return result;
        }

        MaskTypes[] IBorderPalette.GetMetaData()
        {
            MaskTypes[] result = new MaskTypes[2];
            result[0] = MaskTypes.Color;
            result[1] = MaskTypes.InsideColor;
            return result;
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns the inside background node, which sits under the masking node. Its Update
        /// handler never clears children, so content added here stays, and it is clipped to the
        /// opening when masks are on.
        /// </summary>
        internal ElementNode InsideItemsNode
        {
            get
            {
                return m_insideNode;
            }
        }

        #region IBorder Members

        IMetaDataBorder IBorderLayout.GetMetaData()
        {
            return GetLibraryItem();
        }

        GdiCacheRegistry IBorderLayout.GetBorder()
        {
            return RelatedGauge.Cache;
        }

        bool IBorderLayout.IsVisible()
        {
            return Visible;
        }

        IBorderLayout IBorderLayout.GetParent()
        {
            // A nested gauge reports its outer gauge's border as its parent. A top-level gauge
            // returns null.
            if (RelatedGauge.OuterGauge == null)
            {
                return null;
            }
            else
            {
                return RelatedGauge.OuterGauge.GetBorder();
            }
        }

        SizeF IBorderLayout.GetSize()
        {
            return InnerBorderSizeF;
        }

        global::ChartFX.WinForms.Gauge.Customization.Orientation IBorderLayout.GetOrientation()
        {
            // Only VerticalGauge reports Vertical. Every other gauge type is Horizontal.
            if (RelatedGauge is VerticalGauge)
            {
                return global::ChartFX.WinForms.Gauge.Customization.Orientation.Vertical;
            }
            else
            {
                return global::ChartFX.WinForms.Gauge.Customization.Orientation.Horizontal;
            }
        }

        #endregion

        /// <summary>
        /// Color.Empty by default, meaning the palette color is used.
        /// </summary>
        private Color _insideColor;
        private bool _glare = true;
        private bool _insideEffects = true;
        protected BaseGauge m_gauge;

        private ElementNode m_insideItemsNode;
        private ElementNode m_bordersNode;
        private ElementNode m_insideMaskingNode;
        private ElementNode m_insideNode;
        private ElementNode m_glareNode;

        private BorderHitTestTarget m_insideItem;
        private BorderHitTestTarget m_outsideItem;
        private BorderHitTestTarget m_glareItem;
    }

}
