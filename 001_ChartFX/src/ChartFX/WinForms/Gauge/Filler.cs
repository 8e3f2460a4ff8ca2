/*
 * Paints a linear-gauge indicator as a filled band along its scale, running from an origin to the
 * displayed value, with an optional full-length bar behind it. Each property setter stores its
 * value and invalidates the related gauge. On every root node update, a new nested renderer
 * records the origin and value coordinates, picks a paint strategy from the style's resource
 * metadata and the drawn thickness, and adds the resulting shape nodes to the indicator's root
 * node. The single-shape strategy wraps the metadata in a bordered item, the range-list strategy
 * emits plain rectangles, and the repeated-image strategy tiles a cached image with evenly spread
 * gaps.
 */
namespace ChartFX.WinForms.Gauge
{
  using ChartFX.WinForms.Gauge.Customization;
  using ChartFX.WinForms.Gauge.Designer;
  using ChartFX.WinForms.Gauge.HitDetection;
  using ChartFX.WinForms.Gauge.Primitives;
  using SysaVo.ChartFX.Base;
  using System;
  using System.ComponentModel;
  using System.Drawing.Design;

  /// <summary>
  /// Represents a Filler object for linear gauges.
  /// </summary>
  public sealed class Filler : Indicator
  {
    /// <summary>
    /// Key passed to ResourceLibrary to fetch the metadata that chooses the paint strategy and, for
    /// repeater styles, names the image to tile.
    /// </summary>
    private FillerStyle style;

    /// <summary>
    /// Each default constant feeds the constructor, the matching DefaultValue attribute and
    /// SerializeImpl, so one edit keeps all three in step.
    /// </summary>
    private const bool m_UseFillerAsBarDefault = false;
    private bool useFillerAsBar;

    private const FillerOrigin originDefault = FillerOrigin.OriginAtMin;
    private FillerOrigin origin;

    private const double originCustomDefault = 0;
    private double originCustom;


    /// <summary>
    /// Style has no DefaultValue attribute, so this value is compared in code by
    /// ShouldSerializeStyle and restored by ResetStyle, besides seeding the parameterless
    /// constructor and SerializeImpl.
    /// </summary>
    private static readonly FillerStyle defaultQM = FillerStyle.Filler03;


    /// <summary>
    /// Initializes a new instance of the <b>Filler</b> class.
    /// </summary>
    public Filler() : this(defaultQM) { }

    /// <summary>
    /// Initializes a new instance of the <b>Filler</b> class.
    /// </summary>
    /// <param name="style">The style of this Filler.</param>
    public Filler(FillerStyle style) : this(style, System.Drawing.Color.Empty) { }

    /// <summary>
    /// Initializes a new instance of the <b>Filler</b> class.
    /// </summary>
    /// <param name="style">The style of this Filler.</param>
    /// <param name="color">The color of this Filler.</param>
    public Filler(FillerStyle style, System.Drawing.Color color) : base(color)
    {
      // Assigned through the property, so the setter's InvalidateRelatedGauge already runs here,
      // before the remaining fields receive their defaults.
      this.Style = style;

      this.useFillerAsBar = m_UseFillerAsBarDefault;

      this.origin = originDefault;
      this.originCustom = originCustomDefault;
    }


    /// <summary>
    /// Enables or disables the use of the filler element as a bar.
    /// </summary>
    [DefaultValue(m_UseFillerAsBarDefault)]
    [EldevexCategory(EldevexCategoryType.Appearance)]
    [LocalizedDescription("Filler.UseFillerAsBar")]
    [NotifyParentProperty(true)]
    public bool UseFillerAsBar
    {
      get { return this.useFillerAsBar; }
      set
      {
        this.useFillerAsBar = value;
        // Setters only store the value and invalidate; the shapes themselves are rebuilt on the
        // next rootNode_Update.
        this.InvalidateRelatedGauge();
      }
    }


