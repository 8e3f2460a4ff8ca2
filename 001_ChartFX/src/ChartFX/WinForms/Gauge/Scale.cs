/*
 * Defines the shared behaviour of every gauge scale: its value range, sections, indicators, bar,
 * custom labels and the tickmark layout drawn for them. On each root-node update it clears the old
 * tickmarks and builds new ones from a cached ScaleLayout. That layout is made from the scale's
 * own tickmarks and the tickmarks of each usable section. After rendering, adjustTreeAndFixRange
 * runs a bounded series of post-update passes that shrink labels, relax the auto step or hide
 * overlapping labels, then drops the cache. Min and Max are either set by the user, which is
 * recorded in _propertyTypes, or follow an auto-scale interval that indicator values widen.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Designer;


namespace ChartFX.WinForms.Gauge {

  /// <summary>
  /// This is a base, abstract class. It provides the properties and interface of all scales.
  /// </summary>
  public abstract class Scale : BaseSection, IHasTickness, IBaseGaugeElement, IMainObject {
    const PropertyTypes _defaultPropertyTypes = PropertyTypes.None; // default behaviour is autoscaling

    /// <summary>
    /// Maximum number of post update passes.
    /// </summary>
    protected const int c_maxPostUpdatePass = 4;

    readonly SectionCollection _sections;
    readonly IndicatorCollection _indicators;
    float _thickness;
    readonly ScaleBar _bar;
    bool _bMain;
    /// <summary>
    /// Bit set means the user assigned that limit; a cleared bit means the limit follows the
    /// auto-scale interval. It is persisted through SerializationAdapter next to Min and Max.
    /// </summary>
    PropertyTypes _propertyTypes;
    /// <summary>
    /// Created lazily by AutoScaleIntervalCalculator; it stays null until auto scaling is first
    /// needed or an interval is loaded.
    /// </summary>
    AutoScaleCalculator _autoScaleIntervalCalculator;
    Gauge _gauge;
    readonly CustomLabelHash _customLabels;
    /// <summary>
    /// Created on first read of AutoStepConfiguration by the derived class's
    /// CreateAutoStepConfiguration.
    /// </summary>
    AutoStepConfig _autoStepConfiguration;

    /// <summary>
    /// The collections must exist before their nodes are added to RootNode. Hooking PostUpdate here
    /// makes every render of this scale end with the overlap passes in adjustTreeAndFixRange.
    /// </summary>
    internal Scale(double min, double max) : base(min, max, Color.Empty) {
      _thickness = DefaultThickness;
      _bMain = true;
      _sections = new SectionCollection(this);
      _indicators = new IndicatorCollection(this);
      _bar = new ScaleBar(this);
      _customLabels = new CustomLabelHash(this);
      RootNode.Children.Add(_sections.CollectionNode);
      RootNode.Children.Add(_indicators.CollectionNode);
      RootNode.PostUpdate += new IndexedRenderHandler(adjustTreeAndFixRange);
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this are dropped unless DRAWINGTRACE is
    /// defined, and the body does nothing either way.
    /// </summary>
    [Conditional("DRAWINGTRACE")]
    internal static void TraceDraw(Scale scale, DrawingContext context) {
    }

    /// <summary>
    /// Gets the default value of thickness (0.075f = 7.5%).
    /// </summary>
    protected virtual float DefaultThickness {
      get {
        return 0.075F; // 7.5%
      }
    }

    /// <summary>
    /// Returns a string that represents the scale.
    /// </summary>
    /// <returns></returns>
    public override string ToString() {
      if (Main) {
        return string.Format("Main {0}", base.ToString());
      }
      else {
        return base.ToString();
      }
    }

    #region internal abstract

    /// <summary>
    /// Derived scales supply the geometry: GetCoordinate maps a value to a position along the
    /// scale, and the GetValue overloads map a position or a hit point back to a value.
    /// </summary>
    internal abstract StripCollection GetStripes();
    internal abstract float GetCoordinate(double value);
    internal abstract double GetValue(float coordinate);
    internal abstract double GetValue(PointF pt, Customization.IndicatorSubHitTests hitZone);
    internal abstract AutoStepConfig CreateAutoStepConfiguration();

    #endregion
    #region internal

    /// <summary>
    /// Returns whether the scale is made from minimum to maximum or from maximum to minimum.
    /// </summary>
    internal bool IsFromMinToMax {
      get {
        // Equal Min and Max give false, so ClampToRange takes its reversed branch; both branches
        // then clamp to the same single value.
        return Min < Max;
      }
    }

    /// <summary>
    /// Returns the key used to identify a tick description that may overlap with other
    /// tick descriptions.
    /// </summary>
    /// <param name="coordinate"></param>
    /// <returns></returns>
    internal virtual float GetTickmarkHashKey(float coordinate) {
      // Labels whose coordinates produce the same key are treated as competing for the same spot;
      // by default that means equal coordinates.
      return coordinate;
    }

    /// <summary>
    /// Keeps sections that are visible, have visible tickmarks and overlap the scale's value range,
    /// in collection order. With scale 0..100, a section 90..120 is kept and one at 110..130 is
    /// skipped. A section whose own MinValue exceeds its MaxValue passes the first test but fails
    /// the left &lt;= right check.
    /// </summary>
    Section[] GetAvailableSections() {
      // Store the available sections for this tick is computed.
      ArrayList arrSections = new ArrayList(Sections.Count);
      foreach (Section section in Sections) {
        if (!section.Visible || section.MinValue > MaxValue || section.MaxValue < MinValue || !section.Tickmarks.Visible) {
          continue;
        }
        double left = Math.Max(section.MinValue, MinValue);
        double right = Math.Min(section.MaxValue, MaxValue);
        // iff not an empty interval
        if (left <= right) {
          arrSections.Add(section);
        }
      }
      return ((Section[])(arrSections.ToArray(typeof(Section))));
    }

    /// <summary>
    /// Layout cache shared by rootNode_Update and the post-update passes through
    /// PostUpdateContext.GetLayout. It is set to null when the auto step changes or the last pass
    /// finishes, so the next render rebuilds it.
    /// </summary>
    ScaleLayout _visualLinker;
    ScaleLayout GetVisualLinker() {
      if (_visualLinker == null) {
        _visualLinker = DoGetVisualLinker();
      }
      return _visualLinker;
    }

    /// <summary>
    /// Reads 1 whenever no layout is cached, for example after the final post-update pass has
    /// dropped it.
    /// </summary>
    internal float FontSizeFactor {
      get {
        if (_visualLinker == null) {
          return 1.0F;
        }
        return _visualLinker.GetScaleFactor();
      }
    }

    /// <summary>
    /// Collects tick layouts in a fixed order: first the scale's own step ticks over its full
    /// range, then each usable section's step ticks over its clipped interval. End ticks follow,
    /// the scale's first and then the sections' in reverse order. The result is built into one
    /// ScaleLayout.
    /// </summary>
    ScaleLayout DoGetVisualLinker() {
      // Mining the dimensionable items.
      LayoutBuilder diCollector = new LayoutBuilder(this);

      if (Tickmarks.Visible) {
        foreach (Tickmark tickmark in Tickmarks.GetTickmarksByExistence()) {
          // A tickmark with no positive step yields no step positions, so it contributes nothing
          // here.
          if (!tickmark.Visible || tickmark.AppliedStep <= 0) {
            continue;
          }
          AddStepTickmarks(new RangeInterval(this), tickmark, true, diCollector);
        }
      }
      Section[] arrSections = GetAvailableSections();
      foreach (Section section in arrSections) {
        double left = Math.Max(section.MinValue, this.MinValue);
        double right = Math.Min(section.MaxValue, this.MaxValue);
        bool bIsForward = Min < Max;

        foreach (Tickmark tickmark in section.Tickmarks.GetTickmarksByExistence()) {
          if (!tickmark.Visible || tickmark.AppliedStep <= 0) {
            continue;
          }
          // Section ticks restart from a tick the collector already holds, so they keep its
          // spacing. Forward case with left 23, previous tick 20 and step 5: 20 < 23, so localLeft
          // becomes 25. Reversed case with right 77, previous tick 80 and step 5: 80 > 77, so
          // localRight becomes 75.
          TickLayout lastdiTickmark = diCollector.GetPreviousTick(bIsForward ? left : right, tickmark);

          double localLeft = left;
          double localRight = right;

          if (bIsForward && lastdiTickmark.Value >= left || !bIsForward && lastdiTickmark.Value <= right) {
            if (bIsForward) {
              localLeft = lastdiTickmark.Value;
            }
            else {
              localRight = lastdiTickmark.Value;
            }
          }
          else if (bIsForward) {
            localLeft = lastdiTickmark.Value + tickmark.AppliedStep;
          }
          else {
            localRight = lastdiTickmark.Value - tickmark.AppliedStep;
          }

          // Don't treat tick building if the values are reversed
          if (localRight < localLeft)
            continue;

          // Only the section's clipped interval, adjusted above, is filled; an interval left
          // reversed by the adjustment was skipped just before.
          section.AddStepTickmarks(new RangeInterval(localLeft, localRight, section), tickmark, false, diCollector);
        }
      }
      base.AddEndTickmarks(diCollector);

      for (int i = arrSections.Length - 1; i >= 0; i--) {
        arrSections[i].AddEndTickmarks(diCollector);
      }

      // The sections are passed in so the builder can tell which ticks belong to which section.
      TickLayout[] arrDimensioningInformations = diCollector.Build(arrSections);

      return new ScaleLayout(arrDimensioningInformations);
    }

    /// <summary>
    /// Every tickmark is cleared first, including those of hidden sections, so nothing from the
    /// previous render remains. When the scale is hidden nothing is rebuilt, and
    /// adjustTreeAndFixRange also returns early. Section items are built before the scale's own,
    /// all from one cached layout.
    /// </summary>
    internal override void rootNode_Update(object sender, RenderEventArgs e) {
      base.rootNode_Update(sender, e);
      ClearTickmarks();
      foreach (Section section in Sections) {
        section.ClearTickmarks();
      }

      RootNode.Visible = Visible;

      if (Visible) {
        ScaleLayout visualLinker = GetVisualLinker();

        foreach (Section sec in GetAvailableSections()) {
          sec.Tickmarks.BuildItems(e, visualLinker);
        }
        Tickmarks.BuildItems(e, visualLinker);
      }
    }
    #endregion

    #region Indicators

    /// <summary>
    /// Gets the collection of indicators of this scale.
    /// </summary>
    [Editor("ChartFX.Designer.Gauge.IndicatorCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
    [NotifyParentProperty(true), EldevexCategory(EldevexCategoryType.Behavior), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public IndicatorCollection Indicators {
      get { return _indicators; }
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the Indicators
    ///       property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeIndicators() {
      // An empty collection is left out of serialization.
      return Indicators.Count != 0;
    }
    #endregion Indicators

    #region Main interface

    /// <summary>
    /// Sets or gets whether the scale is the main scale of the gauge.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false), DefaultValue(true)]
    public bool Main {
      get {
        return _bMain;
      }
      set {
        // Assigning the current value does nothing, so the gauge is not coordinated or redrawn.
        if (_bMain != value) {
          _bMain = value;
          ((IMainObject)this).UpdateMainStatus();
        }
      }
    }

    /// <summary>
    /// Without a gauge this returns early, and the flag changes without any coordination. If this
    /// scale is main, the others are cleared through the field, which avoids re-entering this
    /// method. If no scale is main afterwards, the first one is made main. Setting Main false on
    /// the only main scale at index 0 therefore turns it back to true.
    /// </summary>
    void IMainObject.UpdateMainStatus() {
      if (RelatedGauge == null) {
        return;
      }
      Gauge gauge = ((Gauge)(RelatedGauge));
      if (Main) {
        foreach (Scale scale in gauge.EnsureScaleCollection()) {
          if (scale != this) {
            scale._bMain = false;
          }
        }
      }
      bool bFound = false;
      foreach (Scale scale in gauge.EnsureScaleCollection()) {
        if (scale.Main) {
          bFound = true;
          break;
        }
      }
      if (!bFound && gauge.EnsureScaleCollection().Count >= 1) {
        gauge.GetScaleAt(0)._bMain = true;
      }
      // Indicators derive their own main status from this scale, so they are refreshed after the
      // scale's flag settles.
      foreach (Indicator indicator in this.Indicators) {
        ((IMainObject)indicator).UpdateMainStatus();
      }

      InvalidateRelatedGauge();
    }
    #endregion Main interface


    #region SerializeImpl

    /// <summary>
    /// The same method both saves and loads, depending on bSaving. _propertyTypes goes through the
    /// Min/Max persistence proxy, so the record of which limits were user-set is kept with those
    /// limits.
    /// </summary>
    protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
      base.SerializeImpl(bSaving, pers);

      IPersistBase persMinMax = GetPersistBaseForMinAndMax(bSaving, pers);
      _propertyTypes = (PropertyTypes)persMinMax.Serialize("ModifiedProperties", _propertyTypes, PropertyTypes.None);

      AutoScaleIntervalCalculator.SerializeInterval("AutoScaleInterval", bSaving, pers);
      pers.Serialize("Bar", _bar, null, ObjFlags.Persistable);
      pers.Serialize("CustomLabels", _customLabels, null, ObjFlags.Persistable);
      // Main-indicator removal is allowed only while the indicators are being serialized, so
      // loading can replace the collection's contents. It is switched back off straight after.
      _indicators.SetAllowMainRemoval(true);
      pers.Serialize("Indicators", _indicators, null, ObjFlags.Persistable | ObjFlags.NotSerializePropsDefValues);
      _indicators.SetAllowMainRemoval(false);
      pers.Serialize("Main", ref _bMain, true);
      pers.Serialize("Sections", _sections, null, ObjFlags.Persistable | ObjFlags.NotSerializePropsDefValues | ObjFlags.NotSerializeItself);
      pers.Serialize("Thickness", ref _thickness, DefaultThickness);

    }

    /// <summary>
    /// Wraps the persistence object around a SerializationAdapter so that Min, Max and the user-set
    /// flags are handled as one item.
    /// </summary>
    internal override IPersistBase GetPersistBaseForMinAndMax(bool bSaving, IPersistBase pers) {
      return PersistenceProxy.Wrap(new SerializationAdapter(this), bSaving, pers);
    }
    #endregion

    #region IBaseGaugeElement Members

    /// <summary>
    /// Setting null detaches the frame handlers from the current gauge, so a gauge must already be
    /// set. Removal works with fresh delegate instances because delegates compare equal by target
    /// and method.
    /// </summary>
    BaseGauge IBaseGaugeElement.ParentGauge {
      get {
        return _gauge;
      }
      set {
        if (value == null) {
          _gauge.GetBorder().StyleChanged -= new EventHandler(OnFrameChanged);
          _gauge.GetBorder().VisibilityChanged -= new EventHandler(OnFrameChanged);
        }
        else {
          value.GetBorder().StyleChanged += new EventHandler(OnFrameChanged);
          value.GetBorder().VisibilityChanged += new EventHandler(OnFrameChanged);
        }
        _gauge = ((Gauge)(value));
        InvalidateRelatedGauge();
      }
    }

    /// <summary>
    /// Responds to border changes...
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void OnFrameChanged(object sender, EventArgs e) {
    }

    /// <summary>
    /// RelatedGauge is null until ParentGauge is assigned; UpdateMainStatus checks for this and
    /// returns early.
    /// </summary>
    internal override BaseGauge RelatedGauge {
      get {
        return this._gauge;
      }
    }

    /// <summary>
    /// Runs after each render pass of RootNode; the event's Index counts the passes. While the
    /// context reports unfinished work, it commits layout changes and asks for another pass. If the
    /// auto-step mode changed, it also drops the layout so the next pass rebuilds ticks with the
    /// new step, and clears the change flags. Once done, it hides conflicting labels and drops the
    /// layout.
    /// </summary>
    private void adjustTreeAndFixRange(object sender, IndexedRenderEventArgs e)
    {
      if (!Visible)
        return;

      PostUpdateContext eNew = 
        new PostUpdateContext(this, e);

      PostUpdate(eNew);

      // Taken before IsDone so the mode-changed flags of the scale and every section can be
      // cleared together.
      BaseSection[] sections = GetSectionsWithSelf();

      if (!eNew.IsDone()) {

        // Perform another postupdate pass 
        _visualLinker.AcceptChanges();
        e.RepeatRequested = true;

        // Clean caching we do perform another post update pass
        if (eNew.HasAutoStepChanged()) {
          _visualLinker = null;
          foreach (BaseSection section in sections) {
            section.Tickmarks.HasMajorAutoStepComputationModeChanged = false;
          }
        }
      }
      else {
        Fixhygiene(eNew);
        _visualLinker = null;
      }
    }

    /// <summary>
    /// For each pair of overlapping labels, the clipped overlap gives a horizontal and a vertical
    /// shrink ratio. A zero ratio defers to the other one, and otherwise the larger is used. The
    /// smallest positive result over all pairs, starting from 1, becomes the layout's scale factor.
    /// For example, pairs giving (0.8, 0) and (0.6, 0.9) yield 0.8 and 0.9, so the factor is 0.8.
    /// </summary>
    private void AdjustRanges(PostUpdateContext e) {
      HitTestCollection labelTargets = e.GetLabelTargets();

      // Without labels there is nothing to shrink, and the layout's factor is left as it was.
      if (labelTargets.Count() == 0)
      {
        return;
      }

      HitTestSet hitTestSet = e.GetHitTestSet();
      HitTestEntry[] entries = hitTestSet.GetOverlapPairs();
      HitTestFlags flags = hitTestSet.GetOverlapFlags();
      float value = 1f;

      foreach (HitTestEntry entry in entries) {
        HitRecord record = entry.First;
        HitRecord otherRecord = entry.Second;
        RectangleF rectangleF = record.Clip(otherRecord.Bounds());
        float thickness = record.GetHorizontalShrinkRatio(rectangleF);
        float verticalRatio = record.GetVerticalShrinkRatio(rectangleF);
        float x;
        if (thickness == 0.0F) {
          x = verticalRatio;
        }
        else if (verticalRatio == 0.0F) {
          x = thickness;
        }
        else {
          x = Math.Max(thickness, verticalRatio);
        }
        if (x > 0.0F) {
          value = Math.Min(value, x);
        }
        // Only on the first pass, and only when both labels belong to the same section whose major
        // step is automatic, a Strict step computation is switched to Relaxed. This is not done
        // when the best and second-best major steps are equal.
        if (e.IsFirstPass() && GetLabelSection(record) == GetLabelSection(otherRecord) && GetLabelSection(record).Tickmarks.Major.IsAutoStep()) {
          TickmarkSet tickmarks = GetLabelSection(record).Tickmarks;
          if (tickmarks.MajorAutoStepComputation == StepComputationMode.Strict && !tickmarks.AreBestAndSecondToBestMajorStepEqual) {
            tickmarks.MajorAutoStepComputation = StepComputationMode.Relaxed;
          }
        }
      }
      // When the auto step has changed, the layout will be rebuilt on the next pass, so a factor
      // measured on the current ticks is not applied.
      if (!e.HasAutoStepChanged()) {
        e.GetLayout().SetScaleFactor(value);
      }
    }

    /// <summary>
    /// Callers pass only records drawn from the label targets, so the target is a
    /// LabelHitZoneTarget and the cast matches.
    /// </summary>
    static BaseSection GetLabelSection(HitRecord record) {
      return ((LabelHitZoneTarget)record.Target()).LabeledObject.RelatedBaseSection;
    }

    /// <summary>
    /// Runs once the passes end and hides labels by overlap kind. MediumMedium or MajorMedium hides
    /// all medium labels. MinorMinor, MajorMinor, or MediumMinor when medium labels are not already
    /// being hidden, hides all minor labels. For example, flags MediumMinor alone hide the minor
    /// labels, while MediumMedium together with MediumMinor hide only the medium ones. Major labels
    /// are never hidden here.
    /// </summary>
    private void Fixhygiene(PostUpdateContext e)
    {
      HitTestSet hitTestSet = e.GetHitTestSet();
      HitTestFlags overlappingRule = hitTestSet.GetOverlapFlags();
      bool removeOtherLabels = false;
      bool removeDockedLabels = false;

      if ((overlappingRule & HitTestFlags.MediumMedium) != 0 || (overlappingRule & HitTestFlags.MajorMedium) != 0) {
        removeDockedLabels = true;
      }
      if ((overlappingRule & HitTestFlags.MinorMinor) != 0 || (!removeDockedLabels && (overlappingRule & HitTestFlags.MediumMinor) != 0) || (overlappingRule & HitTestFlags.MajorMinor) != 0) {
        removeOtherLabels = true;
      }

      foreach (HitRecord hitZone in e.GetLabelTargets()) {
        if (!hitZone.IsValid()) {
          continue;
        }
        HitTestKind kind = HitTestSet.GetZoneKind(hitZone);
        if (kind == HitTestKind.Minor && removeOtherLabels || kind == HitTestKind.Medium && removeDockedLabels) {
          hitZone.Invalidate();
        }
      }
    }

    /// <summary>
    /// Applies only when Max must always be shown and the major step does not land on Max. It finds
    /// the scale's own valid label whose value equals Max exactly, then hides every other valid
    /// label of this scale that intersects it. Section labels are left alone.
    /// </summary>
    private void FixMaxAlwaysDisplaysCase(PostUpdateContext e)
    {
      if (!MaxAlwaysDisplayed || !Tickmarks.IsStepRemainderAwayFromZero)
      {
        return;
      }
      HitRecord maxRecord = null;
      foreach (HitRecord record in e.GetLabelTargets())
      {
        if (!record.IsValid())
        {
          continue;
        }
        LabelHitZoneTarget target = (LabelHitZoneTarget)record.Target();
        if (target.LabeledObject.RelatedBaseSection != this)
        {
          continue;
        }
        if (target.Value == Max)
        {
          maxRecord = record;
          break;
        }
      }
      if (maxRecord == null)
      {
        return;
      }
      foreach (HitRecord labelHitZone in e.GetLabelTargets())
      {
        if (labelHitZone.IsValid() && labelHitZone != maxRecord)
        {
          LabelHitZoneTarget target = (LabelHitZoneTarget)labelHitZone.Target();
          if (target.LabeledObject.RelatedBaseSection != this)
          {
            continue;
          }
          if (labelHitZone.IntersectsWith(maxRecord.Bounds()))
            labelHitZone.Invalidate();
        }
      }
    }

    /// <summary>
    /// The Max label is settled before the overlap ratios are measured. Derived scales may override
    /// this to add their own pass work.
    /// </summary>
    internal virtual void PostUpdate(PostUpdateContext e)
    {
      FixMaxAlwaysDisplaysCase(e);
      AdjustRanges(e);    
    }
    #endregion

    #region BackBone

    /// <summary>
    /// <para>Gets the bar that will be represented across the scale.</para>
    /// </summary>
    [NotifyParentProperty(true), EldevexCategory(EldevexCategoryType.Appearance), 
    LocalizedDescription("Scale.Bar"), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ScaleBar Bar {
      get {
        return _bar;
      }
    }

    /// <summary>
    /// The bar is what palette colours are applied to for this scale.
    /// </summary>
    internal override IColorable Support {
      get {
        return Bar;
      }
    }

    #endregion BackBone
    #region Thickness

    /// <summary>
    /// Sets or gets the thickness of the scale concerning the scale box.
    /// </summary>
    [Description("The thickness of the scale")]
    [EldevexCategory(EldevexCategoryType.Layout), NotifyParentProperty(true)]
    [Percentage(0.05f, 0.25f, 2)]
    [Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
    public float Thickness {
      get {
        return _thickness;
      }
      set {
        // Only values greater than zero are enforced here; the Percentage attribute's bounds are
        // not checked by this setter.
        if (value <= 0F) {
          throw new ArgumentOutOfRangeException("value", "Thickness should be greater than zero.");
        }
        _thickness = value;
        InvalidateRelatedGauge();
      }
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the Thickness
    ///       property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeThickness() {
      // Exact float comparison, so only a value equal to the default is left out.
      return Thickness != DefaultThickness;
    }

    /// <devdoc>
    ///    <para>
    ///       Resets the Thickness property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetThickness() {
      Thickness = DefaultThickness;
    }

    // Sized by the view's factor, as the scale's labels are: 1 on a radial view, a share of
    // the border's thickness on a linear one.
    internal float AppliedThickness {
      get {
        return RelatedGauge.RenderingSystem.RelativeToAbsolute(Thickness) * RelatedGauge.RenderingSystem.ScaleFactorRatio;
      }
    }
    #endregion Thickness

    #region sections

    /// <summary>
    /// Gets the <see cref="SectionCollection">SectionCollection</see> related to the scale.
    /// The <see cref="Section">Sections</see> represent special definable characteristics in 
    /// certain intervals of the scale.
    /// </summary>
    [EldevexCategory(EldevexCategoryType.Behavior), LocalizedDescription("Scale.Sections")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [NotifyParentProperty(true)]
    public SectionCollection Sections {
      get {
        return _sections;
      }
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the Sections
    ///       property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSections() {
      return this.Sections.Count != 0;
    }

    /// <summary>
    /// The scale comes first, then every section whatever its visibility. Pass bookkeeping such as
    /// the auto-step flags must cover all of them.
    /// </summary>
    internal BaseSection[] GetSectionsWithSelf()
    {
      ArrayList arrSections = new ArrayList();
      arrSections.Add(this);
      arrSections.AddRange(this.Sections);
      return ((BaseSection[])(arrSections.ToArray(typeof(BaseSection))));
    }
    #endregion Sections Implementation

    #region IClass Members

    /// <summary>
    /// Assumes the stripe at index is a Strip; the cast fails otherwise.
    /// </summary>
    internal Strip GetStripAt(int index) {
      return ((Strip)(GetStripes().ItemAt(index)));
    }

    /// <summary>
    /// Places a new range in the largest part of the scale's interval that no existing range
    /// covers. Its width is the smaller of 10% of the scale's range and that gap. The width is then
    /// trimmed with the IEEE remainder against the first tickmark step that gives a remainder
    /// differing from the width. For example, scale 0..100 with ranges on 0..30 and 50..100 gives
    /// gap 30..50, so Min is 30 and Max 40. A step of 6 gives remainder -2, so Max becomes 42.
    /// </summary>
    protected internal void AdjustNewRange(IRange newRange, ScaleElementCollection ranges)
    {
      if (ranges.IndexOfItem((IElementItem)newRange) >= 0)
      {
        throw new ArgumentException("The range should not be part of the collection.");
      }
      IntervalSplitter computation = new IntervalSplitter(new RangeInterval(this), ((IRange[])(ranges.ToArray(typeof(IRange)))));
      IntervalCollection sortedMaximums = computation.Build();
      RangeInterval biggestInterval = null;
      foreach (RangeInterval range in sortedMaximums)
      {
        // We only consider potential intervals here.
        if (!(range.Range == this))
        {
          // It is a section interval
          continue;
        }
        if (biggestInterval == null || biggestInterval.MaxValue - biggestInterval.MinValue < range.MaxValue - range.MinValue)
        {
          biggestInterval = range;
        }

      }

      // With no uncovered gap the new range starts at MinValue with this full 10% width.
      double minDisplacementDelta = (MaxValue - MinValue) * 0.1; // 10 % of the interval
      if (biggestInterval != null)
      {
        // Theshold
        minDisplacementDelta = Math.Min(minDisplacementDelta, biggestInterval.MaxValue - biggestInterval.MinValue);
        // Align on the minimum just before the new value.
        newRange.Min = biggestInterval.MinValue;
      }
      else
      {
        // Align on the old min
        newRange.Min = MinValue;
      }
      newRange.Max = newRange.Min + minDisplacementDelta;

      // Now, we must align the new Maximum with tickmarks steps
      double remainder;
      foreach (Tickmark tickmark in Tickmarks.GetTickmarksByExistence())
      {
        // A step more than twice the width rounds the quotient to 0, so the remainder equals the
        // width and that tickmark is skipped. A step of 4 with width 10 gives 2, because IEEE
        // rounding takes 2.5 to 2.
        remainder = Math.IEEERemainder(minDisplacementDelta, tickmark.AppliedStep);
        if (remainder != minDisplacementDelta)
        {
          newRange.Max -= remainder;
          break;
        }
      }
    }

    /// <summary>
    /// Does nothing when both limits are user-set. The gauge is redrawn only when the calculator
    /// reports that the interval changed.
    /// </summary>
    internal void UpdateAutoScaleForIndicator(Indicator indicator) {
      double indicatorValue = ((IIndicator)indicator).NumericalValue;
      if (IsAutoMin()  || IsAutoMax()) {
        AutoScaleResult result = AutoScaleIntervalCalculator.UpdateInterval(indicatorValue);
        if (result == AutoScaleResult.Changed) {
          InvalidateRelatedGauge();
        }
      }
    }


    /// <summary>
    /// Rebuilds the auto interval from scratch by replaying the current value of each indicator.
    /// </summary>
    void AdjustRangeToIndicator() {
      ResetAutoScaleCalculator();
      foreach (Indicator indicator in this.Indicators) {
        UpdateAutoScaleForIndicator(indicator);
      }
    }


    #endregion

    #region Obsolete

    /// <summary>
    /// Obsolete!
    /// </summary>
    [Obsolete, NotifyParentProperty(true)]
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string IndicatorOutliners {
      // Reads null and ignores writes; its ShouldSerialize method returns false, so it is never
      // written out.
      get {
        return null;
      }
      set {
      }
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the IndicatorOutliners
    ///       property.
    ///    </para>
    /// </devdoc>
    [Obsolete, Browsable(false)]
    public bool ShouldSerializeIndicatorOutliners() {
      return false;
    }

    #endregion

    #region Automatic Scale Control

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), EditorBrowsable(EditorBrowsableState.Never), NotifyParentProperty(true)]
    public string AutoScaleInterval {
      get {
        if (AutoScaleIntervalCalculator.HasInterval) {
          IntervalConverter aSIC = new IntervalConverter();
          return aSIC.ConvertToInvariantString(AutoScaleIntervalCalculator.GetCurrentInterval);                                    
        }
        else {
          return null;
        }
      }
      set {
        if (GaugeUtilities.IsNullOrEmpty(value)) {
          ResetAutoScaleCalculator();
        } else {
          IntervalConverter aSIC = new IntervalConverter();
          _autoScaleIntervalCalculator = new AutoScaleCalculator(this, ((Interval)(aSIC.ConvertFromInvariantString(value))));
        }
      }
    }

    private AutoScaleCalculator AutoScaleIntervalCalculator {
      get {
        if (_autoScaleIntervalCalculator == null) {
          _autoScaleIntervalCalculator = new AutoScaleCalculator(this);
        }
        return _autoScaleIntervalCalculator;
      }
    }

    /// <summary>
    /// A calculator that was never created is left uncreated; it is made lazily on first use.
    /// </summary>
    internal void ResetAutoScaleCalculator() {
      if (_autoScaleIntervalCalculator != null) {
        _autoScaleIntervalCalculator.Reset();
      }
    }

    #endregion Automatic Scale Control

    #region Min and Max management

    /// <summary>
    /// A limit the user sets stays fixed; an automatic one follows the interval the indicators'
    /// values have widened the scale to, once there is one.
    /// </summary>
    public override double Min {
      get {
        return IsAutoMin() && AutoScaleIntervalCalculator.HasInterval ? AutoScaleIntervalCalculator.GetCurrentInterval.MinValue : base.Min;
      }
      set {
        base.Min = value;
        // Any assignment, even of the current value, marks Min as user-set, so the getter stops
        // following the auto interval.
        _propertyTypes |= PropertyTypes.Min;
      }
    }

    public override double Max {
      get {
        // Mirrors Min: the auto interval's MaxValue is used only while Max is automatic and an
        // interval exists.
        return IsAutoMax() && AutoScaleIntervalCalculator.HasInterval ? AutoScaleIntervalCalculator.GetCurrentInterval.MaxValue : base.Max;
      }
      set {
        base.Max = value;
        // As with Min, any assignment fixes Max until ResetMax clears the flag.
        _propertyTypes |= PropertyTypes.Max;
      }
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether the Min property is computed automatically.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsAutoMin() {
      // True when the Min bit is clear, which also holds for a freshly built scale.
      return (_propertyTypes& PropertyTypes.Min) == PropertyTypes.None;
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the Min
    ///       property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool ShouldSerializeMin() {
      return !IsAutoMin();
    }

    /// <devdoc>
    ///    <para>
    ///       Resets the Min property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void  ResetMin() {
      base.ResetMin();
      // The flag must be cleared before the replay, because UpdateAutoScaleForIndicator acts only
      // while a limit is automatic.
      _propertyTypes &= ~PropertyTypes.Min;
      AdjustRangeToIndicator();
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether the Max property is computed automatically.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsAutoMax() {
      return (_propertyTypes & PropertyTypes.Max) == PropertyTypes.None;
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the Max
    ///       property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool ShouldSerializeMax() {
      return !IsAutoMax();
    }

    /// <devdoc>
    ///    <para>
    ///       Resets the Max property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void ResetMax() {
      base.ResetMax();
      // As in ResetMin, the flag is cleared first so the indicator replay can widen the interval.
      _propertyTypes &= ~PropertyTypes.Max;
      AdjustRangeToIndicator();
    }

    #endregion

    #region New

    /// <summary>
    /// Gets the number of indicators of type <see cref="Type">Type</see>.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    internal int CountIndicatorsOfType(Type type) {
      // Compares exact runtime types, so indicators of derived types are not counted.
      int result = 0;
      foreach (Indicator indicator in Indicators) {
        if (indicator.GetType() == type) {
          result++;
        }
      }
      return result;
    }

    /// <summary>
    /// Gets the index for the indicator occurrence in the Indicator collection.
    /// </summary>
    /// <param name="indicator"></param>
    /// <returns></returns>
    internal int CountPrecedingIndicators(Indicator indicator) {
      // Counts earlier indicators of the same exact type. For the sequence [needle A, marker,
      // needle B], needle B gets 1. An indicator not in the collection gets the count of all
      // indicators of its type.
      int result = 0;
      foreach (Indicator currentIndicator in Indicators) {
        if (indicator == currentIndicator) {
          break;
        }
        if (indicator.GetType() == currentIndicator.GetType()) 
        {
          result++;
        }
      }
      return result;
    }

    /// <summary>
    /// Forces the specified value into the range of the scale.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal double ClampToRange(double value) {
      // Works in both directions. With Min 100 and Max 0, the value 120 becomes 100 and -5 becomes
      // 0.
      if (IsFromMinToMax) {
        if (value < Min) {
          value = Min;
        }
        else if (value > Max) {
          value = Max;
        }
      }
      else {
        if (value > Min) {
          value = Min;
        }
        else if (value < Max) {
          value = Max;
        }
      }
      return value;
    }

    internal override Scale RelatedScale {
      get {
        return this;
      }
    }

    /// <summary>
    /// The part of the given scale length that one major step takes.
    /// </summary>
    internal float GetMajorStepLength(float length) {
      // Scales the length by step over range. A length of 200 with range 0..100 and major step 20
      // gives 40. A zero range returns the whole length rather than dividing by zero.
      double range = Math.Abs(MaxValue - MinValue);
      if (range == 0) {
        return length;
      }
      return (float)(length * Tickmarks.Major.AppliedStep / range);
    }

    internal AutoStepConfig AutoStepConfiguration {
      get {
        if (_autoStepConfiguration == null) {
          _autoStepConfiguration = CreateAutoStepConfiguration();
        }
        return _autoStepConfiguration;
      }
    }
    #endregion New

    #region CustomLabels

    /// <summary>
    /// Gets the collection of custom labels to be displayed instead of pure numbers.
    /// </summary>
    [NotifyParentProperty(true), EldevexCategory(EldevexCategoryType.Tickmarks)]
    [Editor("ChartFX.Designer.Gauge.CustomLabelsEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
    [LocalizedDescription("Scale.CustomLabels")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CustomLabelHash CustomLabels {
      get { return _customLabels; }
    }

    /// <devdoc>
    ///    <para>
    ///       Indicates whether to serialize the CustomLabels
    ///       property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeCustomLabels() {
      return (CustomLabels.Count != 0);
    }

    /// <devdoc>
    ///    <para>
    ///       Resets the CustomLabels property.
    ///    </para>
    /// </devdoc>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetCustomLabels() {
      CustomLabels.Clear();
    }
    #endregion

    internal override PaletteKind PaletteTarget {
      get {
        return PaletteKind.Scale;
      }
    }

    #region InternalObjects

    /// <summary>
    /// Lets the persistence proxy read and write _propertyTypes as an integer index. This is how
    /// the user-set flags travel with Min and Max.
    /// </summary>
    private sealed class SerializationAdapter : IPersistableItem {

      private readonly Scale _scale;

      public SerializationAdapter(Scale scale) {
        _scale = scale;
      }

      int IPersistableItem.GetIndex() {
        return (int)_scale._propertyTypes;
      }

      void IPersistableItem.SetIndex(int value) {
        _scale._propertyTypes = (PropertyTypes)value;
      }

      IPersistable IPersistableItem.GetPersistable() {
        return _scale;
      }

      Type IPersistableItem.GetItemType() {
        return _scale._propertyTypes.GetType();
      }
    }

    /// <summary>
    /// Holds the state of one post-update pass. A new instance is made on each pass, so the cached
    /// target lists and bounds never outlive it.
    /// </summary>
    internal sealed class PostUpdateContext : EventArgs {

      private readonly Scale _scale;
      private readonly IndexedRenderEventArgs _renderArgs;
      private HitTestSet _hitTestSet;
      private HitTestCollection _allTargets;
      private HitTestCollection _labelTargets;
      private HitTestCollection _labelAndTickTargets;
      private HitTestCollection _unmatchedLabelTargets;
      private RectangleF _boundsInScale;

      public PostUpdateContext(Scale scale, IndexedRenderEventArgs renderArgs) {
        _renderArgs = renderArgs;
        _scale = scale;
      }

      /// <summary>
      /// True if the scale or any of its sections flagged a change of major auto-step computation
      /// mode.
      /// </summary>
      internal bool HasAutoStepChanged()
      {
        bool changed = false;
        BaseSection[] sections = _scale.GetSectionsWithSelf();
        foreach (BaseSection sec in sections)
        {
          if (sec.Tickmarks.HasMajorAutoStepComputationModeChanged)
          {
            changed = true;
            break;
          }
        }
        return changed;
      }

      /// <summary>
      /// Passes are bounded: from index c_maxPostUpdatePass on, the work counts as done regardless.
      /// Before that, another pass is needed while the auto-step mode or the layout has changed.
      /// </summary>
      internal bool IsDone() {
        // Are we done?
        if (_renderArgs.Index >= c_maxPostUpdatePass) {
          return true;
        }
        return !(HasAutoStepChanged() || GetLayout().HasChanged());
      }

      internal bool IsFirstPass() {
        return _renderArgs.Index == 1;
      }

      /// <summary>
      /// Gathers the tickmark hit records of the scale and then of each section. The sections'
      /// records are appended to the collection returned for the scale.
      /// </summary>
      internal HitTestCollection GetAllTargets() {
        if (_allTargets == null) {
          BaseSection[] arrSections = this._scale.GetSectionsWithSelf();
          foreach (BaseSection section in arrSections)
          {
            if (_allTargets == null)
            {
              _allTargets = section.BuildTickmarkNodes(_renderArgs);
            }
            else
            {
              HitTestCollection localList = section.BuildTickmarkNodes(_renderArgs);
              _allTargets.AddRange(localList);
            }
          }
        }
        return _allTargets;
      }

      /// <summary>
      /// Built on first request from the label targets only, so overlap pairs involve labels alone.
      /// </summary>
      internal HitTestSet GetHitTestSet() {
        if (_hitTestSet == null)
        {
          _hitTestSet = new HitTestSet(GetLabelTargets());
        }
        return _hitTestSet;
      }

      private HitTestCollection FilterTargets(Type[] types) {
        return FilterTargets(types, TypeMatchMode.Assignable);
      }

      /// <summary>
      /// In Assignable mode, a record is kept if its target is an instance of any listed type. In
      /// NotAssignable mode, it is kept if its target fails to match at least one listed type; with
      /// a single type this is plain negation. Records without a target are dropped in both modes.
      /// </summary>
      private HitTestCollection FilterTargets(Type[] types, TypeMatchMode mode) {
        HitTestCollection list = new HitTestCollection();
        foreach (HitRecord hitZone in GetAllTargets()) {
          IHitTestTarget localTarget = hitZone.Target();
          if (localTarget == null) {
            continue;
          }
          foreach (Type type in types) {
            bool isAssignable = type.IsAssignableFrom(localTarget.GetType());
            if (isAssignable && mode == TypeMatchMode.Assignable || !isAssignable && mode == TypeMatchMode.NotAssignable) {
              list.Add(hitZone);
              break;
            }
          }
        }
        return list;
      }

      internal HitTestCollection GetLabelTargets() {
        return this._labelTargets ?? (this._labelTargets = this.FilterTargets(new Type[] { typeof(LabelHitZoneTarget) }));
      }

      internal HitTestCollection GetUnmatchedLabelTargets() {
        return this._unmatchedLabelTargets ?? (this._unmatchedLabelTargets = this.FilterTargets(new Type[] { typeof(LabelHitZoneTarget) }, TypeMatchMode.NotAssignable));
      }

      internal HitTestCollection GetLabelAndTickTargets() {
        return this._labelAndTickTargets ?? (this._labelAndTickTargets = this.FilterTargets(new Type[] { typeof(LabelHitZoneTarget), typeof(TickmarkHitZoneTarget) }));
      }

      internal RectangleF GetBoundsInScale() {
        // RectangleF.IsEmpty is true for zero or negative width or height, so an empty result is
        // recomputed on each call.
        if (this._boundsInScale.IsEmpty) {
          // Maps the layout rectangle from the border's inside-items node into the scale's root
          // node; the matrix is disposed after use.
          using (Matrix matrix = this._renderArgs.GetTransform(this._scale.RelatedGauge.GetBorder().InsideItemsNode, this._scale.RootNode)) {
            this._boundsInScale = GaugeUtilities.TransformRectangle(matrix, this._scale.RelatedGauge.RenderingSystem.GetLayoutRectangle());
          }
        }
        return this._boundsInScale;
      }

      /// <summary>
      /// Builds the scale's layout if none is cached, so a pass can read it even after the cache
      /// was dropped.
      /// </summary>
      internal ScaleLayout GetLayout() {
        return this._scale.GetVisualLinker();
      }

      private enum TypeMatchMode : int {
        Assignable = 0,
        NotAssignable = 1,
      }

    }
    #endregion

    #region Private

    /// <summary>
    /// The Min and Max bits combine; None means both limits are automatic.
    /// </summary>
    [Flags()]
    enum PropertyTypes {
      None = 0,
      Min = 1,
      Max = 2,
    }

    #endregion

  }
}
