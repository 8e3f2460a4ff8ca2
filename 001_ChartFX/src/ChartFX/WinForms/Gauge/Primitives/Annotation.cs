/*
 * Base for annotations drawn on a gauge: it keeps an angle, a vertical position relative to
 * indicators and layout attributes, and delegates collection membership and its root node to an
 * inner BaseElementItem. The constructor hooks rootNode_Update to the root node; on each update it
 * asks the subclass for a LabelPlacement through CreateAligner, hands the root node the computed
 * offset and a PolarPoint built from AppliedAngle, and passes it a LayerOrder chosen from
 * VerticalPosition. Property setters request a redraw of the gauge assigned through
 * IBaseGaugeElement.ParentGauge, which is also where RelatedGauge comes from.
 */
namespace ChartFX.WinForms.Gauge.Primitives {
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using ChartFX.WinForms.Gauge.Designer;
    using SysaVo.ChartFX.Base;

    /// <summary>
    /// Base class for readonly annotations.
    /// </summary>
    /// <remarks>
    /// To create a custom annotation, favour <see cref="BaseAnnotation"/> instead of <see cref="Annotation"/>.
    /// </remarks>
    [TypeConverter(typeof(ConstructorDescriptorConverter))]
    public abstract class Annotation: BaseViewable, IElementItem, IBaseGaugeElement, IHasLayout, IRotatable {
        private const float DefaultAngle = 0;
        private const AnnotationVerticalPosition DefaultVerticalPosition = AnnotationVerticalPosition.BehindIndicators;
        private readonly LayoutAttributes layout;
        private float angle;
        private AnnotationVerticalPosition verticalPosition;
        private BaseGauge relatedGauge;
        /// <summary>
        /// Supplies Root, Collection and SetCollection; RootNode casts the root it exposes to
        /// ElementNode, so it must be one.
        /// </summary>
        private readonly IElementItem itemContainer;

        internal abstract LabelPlacement CreateAligner(RenderEventArgs e);

        internal Annotation() {
            itemContainer = new BaseElementItem();
            layout = new LayoutAttributes(this, true);
            angle = DefaultAngle;
            // These starting values match the constants used as persistence defaults and
            // DefaultValue attributes, so a new annotation shows both properties at their designer
            // defaults.
            verticalPosition = DefaultVerticalPosition;
            ((ElementNode)itemContainer.Root).Update += new NodeUpdateHandler(rootNode_Update);
        }

        internal virtual LayerOrder GetBehindIndicatorProcessingPass() { return LayerOrder.IndicatorsNotificationPass3; }

        internal virtual void rootNode_Update(object sender, RenderEventArgs e) {
            LabelPlacement aligner = CreateAligner(e);

            RootNode.Location = aligner.ComputeOffset();
            RootNode.Polar = new PolarPoint(DefaultAngle, AppliedAngle);

            // IgnoresParentClip is set false on every update before the switch, so only the OutsideBorder case
            // leaves it true, whatever a previous update did.
            RootNode.IgnoresParentClip = false;

            // BehindIndicators and any unlisted value fall to the virtual
            // GetBehindIndicatorProcessingPass, IndicatorsNotificationPass3 unless a subclass
            // overrides it; AboveIndicators uses FullPass and OutsideBorder uses
            // ScalesNotificationPass2.
            switch(VerticalPosition) {
                case AnnotationVerticalPosition.AboveIndicators:
                    RootNode.Pass = LayerOrder.FullPass;
                    break;
                case AnnotationVerticalPosition.OutsideBorder:
                    RootNode.Pass = LayerOrder.ScalesNotificationPass2;
                    RootNode.IgnoresParentClip = true;
                    break;
                case AnnotationVerticalPosition.BehindIndicators:
                default:
                    RootNode.Pass = GetBehindIndicatorProcessingPass();
                    break;
            }
        }

        #region IPersistable Members
        /// <inheritdoc/>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
            base.SerializeImpl(bSaving, pers);
            // Loaded angles are written straight to the field, so they do not pass through
            // NormalizeAngle as values given to the Angle setter do.
            pers.Serialize("Angle", ref angle, DefaultAngle);
            pers.Serialize("Layout", layout, null, ObjFlags.Style);
            verticalPosition = (AnnotationVerticalPosition)pers.Serialize("VerticalPosition", verticalPosition, DefaultVerticalPosition);
        }
        #endregion

        #region IHasLayout Members
        /// <summary>
        /// Provides standard element layout attributes.
        /// </summary>
        [EldevexCategory(EldevexCategoryType.Layout), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        public LayoutAttributes Layout { get { return layout; } }
        #endregion

        /// <summary>
        /// Gets or sets the position of the annotation related to the position of indicators.
        /// </summary>
        [EldevexCategory(EldevexCategoryType.Layout), LocalizedDescription("Annotation.VerticalPosition"), DefaultValue(DefaultVerticalPosition), NotifyParentProperty(true)]
        public AnnotationVerticalPosition VerticalPosition {
            get { return verticalPosition; }
            set {
                // Checked by EnumStrings.Validate before storing, so the switch in rootNode_Update
                // sees only values that pass it.
                EnumStrings.Validate(value);
                verticalPosition = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Gets or sets the angle, in degrees, to which the framework element is rotated clockwise.
        /// </summary>
        [Editor("ChartFX.Designer.Gauge.AnnotationAngleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor)), NotifyParentProperty(true), EldevexCategory(EldevexCategoryType.Layout), LocalizedDescription("Annotation.Angle"), DefaultValue(DefaultAngle)]
        public float Angle {
            get { return angle; }
            set {
                // Every assigned angle is normalized before it is stored, and the gauge is then
                // asked to redraw.
                angle = AngleMath.NormalizeAngle(value);
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Gets the real angle applied to the annotation.
        /// </summary>
        protected virtual float AppliedAngle {
            get {
                float result = Angle;
                // Requires RelatedGauge to be set. When RenderingSystem.k() returns
                // Orientation.Vertical the applied angle is shifted back 90 degrees, so an Angle
                // of 30 is applied as -60.
                if(RelatedGauge.RenderingSystem.Orientation == Customization.Orientation.Vertical) result -= 90;
                return result;
            }
        }

        // -----------------------------------------------------------------
        #region IElementItem Members
        object ITreeElement.Root { get { return itemContainer.Root; } }

        /// <summary>
        /// Gets the root node of the element.
        /// </summary>
        internal ElementNode RootNode { get { return ((ElementNode)itemContainer.Root); } }

        ElementItemCollection IElementItem.Collection { get { return itemContainer.Collection; } }

        void IElementItem.SetCollection(ElementItemCollection collection, int index) { itemContainer.SetCollection(collection, index); }
        #endregion
        #region IBaseGaugeElement Members
        BaseGauge IBaseGaugeElement.ParentGauge {
            get { return relatedGauge; }
            set {
                // Only the newly assigned gauge is asked to redraw; assigning null stores null and
                // redraws nothing.
                relatedGauge = value;
                InvalidateRelatedGauge();
            }
        }
        #endregion

        // -----------------------------------------------------------------
        internal override BaseGauge RelatedGauge { get { return relatedGauge; } }
    } // class Annotation
} // namespace
