/*
 * Supplies the border of a linear gauge: a style and an Inverted flag that are persisted, looked
 * up in the resource library, and turned into a tree item and a clipping path for rendering. Every
 * property change invalidates the related gauge, and Style raises the style-changed event first.
 * One nested FillerProvider is created in the constructor and handed to each tree item. It answers
 * filler metrics from the gauge's current available space and from the Inverted flag.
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

    /// <summary>
    /// Describes the outer border of a linear gauge.
    /// </summary>
    public sealed class LinearBorder : Border, IInvertable
    {
        private const bool DEFAULT_INVERTED = false;
        private LinearBorderStyle m_style;
        private bool m_inverted;
        /// <summary>
        /// Created once and shared by every tree item this border creates. It reads the border on
        /// each call, so it follows later changes without being rebuilt.
        /// </summary>
        private FillerProvider m_edgeHandler;
        private static readonly LinearBorderStyle DEFAULT_STYLE = LinearBorderStyle.LinearBorder12;

        internal LinearBorder(BaseGauge outer) : base(outer)
        {
            m_style = DEFAULT_STYLE;
            m_inverted = DEFAULT_INVERTED;
            m_edgeHandler = new FillerProvider(this);
        } 
  
        /// <summary>
        /// See the base class Border.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            // The base state goes first, then Inverted, then Style. SerializeStyle's return value
            // becomes m_style, so whatever it yields when loading replaces the current style.
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("Inverted", ref m_inverted, DEFAULT_INVERTED);
            m_style = (LinearBorderStyle)GaugeUtilities.SerializeStyle(bSaving, pers,
              m_style, DEFAULT_STYLE);
        }

        /// <summary>
        /// See the base class Border.
        /// </summary>
        protected override SizeF InnerBorderSizeF
        {
            get
            {
                // The cast throws InvalidCastException if the inner gauge is not an
                // InnerBaseLinearGauge. Its Size is converted by the rendering system's RealValue
                // into the returned SizeF.
                InnerBaseLinearGauge inner = (InnerBaseLinearGauge)RelatedGauge.RelatedInnerGauge;
                return RelatedGauge.OuterGauge.RenderingSystem.RealValue(inner.Size);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the (clipped) distinction between outside and
        /// inside is inverted. By default, this value is false.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(false)]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [LocalizedDescription("LinearBorder.Inverted")]
        public bool Inverted
        {
            get { return m_inverted; }
            set
            {
                // There is no equality check, so setting the same value still invalidates the
                // gauge.
                m_inverted = value;
                this.InvalidateRelatedGauge();
            }
        }
        
        internal override IMetaDataBorder GetLibraryItem()
        {
            StyleTargetTypes sttypes;
            // Horizontal gauges match styles tagged for horizontal gauges or digital panels. Any
            // other orientation matches only vertical gauge styles.
            if (m_gauge.RenderingSystem.Orientation == Customization.Orientation.Horizontal)
                sttypes = StyleTargetTypes.HorizontalGauge | StyleTargetTypes.DigitalPanel;
            else
                sttypes = StyleTargetTypes.VerticalGauge;
            return ResourceLibrary.Current.GetLinearBorderMetaData(Style, sttypes);
        }

        internal override BorderTreeItem CreateBorderTreeItem(IHitTestTarget target, IColorable colorable)
        {
            MetaDataLinearBorder mdbcc = (MetaDataLinearBorder)GetLibraryItem();
            return new LinearBorderTreeItem(target, colorable, mdbcc, this.m_edgeHandler);
        }

        internal override GraphicsPath GetClippingPath(BorderTreeItem borderTreeItem, RenderEventArgs e)
        {
            // The metadata is looked up again on each call, so it follows the current Style and
            // orientation.
            MetaDataLinearBorder mdbcc = (MetaDataLinearBorder)GetLibraryItem();
            LinearBorderTreeItem lbti = (LinearBorderTreeItem)borderTreeItem;
            return lbti.GetBorderClippingPath(mdbcc.ClippingEdge, e);
        }

        /// <summary>
        /// Gets or sets the border type.
        /// </summary>
        [Editor("ChartFX.Designer.Gauge.StyleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
        [StyleEditor(2, 4, 0.6f, "Glare, InsideEffects", "Border")]
        [LocalizedDescription("LinearBorder.Style")]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [NotifyParentProperty(true)]
        public LinearBorderStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                // Style-changed listeners run before the redraw is requested. ResetStyle also goes
                // through this setter, so it raises the same event.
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
        /// Resets the value of Style to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetStyle()
        {
            this.Style = DEFAULT_STYLE;
        }

        private class FillerProvider : IFillerMetrics
        {
            private readonly LinearBorder m_outer;

            public FillerProvider(LinearBorder outer)
            {
                m_outer = outer;
            }

            #region IFillerMetrics Members

            float IFillerMetrics.GetStartValue()
            {
                // Start, end and thickness all come from AvailableSpace at call time. For a space
                // at X 10, Y 5, width 200, height 40, the start is 40, the end is 10 and the
                // thickness is 210.
                return m_outer.RelatedGauge.RenderingSystem.AvailableSpace.Height;
            }

            float IFillerMetrics.GetEndValue()
            {
                return m_outer.RelatedGauge.RenderingSystem.AvailableSpace.X;
            }

            bool IFillerMetrics.IsInclusive()
            {
                return true;
            }

            float IFillerMetrics.GetThickness()
            {
                RectangleF cr = m_outer.RelatedGauge.RenderingSystem.AvailableSpace;
                return cr.X + cr.Width;
            }

            bool IFillerMetrics.IsReversed()
            {
                return true;
            }

            FillerCoverage IFillerMetrics.GetCoverage()
            {
                return FillerCoverage.IncludeAll;
            }

            FillDirection IFillerMetrics.GetOrigin()
            {
                // The origin flips with Inverted: Far by default, Near when inverted.
                return (m_outer.Inverted) ? FillDirection.Near : FillDirection.Far;
            }

            bool IFillerMetrics.IsCustom()
            {
                return false;
            }

            #endregion
        }
    }
}