    /// <summary>
    /// Gets or sets the origin where this Filler starts.
    /// </summary>
    [EldevexCategory(EldevexCategoryType.Behavior)]
    [LocalizedDescription("Filler.Origin")]
    [DefaultValue(originDefault)]
    [RefreshProperties(RefreshProperties.All)]
    [NotifyParentProperty(true)]
    public FillerOrigin Origin
    {
      get { return this.origin; }
      set
      {
        // The value goes through EnumStrings.Validate before it is stored or the gauge is
        // invalidated.
        EnumStrings.Validate(value);
        this.origin = value;
        this.InvalidateRelatedGauge();
      }
    }


    /// <summary>
    /// Gets or sets a custom Filler origin corresponding to a value.
    /// </summary>
    /// <remarks>This property is ignored when the <b>Origin</b> property is 
    /// <see cref="FillerOrigin.OriginAtMin"/>.</remarks>
    /// <value>A value corresponding to the origin of this filler.</value>
    [LocalizedDescription("Filler.OriginCustom")]
    [DefaultValue(originCustomDefault)]
    [NotifyParentProperty(true)]
    [EldevexCategory(EldevexCategoryType.Behavior)]
    public double OriginCustom
    {
      get { return this.originCustom; }
      set
      {
        // Kept even while Origin is OriginAtMin; the renderer reads it only in its custom-origin
        // branch.
        this.originCustom = value;
        this.InvalidateRelatedGauge();
      }
    }


    /// <summary>
    /// This method is used to serialize the properties of 
    /// this elements using the specified <see cref="IPersistBase"/> object.
    /// </summary>
    /// <param name="bSaving">True if the current operation is a save, false if 
    /// the current operation is a load.</param>
    /// <param name="pers">An <see cref="IPersistBase"/> object that is the 
    /// reader or writer of the data.</param>
    protected override void SerializeImpl(bool bSaving, IPersistBase pers)
    {
      // One method serves both load and save: each call either writes the field or hands back the
      // value read, as bSaving decides, and the base class state is handled first.
      base.SerializeImpl(bSaving, pers);

      this.origin = (FillerOrigin)pers.Serialize("Origin", this.origin, originDefault);
      pers.Serialize("OriginCustom", ref this.originCustom, originCustomDefault);
      // Style goes through GaugeUtilities with bSaving passed explicitly, unlike the other fields,
      // which rely on the persist object alone.
      this.style = (FillerStyle)GaugeUtilities.SerializeStyle(bSaving, pers, this.style, defaultQM);
      pers.Serialize("UseFillerAsBar", ref this.useFillerAsBar, m_UseFillerAsBarDefault);
    }



