/*
 * Implements the border drawn around a range bar. Its color comes from the palette kind passed in
 * at construction. Its gauge is found through the range's scale. The thickness is stored as a
 * relative value, and AppliedThickness converts it to a drawing distance through that gauge's
 * rendering system.
 */
using System;
using SysaVo.ChartFX.Base;
using System.ComponentModel;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Designer;

namespace ChartFX.WinForms.Gauge
{
    [TypeConverter(typeof(GaugePropertyConverter))]
    public sealed class BarBorder : BaseColorable, IViewable, IPersistable, IHasTickness
    {

        #region Construction

        internal BarBorder(IRange range, PaletteKind palette)
        {
            _range = range;
            _palette = palette;

        }

        #endregion

        /// <summary>
        /// Walks from the range to its scale and then to the scale's gauge. Returns null while the
        /// range has no scale.
        /// </summary>
        internal override BaseGauge RelatedGauge
        {
            get
            {
                if (_range.RelatedScale != null)
                    return _range.RelatedScale.RelatedGauge;
                else
                    return null;
            }
        }

        #region Serialization

        /// <summary>
        /// Writes or reads the base color state first and then the thickness, which defaults to
        /// 0.005.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);

            // Passing the default lets the persistence layer treat 0.005 as the unset value.
            pers.Serialize("Thickness", ref _thickness, RANGE_BARBORDer_width_default);
        }

        #endregion

        internal override PaletteKind PaletteTarget
        {
            get
            {
                return _palette;
            }
        }

        #region Thickness

        [NotifyParentPropertyAttribute(true)]
        [Percentage(0.005F, 0.03F, 3)]
        [DefaultValue(RANGE_BARBORDer_width_default)]
        [LocalizedDescription("BarBorder.Thickness")]
        [Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        public float Thickness
        {
            get
            {
                return _thickness;
            }
            set
            {
                // Only zero and negative widths are rejected here. Any positive value is stored.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value", "Width should be greater than zero.");

                _thickness = value;
                // Invalidates the gauge so the next render uses the new width.
                InvalidateRelatedGauge();
            }
        }

        internal float AppliedThickness
        {
            get
            {
                // Requires the range to be attached to a scale, because RelatedGauge is
                // dereferenced without a null check.
                return RelatedGauge.RenderingSystem.ValueToDistance(Thickness);
            }
        }

        private const float RANGE_BARBORDer_width_default = 0.005F;
        #endregion

        private readonly IRange _range;
        private readonly PaletteKind _palette;

        private float _thickness = 0.005F;

    }

}
