/*
 * Holds an element's placement: alignment, anchor point, and the layout target it is positioned
 * against, which default to MiddleCenter, PointF.Empty and Border. Each setter calls the owner's
 * InvalidateGauge, and the gauge and service-provider lookups are also delegated to the owner. The
 * three values are persisted through IPersistable. The anchor point is exposed a second time as a
 * GfxPointF for designer serialization.
 */
using System;
using SysaVo.ChartFX.Base;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ChartFX.WinForms.Gauge.Primitives;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Designer.Services;


namespace ChartFX.WinForms.Gauge
{
    [System.ComponentModel.TypeConverter(typeof(AnchorPropertyConverter))]
    public class LayoutAttributes : IElement, IPersistable
    {


        /// <summary>
        /// The rotation flag is fixed at construction and only readable afterwards.
        /// </summary>
        internal LayoutAttributes(IHasLayout owner, bool isLeafRotatedWithOrientation)
        {
            _owner = owner;
            _isLeafRotatedWithOrientation = isLeafRotatedWithOrientation;
            _alignment = ContentAlignment.MiddleCenter;
            _anchorPoint = PointF.Empty;
            _layoutTarget = LayoutTarget.Border;
        }

        #region IPersitable implementation

       void IPersistable.Serialize(bool bSaving, IPersistBase pers)
        {
            // The results are assigned back to the fields, which is how loaded values take effect.
            // Alignment and Target pass their defaults.
            _alignment = (ContentAlignment)pers.Serialize("Alignment", _alignment, ContentAlignment.MiddleCenter);
            PointData.SerializePoint(bSaving, pers, ref _anchorPoint, "AnchorPoint");
            _layoutTarget = (LayoutTarget)pers.Serialize("Target", _layoutTarget, LayoutTarget.Border);
        }

        #endregion

        internal bool IsLeafRotatedWithOrientation
        {
            get
            {
                return _isLeafRotatedWithOrientation;
            }
        }

        #region Alignment

        [NotifyParentPropertyAttribute(true)]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        [LocalizedDescription("LayoutAttributes.Alignment")]
        [EldevexCategory(EldevexCategoryType.Layout)]
        public ContentAlignment Alignment
        {
            get
            {
                return _alignment;
            }

            set
            {
                _alignment = value;
                Redraw();
            }
        }

        private const ContentAlignment DEFAULT_ALIGNMENT = ContentAlignment.MiddleCenter;

        #endregion

        #region Target

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(LayoutTarget.Border)]
        [LocalizedDescription("LayoutAttributes.Target")]
        [NotifyParentPropertyAttribute(true)]
        [EldevexCategory(EldevexCategoryType.Layout)]
        public LayoutTarget Target
        {
            get
            {
                return _layoutTarget;
            }

            set
            {
                // Validation runs before the assignment, so the field changes only after Validate
                // returns.
                EnumStrings.Validate(value);
                _layoutTarget = value;
                Redraw();
            }
        }

        private const LayoutTarget DEFAULT_TARGET = LayoutTarget.Border;

        #endregion


        #region AnchorPoint


        /// <summary>
        /// Hidden from designer code generation. SerializableAnchorPoint carries the value instead.
        /// </summary>
        [EldevexCategory(EldevexCategoryType.Layout)]
        [LocalizedDescription("LayoutAttributes.AnchorPoint")]
        [Editor("ChartFX.Designer.Gauge.LocationEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [TypeConverter(typeof(PointFConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentPropertyAttribute(true)]
        public PointF AnchorPoint
        {
            get
            {
                return _anchorPoint;
            }
            set
            {
                _anchorPoint = value;
                Redraw();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAnchorPoint()
        {
            // PointF.Empty (0,0) counts as unset, so an anchor exactly at the origin is not
            // serialized.
            return AnchorPoint != PointF.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAnchorPoint()
        {
            AnchorPoint = PointF.Empty;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [BrowsableAttribute(false)]
        public GfxPointF SerializableAnchorPoint
        {
            get
            {
                // Wraps the current anchor in a GfxPointF for the designer.
                return new GfxPointF(AnchorPoint);
            }
            set
            {
                // Assigning through AnchorPoint also redraws the owner.
                AnchorPoint = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSerializableAnchorPoint()
        {
            return ShouldSerializeAnchorPoint();
        }


        #endregion

        #region IElement Members

        BaseGauge IElement.RelatedGauge
        {
            get
            {
                return _owner.RelatedGauge;
            }
        }

        void IElement.InvalidateGauge()
        {
            // Invalidation requests from IElement reach the owner through Redraw.
            Redraw();
        }

        #endregion

        object IGaugeServiceProviderContainer.GetProvider()
        {
            // Provider lookup casts the owner's gauge to IGaugeServiceProviderContainer and
            // delegates to it.
            return ((IGaugeServiceProviderContainer)_owner.RelatedGauge).GetProvider();
        }


        private void Redraw()
        {
            _owner.InvalidateGauge();
        }

        private readonly bool _isLeafRotatedWithOrientation;
        private readonly IHasLayout _owner;
        private LayoutTarget _layoutTarget;
        private PointF _anchorPoint;
        private System.Drawing.ContentAlignment _alignment;


    }

}