    /// <summary>
    /// Gets or sets the look of this Filler according to a <see cref="FillerStyle"/>.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    [NotifyParentProperty(true)]
    [LocalizedDescription("Filler.Style")]
    [Editor("ChartFX.Designer.Gauge.StyleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
    [EldevexCategory(EldevexCategoryType.Appearance)]
    public FillerStyle Style
    {
      get { return this.style; }
      set
      {
        this.style = value;
        this.InvalidateRelatedGauge();
      }
    }


    /// <summary>
    /// Indicates if the gauge element property should be serialize.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeStyle()
    {
      // Follows the component-model ShouldSerialize/Reset pair, which the designer uses when a
      // property has no DefaultValue attribute.
      return this.Style != defaultQM;
    }

    /// <summary>
    /// Resets the gauge element property to its default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetStyle()
    {
      this.Style = defaultQM;
    }


    internal override void rootNode_Update(object sender, RenderEventArgs e)
    {
      base.rootNode_Update(sender, e);

      // A fresh renderer per update, so its coordinates reflect the current ValueDisplayed and
      // scale state rather than an earlier draw.
      FillerRenderer qm = new FillerRenderer(this);
      qm.Draw(e);
    }



    /// <summary>
    /// Holds one draw's start and end coordinates along the scale axis and answers the scale and
    /// filler queries that the paint strategies reach through GetRenderer.
    /// </summary>
    private sealed class FillerRenderer
    {
      private readonly Filler filler;

      /// <summary>
      /// Starts true and is cleared only by the inverted-scale case or by the custom-origin swap;
      /// strategies read it as the fill direction.
      /// </summary>
      private readonly bool isPositive;

      private readonly float originCoordinate;
      private readonly float valueCoordinate;



      public FillerRenderer(Filler filler)
      {
        this.filler = filler;

        this.isPositive = true;

        // At the minimum origin no swap happens, so start and end keep the order the scale's
        // coordinates give them.
        if (filler.Origin == FillerOrigin.OriginAtMin)
        {
          double originValue;
          double valueValue;

          // On an inverted scale the pair is reversed: the value becomes the start and Min the
          // end, and the fill is marked backward.
          if (this.GetLinearScale().Inverted)
          {
            originValue = filler.ValueDisplayed;
            valueValue = this.GetLinearScale().Min;
            this.isPositive = false;
          }
          else
          {
            originValue = this.GetLinearScale().Min;
            valueValue = filler.ValueDisplayed;
          }

          this.originCoordinate = this.GetLinearScale().GetCoordinate(originValue);
          this.valueCoordinate = this.GetLinearScale().GetCoordinate(valueValue);
        }
        else
        {
          this.originCoordinate = this.GetLinearScale().GetCoordinate(filler.OriginCustom);
          this.valueCoordinate = this.GetLinearScale().GetCoordinate(filler.ValueDisplayed);

          // Example: if GetCoordinate gives 100 for a custom origin of 50 and 40 for a value of
          // 20, then 100 >= 40, so after the swap the start is 40, the end is 100 and the fill is
          // backward.
          if (this.originCoordinate >= this.valueCoordinate)
          {
            AngleMath.Swap(ref this.originCoordinate, ref this.valueCoordinate);
            this.isPositive = false;
          }
        }
      }


      public IMetaDataFiller GetMetaDataFiller()
      {
        return ResourceLibrary.Current.GetFillerMetaData(this.filler.Style);
      }

      public FillerOrigin GetOrigin()
      {
        return this.filler.Origin;
      }

      public double GetOriginCustom()
      {
        return this.filler.OriginCustom;
      }

      public int GetScaleCount()
      {
        // Number of Filler indicators sharing the scale; the scale's thickness is divided among
        // them.
        return this.filler.RelatedScale.CountIndicatorsOfType(typeof(Filler));
      }

      public int GetIndicatorCount()
      {
        // Number of indicators preceding this filler on the scale, used as its slot index in
        // AppendContainer.
        return this.filler.RelatedScale.CountPrecedingIndicators(this.filler);
      }

      public IntervalCollection GetRangeColors()
      {
        return this.filler.GetRangeIntervals(this.filler.UseRangeColor);
      }

      public LinearScale GetLinearScale()
      {
        return (LinearScale)this.filler.RelatedScale;
      }

      public float GetFillerThickness()
      {
        // Example: an applied thickness of 30, two fillers on the scale and a FillerVolume of 0.4
        // give 30 / 2 * 0.4 = 6.
        return (this.GetLinearScale().AppliedThickness / this.GetScaleCount()) * this.GetLinearScale().FillerVolume;
      }

      public float GetStartCoordinate()
      {
        return this.originCoordinate;
      }

      public float GetEndCoordinate()
      {
        return this.valueCoordinate;
      }

      public bool IsForward()
      {
        return this.isPositive;
      }


      private bool CheckMinThickness(RenderEventArgs e)
      {
        // One unit is converted through the render transform; the result is true when the filler
        // is thinner than that times CriticalPixelSize.
        float minThickness = AngleMath.Scale(1, e.Transform);
        return (this.GetFillerThickness() < minThickness * GlobalSettings.Instance.CriticalPixelSize);
      }

      public void Draw(RenderEventArgs e)
      {
        // Cleared before the early exits, so a hidden or zero-sized filler leaves no stale shapes
        // behind.
        this.filler.RootNode.Children.Clear();

        // Nothing is drawn when the filler is invisible, has zero thickness, or its scale has zero
        // size.
        if ((!this.filler.Visible) || (this.GetFillerThickness() == 0) || (this.GetLinearScale().Size == 0))
          return;
        
        PaintStrategy updater;
        // Repeater styles tile images unless the filler is too thin for them, in which case they
        // fall back to plain rectangles; all other styles use one bordered shape.
        if (this.GetMetaDataFiller().Repeater)
        {
          if (this.CheckMinThickness(e))
            updater = new RangeListPaintStrategy(this);
          else
            updater = new RepeatedImagePaintStrategy(this);
        }
        else
          updater = new SingleShapePaintStrategy(this);


        GraphicNode root = this.filler.RootNode;

        root.Pass = LayerOrder.AlwaysProcessed;

        // Creates and adds the bar element
        if (this.filler.UseFillerAsBar)
        {
          // The bar takes its colors from the scale's Bar, is added before the value shapes, and
          // is placed in the Below pass.
          ElementNode bar = updater.CreateFullRangeShapes(this.filler.RelatedScale.Bar, this.filler);

          if (bar != null)
          {
            this.AppendContainer(bar);

            bar.Pass = LayerOrder.Below;

            this.filler.RootNode.Children.Add(bar);
          }
        }
        
        // Create and adds the filler element
        ElementNode gauge = updater.CreateValueRangeShapes(this.filler, this.filler);

        if (gauge != null)
        {
          this.AppendContainer(gauge);

          this.filler.RootNode.Children.Add(gauge);

          // The value shapes use the indicator's own processing pass, unlike the bar.
          gauge.Pass = this.filler.IndicatorRootNodeProcessingPass;
        }
      }



      private void AppendContainer(ElementNode child)
      {
        // Example: an applied thickness of 30, a filler thickness of 6 and two fillers leave 30 -
        // 12 = 18 units, split into 18 / 3 = 6 units for each of the three gaps around the
        // fillers.
        float totalUsableThickness = this.GetLinearScale().AppliedThickness - this.GetFillerThickness() * this.GetScaleCount();

        float subFillerThickness = totalUsableThickness / (1 + this.GetScaleCount());

        float left = 0;

        // The offset ends at -(thickness/2 + gap) - n*(gap + thickness), where n is
        // GetIndicatorCount; with the numbers above, n = 0 gives -9 and n = 1 gives -21.
        for (int i = 0; i <= this.GetIndicatorCount(); i++)
          if (i == 0)
            left = -((this.GetFillerThickness() / 2f) + subFillerThickness);

          else
          {
            left -= subFillerThickness;
            left -= this.GetFillerThickness();
          }

        // Only the cross-axis offset is set, so both the bar and the value shapes shift into this
        // filler's slot.
        child.Location = new System.Drawing.PointF(0, left);
      }



      #region Updater definition
      /// <summary>
      /// Base for the three drawing variants: one builds shapes from the start to the value, the
      /// other builds the full scale-length bar.
      /// </summary>
      private abstract class PaintStrategy
      {
        private readonly FillerRenderer container;

        public abstract ElementNode CreateValueRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget);
        public abstract ElementNode CreateFullRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget);

        protected PaintStrategy(FillerRenderer container)
        {
          this.container = container;
        }

        public FillerRenderer GetRenderer()
        {
          return this.container;
        }
      }

      private abstract class RangePaintStrategy : PaintStrategy
      {
        public RangePaintStrategy(FillerRenderer container) : base(container) { }

        /// <summary>
        /// The rectangle starts at valueStartCoordinate and takes the absolute difference as its
        /// width, so callers pass the lower coordinate first; its height is the filler thickness.
        /// </summary>
        protected DrawingContext CreateRectangle(IColorable figureSupport, IHitTestTarget hitTestTarget, float valueStartCoordinate, float valueEndCoordinate)
        {
          return new FilledRectangle(
            new System.Drawing.RectangleF(
              new System.Drawing.PointF(valueStartCoordinate, 0),
              new System.Drawing.SizeF(Math.Abs(valueStartCoordinate - valueEndCoordinate), this.GetRenderer().GetFillerThickness())),
            hitTestTarget, figureSupport);
        }

        protected DrawingContext CreateIntervalRectangle(IColorable figureSupport, IHitTestTarget hitTestTarget, Interval interval)
        {
          float valueStartCoordinate = this.GetRenderer().GetLinearScale().GetCoordinate(interval.MinValue);
          float valueEndCoordinate = this.GetRenderer().GetLinearScale().GetCoordinate(interval.MaxValue);

          return this.CreateRectangle(
            figureSupport, hitTestTarget,
            Math.Min(valueStartCoordinate, valueEndCoordinate),
            Math.Max(valueStartCoordinate, valueEndCoordinate));
        }

        /// <summary>
        /// Built from the scale's MinValue and MaxValue, so the bar spans the whole scale.
        /// </summary>
        protected Interval GetFullInterval()
        {
          return new Interval(
            this.GetRenderer().GetLinearScale().MinValue,
            this.GetRenderer().GetLinearScale().MaxValue);
        }

        public override ElementNode CreateFullRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget)
        {
          // initializes the bar
          ElementNode qstruct = new ElementNode();

          qstruct.Children.Add(this.CreateIntervalRectangle(figureSupport, hitTestTarget, this.GetFullInterval()));

          return qstruct;
        }
      }


      private sealed class SingleShapePaintStrategy : PaintStrategy
      {
        public SingleShapePaintStrategy(FillerRenderer container) : base(container) { }


        public override ElementNode CreateValueRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget)
        {
          return new LinearBorderTreeItem(hitTestTarget, figureSupport, (MetaDataFiller)this.GetRenderer().GetMetaDataFiller(),
            new FillerDataSource(this.GetRenderer(), this.GetRenderer().GetStartCoordinate(), this.GetRenderer().GetEndCoordinate()));
        }


        public override ElementNode CreateFullRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget)
        {
          // Min and Max are mapped and then ordered with Min/Max, so the bar is correct on
          // inverted scales too.
          float valueStartCoordinate = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetLinearScale().Min);
          float valueEndCoordinate = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetLinearScale().Max);

          return new LinearBorderTreeItem(hitTestTarget, figureSupport, (MetaDataFiller)this.GetRenderer().GetMetaDataFiller(),
            new FillerDataSource(this.GetRenderer(),
              Math.Min(valueStartCoordinate, valueEndCoordinate),
              Math.Max(valueStartCoordinate, valueEndCoordinate)));
        }


        /// <summary>
        /// Exposes the renderer's direction and a captured coordinate pair to LinearBorderTreeItem
        /// through IFillerMetrics.
        /// </summary>
        private class FillerDataSource : IFillerMetrics
        {
          private readonly FillerRenderer renderer;
          private readonly float startCoordinate;
          private readonly float endCoordinate;

          public FillerDataSource(FillerRenderer renderer, float startCoordinate, float endCoordinate)
          {
            this.renderer = renderer;
            this.startCoordinate = startCoordinate;
            this.endCoordinate = endCoordinate;
          }

          FillDirection IFillerMetrics.GetOrigin()
          {
            // Forward when the renderer's fill runs from start to end, Backward otherwise.
            return this.renderer.IsForward() ? FillDirection.Forward : FillDirection.Backward;
          }

          float IFillerMetrics.GetStartValue()
          {
            return this.renderer.GetFillerThickness();
          }

          float IFillerMetrics.GetEndValue()
          {
            return this.startCoordinate;
          }

          float IFillerMetrics.GetThickness()
          {
            return this.endCoordinate;
          }

          bool IFillerMetrics.IsCustom()
          {
            return !this.renderer.IsForward();
          }

          bool IFillerMetrics.IsInclusive()
          {
            return true;
          }

          bool IFillerMetrics.IsReversed()
          {
            return true;
          }

          FillerCoverage IFillerMetrics.GetCoverage()
          {
            // Coverage comes from the style metadata, cast to its concrete type.
            MetaDataFiller metaData = (MetaDataFiller)this.renderer.GetMetaDataFiller();
            return metaData.Coverage;
          }
        }
      }
      #endregion Updater definition



      #region Repeater updaters definition
      private sealed class RangeListPaintStrategy : RangePaintStrategy
      {
        public RangeListPaintStrategy(FillerRenderer container) : base(container) { }


        public override ElementNode CreateValueRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget)
        {
          ElementNode qstruct = new ElementNode();

          // If GetRangeColors returns null, a single rectangle spans from the start coordinate to
          // the end coordinate instead.
          IntervalCollection ranges = this.GetRenderer().GetRangeColors();

          if (ranges != null)
          {
            // if scale is segmented, ie, has ranges
            foreach (RangeInterval interval in ranges)
            {
              IColorable support;

              // An interval belonging to the filler's own scale keeps the filler's colors;
              // intervals from other ranges take that range's Support.
              if (interval.Range == this.GetRenderer().GetLinearScale())
                support = figureSupport; // same scale as filler := no change of color

              else
                // another scale := change of color
                support = interval.Range.Support;

              // Each interval gives one rectangle covering its full min-to-max coordinate span.
              qstruct.Children.Add(this.CreateIntervalRectangle(support, hitTestTarget, interval));
            }
          }
          else
            qstruct.Children.Add(this.CreateRectangle(figureSupport, hitTestTarget, this.GetRenderer().GetStartCoordinate(), this.GetRenderer().GetEndCoordinate()));

          return qstruct;
        }
      }

      private sealed class RepeatedImagePaintStrategy : PaintStrategy
      {
        /// <summary>
        /// Factor that scales the cached image so its height equals the filler thickness.
        /// </summary>
        private readonly float figureScale;

        /// <summary>
        /// Space left between neighbouring figures after the figures are spread evenly along the
        /// scale.
        /// </summary>
        private readonly float repeaterFigureGap;

        private readonly DigitMetrics figureMetrics;

        private readonly float repeaterFigureThickness;

        public RepeatedImagePaintStrategy(FillerRenderer container) : base(container)
        {
          MetaDataRepeater metaData = (MetaDataRepeater)this.GetRenderer().GetMetaDataFiller();

          this.figureMetrics = new DigitMetrics(this.GetImageEntry());
          this.figureScale = this.GetRenderer().GetFillerThickness() / this.figureMetrics.Height;
          this.repeaterFigureThickness = this.figureMetrics.Width * this.figureScale;

          // GapInPercentOfWidth is multiplied by the scaled image width to give the minimum gap.
          float gapAecto = metaData.GapInPercentOfWidth * this.figureMetrics.Width * this.figureScale;

          float totalUsableThickness = container.GetLinearScale().Size;
          
          // Example: a scale size of 100, a figure width of 8 and a gap of 2 give floor(98 / 10) =
          // 9 figures.
          int figureCount = (int)Math.Floor((totalUsableThickness - gapAecto) / (this.repeaterFigureThickness + gapAecto));

          // The leftover space is spread evenly: (100 - 9 * 8) / 8 = 3.5, so the 9 figures and 8
          // gaps fill 100 exactly. With one figure or fewer the gap stays 0.
          if (figureCount > 1)
            this.repeaterFigureGap = (totalUsableThickness - (figureCount * this.repeaterFigureThickness)) / (figureCount - 1f);

          else if (figureCount == 0)
            this.repeaterFigureGap = 0;
        }



        private GdiCacheEntry GetImageEntry()
        {
          MetaDataRepeater metaData = (MetaDataRepeater)this.GetRenderer().GetMetaDataFiller();
          return this.GetRenderer().GetLinearScale().RelatedGauge.Cache.GetEntry(metaData.Image);
        }


        private ElementNode CreateImageShapes(IColorable figureSupport, IHitTestTarget hitTestTarget, IntervalCollection ranges, float valueStartCoordinate, float valueEndCoordinate)
        {
          LinearScale relatedLinearScale = this.GetRenderer().GetLinearScale();
          GdiCacheEntry image = this.GetImageEntry();

          ElementNode container = new ElementNode();

          // Forward fills step upward from the start coordinate; backward fills step downward from
          // the end coordinate.
          float valueFigureStart = this.GetRenderer().IsForward() ? valueStartCoordinate : valueEndCoordinate;

          float direction = this.GetRenderer().IsForward() ? 1f : -1f;

          while (true)
          {
            IColorable figureDefaultSupport = figureSupport;

            if (ranges != null)
            {
              // The first interval from another range that holds either the figure's leading or
              // trailing edge supplies its colors; intervals of the filler's own scale are
              // skipped.
              foreach (RangeInterval interval in ranges)
              {
                if (interval.Range == relatedLinearScale)
                  continue;

                float intervalMinCoordinate = relatedLinearScale.GetCoordinate(interval.MinValue);
                float intervalMaxCoordinate = relatedLinearScale.GetCoordinate(interval.MaxValue);

                // The interval's coordinates are ordered first so that Contains works on inverted
                // scales.
                if (intervalMinCoordinate >= intervalMaxCoordinate)
                  AngleMath.Swap(ref intervalMinCoordinate, ref intervalMaxCoordinate);

                Interval intervalTmp = new Interval(intervalMinCoordinate, intervalMaxCoordinate);

                if (intervalTmp.Contains(valueFigureStart) || intervalTmp.Contains(valueFigureStart + this.figureScale * this.figureMetrics.Width * direction))
                {
                  figureDefaultSupport = interval.Range.Support;
                  break;
                }
              }
            }


            // Rounding to 5 decimals keeps accumulated float error from dropping a last figure
            // that fits exactly at the end.
            float tempEnd = (float)Math.Round(valueFigureStart + this.repeaterFigureThickness * direction, 5);

            if (this.GetRenderer().IsForward())
            {
              if (tempEnd > valueEndCoordinate)
                break;
            }
            else
            {
              if (tempEnd < valueStartCoordinate)
                break;
            }

            BorderMaskTreeItem renderer2 = new BorderMaskTreeItem(hitTestTarget, figureDefaultSupport, image);
            // Location is the figure's center: its leading edge plus half the scaled width, in the
            // direction of travel.
            renderer2.Location = new System.Drawing.PointF(valueFigureStart + this.figureScale * this.figureMetrics.Width / 2f * direction, 0);
            renderer2.Size = this.figureScale;

            container.Children.Add(renderer2);

            // Each step advances by one figure width plus the gap, so the loop ends once the next
            // figure would pass the far coordinate.
            valueFigureStart += (this.repeaterFigureThickness + this.repeaterFigureGap) * direction;
          }

          return container;
        }


        public override ElementNode CreateValueRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget)
        {
          return this.CreateImageShapes(figureSupport, hitTestTarget, this.GetRenderer().GetRangeColors(), this.GetRenderer().GetStartCoordinate(), this.GetRenderer().GetEndCoordinate());
        }


        public override ElementNode CreateFullRangeShapes(IColorable figureSupport, IHitTestTarget hitTestTarget)
        {
          // At the minimum origin the bar is a single run of images across the scale; with a
          // custom origin it is split at the origin coordinate into two runs, neither colored by
          // ranges.
          if (this.GetRenderer().GetOrigin() == FillerOrigin.OriginAtMin)
          {
            float tmpValueStart = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetLinearScale().Min);
            float tmpValueEnd = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetLinearScale().Max);

            return this.CreateImageShapes(figureSupport, hitTestTarget, null,
              Math.Min(tmpValueStart, tmpValueEnd),
              Math.Max(tmpValueStart, tmpValueEnd));
          }
          else
          {
            float tmpStart = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetLinearScale().Min);
            float tmpValue = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetOriginCustom());
            float tmpEnd = this.GetRenderer().GetLinearScale().GetCoordinate(this.GetRenderer().GetLinearScale().Max);

            ElementNode structure = new ElementNode();

            structure.Children.Add(this.CreateImageShapes(figureSupport, hitTestTarget, null,
              Math.Min(tmpValue, tmpEnd),
              Math.Max(tmpValue, tmpEnd)));

            structure.Children.Add(this.CreateImageShapes(figureSupport, hitTestTarget, null,
              Math.Min(tmpValue, tmpStart),
              Math.Max(tmpValue, tmpStart)));

            return structure;
          }
        }
      }
      #endregion Repeater updaters definition
    }
  }
}
