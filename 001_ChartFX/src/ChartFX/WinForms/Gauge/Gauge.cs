/*
 * Implements the shared behaviour of a gauge control. It keeps a lazily created scale collection
 * and designates one main scale and one main indicator, creating defaults through the subclass
 * factories when none exist. The IIndicator members, MainValue and Value all forward to that main
 * indicator. Value and range changes reach subscribers through the Raise methods, and a change on
 * the main indicator first resyncs the inner gauges. Mouse handling works in steps: hovering a
 * draggable indicator arms a DragState and swaps the cursor, mouse-down starts the drag, moves
 * update the value, and mouse-up restores the cursor and raises DraggingStopped.
 */
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ChartFX.WinForms.Gauge;

[DefaultProperty("Value")]
public abstract partial class Gauge : BaseGauge, IIndicator
{
	/// <summary>
	/// Used by the constructor and as the default passed when the shadow setting is serialized.
	/// </summary>
	private const ShadowEffect DefaultShadow = ShadowEffect.None;

	private const ObjFlags ScalesSerializationFlags = (ObjFlags)772;

	/// <summary>
	/// Created on first use by EnsureScaleCollection; reach it through that method rather than the
	/// field, which may still be null.
	/// </summary>
	private ScaleCollection scales;

	/// <summary>
	/// Created lazily by ShadowProvider according to Shadow, and disposed and cleared whenever
	/// Shadow is set.
	/// </summary>
	private CachedPainter shadowProvider;

	private ShadowEffect shadow;

	/// <summary>
	/// Single backing list for both MainValueChanged and IIndicator.UnderlyingValueChanged, so
	/// subscribing through either adds to the same handlers.
	/// </summary>
	private EventHandler mainValueChanged;

	private IndicatorEventHandler valueChanged;

	private RangeEventHandler rangeEntered;

	private RangeEventHandler rangeLeft;

	/// <summary>
	/// Null when no indicator is under the mouse. Non-null but not dragging means the hovered
	/// indicator is armed for a drag. Dragging means a drag is under way.
	/// </summary>
	private DragState dragState;

	private IndicatorEventHandler draggingStarted;

	private IndicatorEventHandler draggingStopped;

	object IIndicator.DisplayedValue
	{
		get
		{
			// Reading through MainIndicator means this can create a default indicator if none
			// exists yet.
			return this.GetIndicatorInterface().DisplayedValue;
		}
	}

	object IIndicator.Value
	{
		get
		{
			return this.GetIndicatorInterface().Value;
		}
		set
		{
			this.GetIndicatorInterface().Value = value;
		}
	}

	double IIndicator.NumericalValue
	{
		get
		{
			return this.GetIndicatorInterface().NumericalValue;
		}
		set
		{
			this.GetIndicatorInterface().NumericalValue = value;
		}
	}

	private IIndicator GetIndicatorInterface()
	{
		return this.MainIndicator;
	}

	string IIndicator.FormatValue(object value)
	{
		return this.GetIndicatorInterface().FormatValue(value);
	}

	/// <summary>
	/// Subclass factories used on demand: CreateScaleCollection by EnsureScaleCollection,
	/// CreateScale by GetMainScale when there are no scales, CreateDefaultIndicator by
	/// MainIndicator when no scale holds an indicator.
	/// </summary>
	internal abstract Scale CreateScale();

	internal abstract ScaleCollection CreateScaleCollection();

	internal abstract Indicator CreateDefaultIndicator();

	event EventHandler IIndicator.UnderlyingValueChanged
	{
		add
		{
			this.mainValueChanged = (EventHandler)Delegate.Combine(this.mainValueChanged, value);
		}
		remove
		{
			this.mainValueChanged = (EventHandler)Delegate.Remove(this.mainValueChanged, value);
		}
	}

	[LocalizedDescription("Gauge.MainValueChanged")]
	public event EventHandler MainValueChanged
	{
		add
		{
			this.mainValueChanged = (EventHandler)Delegate.Combine(this.mainValueChanged, value);
		}
		remove
		{
			this.mainValueChanged = (EventHandler)Delegate.Remove(this.mainValueChanged, value);
		}
	}

	[LocalizedDescription("Gauge.ValueChanged")]
	public event IndicatorEventHandler ValueChanged
	{
		// Synchronized locks on the gauge instance, so concurrent subscribe and unsubscribe calls
		// don't lose each other's handlers.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.valueChanged = (IndicatorEventHandler)Delegate.Combine(this.valueChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.valueChanged = (IndicatorEventHandler)Delegate.Remove(this.valueChanged, value);
		}
	}

	[LocalizedDescription("Gauge.RangeEntered")]
	public event RangeEventHandler RangeEntered
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.rangeEntered = (RangeEventHandler)Delegate.Combine(this.rangeEntered, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.rangeEntered = (RangeEventHandler)Delegate.Remove(this.rangeEntered, value);
		}
	}

	[LocalizedDescription("Gauge.RangeLeft")]
	public event RangeEventHandler RangeLeft
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.rangeLeft = (RangeEventHandler)Delegate.Combine(this.rangeLeft, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.rangeLeft = (RangeEventHandler)Delegate.Remove(this.rangeLeft, value);
		}
	}

	protected Gauge()
	{
		this.shadow = DefaultShadow;
	}

	protected override void PartialDispose()
	{
		if (this.shadowProvider != null)
		{
			this.shadowProvider.Dispose();
		}
		// EnsureScaleCollection creates an empty collection here if none was made, so the loops
		// simply run zero times.
		foreach (Scale item in this.EnsureScaleCollection())
		{
			foreach (Indicator item2 in item.Indicators)
			{
				item2.Dispose();
			}
		}
		base.PartialDispose();
	}

	protected override void SerializeImpl(bool bSaving, IPersistBase pers)
	{
		base.SerializeImpl(bSaving, pers);
		// Removing the main scale is allowed only for the length of the Scales serialization, and
		// blocked again right after.
		this.EnsureScaleCollection().SetAllowMainRemoval(true);
		pers.Serialize("Scales", this.scales, null, ScalesSerializationFlags);
		this.scales.SetAllowMainRemoval(false);
		// The returned value is assigned back, so the same call serves both saving and loading the
		// shadow setting.
		this.shadow = (ShadowEffect)pers.Serialize("Shadow", this.shadow, DefaultShadow);
	}

	internal override void OnBeforeInvalidatingTree(RenderPassEventArgs e)
	{
		base.OnBeforeInvalidatingTree(e);
		// The shadow cache is cleared only when no specific target is given.
		if (e.Target == null && this.shadowProvider != null)
		{
			this.shadowProvider.ClearCache();
		}
		foreach (Scale item in this.EnsureScaleCollection())
		{
			// Both each scale's tickmarks and each section's tickmarks are reset, so automatic
			// major steps are worked out again on the next pass.
			item.Tickmarks.ResetMajorAutoStepComputationMode();
			foreach (Section section in item.Sections)
			{
				section.Tickmarks.ResetMajorAutoStepComputationMode();
			}
		}
	}

	internal override void PreDrawnInitialize()
	{
		base.PreDrawnInitialize();
		// Both getters create a main scale and main indicator if missing, so these calls ensure
		// they exist before drawing.
		Scale mainScale = this.GetMainScale();
		Indicator mainIndicator = this.MainIndicator;
	}

	internal ScaleCollection EnsureScaleCollection()
	{
		if (this.scales == null)
		{
			this.scales = this.CreateScaleCollection();
		}
		return this.scales;
	}

	internal override void OnRootNodeCreated()
	{
		base.OnRootNodeCreated();
		// Hanging the scale collection's node under the border's inside-items node places every
		// scale inside the border.
		this.GetBorder().InsideItemsNode.Children.Add(this.EnsureScaleCollection().CollectionNode);
	}

	internal Scale GetScaleAt(int index)
	{
		return this.EnsureScaleCollection().GetScaleAt(index);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public Scale GetMainScale()
	{
		Scale scale = null;
		foreach (Scale item in this.EnsureScaleCollection())
		{
			if (item.Main)
			{
				scale = item;
				break;
			}
		}
		if (scale == null)
		{
			if (this.EnsureScaleCollection().Count != 0)
			{
				scale = this.GetScaleAt(0);
				scale.Main = true;
			}
			else
			{
				scale = this.CreateScale();
				scale.Main = true;
				this.scales.AddItem(scale);
			}
		}
		return scale;
	}

	/// <summary>
	/// Uses FindMainIndicator, so checking never creates an indicator.
	/// </summary>
	internal bool MainIndicatorCreated
	{
		get
		{
			return this.FindMainIndicator() != null;
		}
	}

	/// <summary>
	/// Returns the first indicator flagged Main, searching scales in collection order, or null when
	/// none is flagged.
	/// </summary>
	internal Indicator FindMainIndicator()
	{
		foreach (Scale item in this.EnsureScaleCollection())
		{
			foreach (Indicator item2 in item.Indicators)
			{
				if (item2.Main)
				{
					return item2;
				}
			}
		}
		return null;
	}

	[LocalizedDescription("Gauge.MainIndicator")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[NotifyParentProperty(true)]
	[RefreshProperties(RefreshProperties.All)]
	[EldevexCategory(EldevexCategoryType.Behavior)]
	public Indicator MainIndicator
	{
		get
		{
			// If nothing is flagged, the first indicator of the first scale that has any is
			// promoted; that scale need not be the main one. Only when no scale holds an indicator
			// is a default created and added to the main scale.
			Indicator indicator = this.FindMainIndicator();
			if (indicator == null)
			{
				Scale mainScale = this.GetMainScale();
				foreach (Scale item in this.EnsureScaleCollection())
				{
					if (item.Indicators.Count != 0)
					{
						indicator = item.Indicators[0];
						indicator.Main = true;
						break;
					}
				}
				if (indicator == null)
				{
					indicator = this.CreateDefaultIndicator();
					indicator.Main = true;
					mainScale.Indicators.Add(indicator);
				}
			}
			return indicator;
		}
		set
		{
			// A null value raises ArgumentNullException, and a type the main scale's indicator
			// collection doesn't support raises ArgumentException.
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			if (!this.GetMainScale().Indicators.IsSupportedType(value.GetType()))
			{
				throw new ArgumentException("The type of the indicator is not valid for the type of the gauge.");
			}
			// Reading MainIndicator may create a default first, which is then removed at once.
			// Removal of a main indicator is allowed only around this Remove call.
			Indicator mainIndicator = this.MainIndicator;
			this.GetMainScale().Indicators.SetAllowMainRemoval(true);
			this.GetMainScale().Indicators.Remove(mainIndicator);
			this.GetMainScale().Indicators.SetAllowMainRemoval(false);
			// The Contains check keeps an indicator already on the main scale from being added
			// twice.
			if (!this.GetMainScale().Indicators.Contains(value))
			{
				this.GetMainScale().Indicators.Add(value);
			}
			value.Main = true;
		}
	}

	[EldevexCategory(EldevexCategoryType.Data)]
	[LocalizedDescription("Gauge.MainValue")]
	[TypeConverter(typeof(DataBoundObjectConverter))]
	[NotifyParentProperty(true)]
	[RefreshProperties(RefreshProperties.All)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Editor("ChartFX.Designer.Gauge.DataBoundPropertyEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
	[EldevexBindable(true)]
	public object MainValue
	{
		get
		{
			// Reading or writing creates a default main indicator if none exists.
			return this.MainIndicator.Value;
		}
		set
		{
			this.MainIndicator.Value = value;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool ShouldSerializeMainValue()
	{
		// FindMainIndicator is used so that a serializer check creates no indicator; with no main
		// indicator there is nothing to save.
		Indicator indicator = this.FindMainIndicator();
		if (indicator != null)
		{
			return indicator.ShouldSerializeValue();
		}
		return false;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ResetMainValue()
	{
		Indicator indicator = this.FindMainIndicator();
		if (indicator != null)
		{
			// Does nothing when no main indicator exists, so resetting never creates one.
			this.MainIndicator.ResetValue();
		}
	}

	[Browsable(false)]
	[TypeConverter(typeof(DataBoundObjectConverter))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public object Value
	{
		// Alias of MainValue that is hidden from the property browser and the designer.
		get
		{
			return this.MainValue;
		}
		set
		{
			this.MainValue = value;
		}
	}

	internal void RaiseValueChanged(IndicatorEventArgs e)
	{
		// For the main indicator, inner gauges resync their linked values before MainValueChanged
		// fires. ValueChanged then fires for every indicator, main or not.
		if (e.Indicator.Main)
		{
			foreach (InnerBaseGauge innerGauge in this.InnerGauges)
			{
				innerGauge.SyncLinkedValue();
			}
			if (this.mainValueChanged != null)
			{
				this.mainValueChanged(this, EventArgs.Empty);
			}
		}
		if (this.valueChanged != null)
		{
			this.valueChanged(this, e);
		}
	}

	internal void RaiseRangeEntered(RangeEventArgs e)
	{
		if (this.rangeEntered != null)
		{
			this.rangeEntered(this, e);
		}
	}

	internal void RaiseRangeLeft(RangeEventArgs e)
	{
		if (this.rangeLeft != null)
		{
			this.rangeLeft(this, e);
		}
	}

	private IHitTestTargetBoundable FindIndicatorTarget(Point point)
	{
		// Keeps only hits whose target is an Indicator and picks the one with the highest Index.
		// On equal Index the earlier hit wins, since only a strictly greater Index replaces it.
		// For example, indices 2, 5, 5 give the first 5. No hits give null.
		return (from HitTestEntry2 t in this.HitTestAt(point)
				where t.Target.Target is Indicator
				select t).Aggregate(null, (HitTestEntry2 current, HitTestEntry2 candidate) => (!(current == null)) ? ((current.Index < candidate.Index) ? candidate : current) : candidate)?.Target;
	}

	internal CachedPainter ShadowProvider
	{
		get
		{
			// A gauge nested in an outer Gauge uses the outer gauge's provider, so the shadow
			// follows the outer gauge's setting.
			if (this.OuterGauge != null && this.OuterGauge is Gauge)
			{
				return ((Gauge)this.OuterGauge).ShadowProvider;
			}
			if (this.Shadow != ShadowEffect.None && this.shadowProvider == null)
			{
				// Realistic gets a bitmap cache painter and every other non-None value a border
				// painter. With None, no provider is created here.
				switch (this.Shadow)
				{
				case ShadowEffect.Realistic:
					this.shadowProvider = new BitmapCachePainter(this);
					break;
				default:
					this.shadowProvider = new BorderPainter(this);
					break;
				}
			}
			return this.shadowProvider;
		}
	}

	[EldevexCategory(EldevexCategoryType.Appearance)]
	[LocalizedDescription("Gauge.Shadow")]
	[NotifyParentProperty(true)]
	[DefaultValue(ShadowEffect.None)]
	public ShadowEffect Shadow
	{
		get
		{
			return this.shadow;
		}
		set
		{
			// The cached provider is disposed and cleared so the next ShadowProvider read builds
			// one that matches the new value.
			EnumStrings.Validate(value);
			this.shadow = value;
			if (this.shadowProvider != null)
			{
				this.shadowProvider.Dispose();
				this.shadowProvider = null;
			}
			this.RequestRedraw();
		}
	}

	private void OnUnderlyingValueChanged(object sender, EventArgs e)
	{
		if (this.mainValueChanged != null)
		{
			this.mainValueChanged(this, e);
		}
	}

	internal int IndicatorCount
	{
		get
		{
			int count = 0;
			// Sums indicators across all scales. With no scales the result is 0.
			foreach (Scale item in this.EnsureScaleCollection())
			{
				count += item.Indicators.Count;
			}
			return count;
		}
	}

	internal Color GetPaletteColor(int index)
	{
		PaletteKind paletteKind;
		// Cycles through three palette entries. Index 4 gives 4 % 3 = 1, so Indicator2. A negative
		// index such as -1 gives -1, which falls to default and picks Indicator3.
		switch (index % 3)
		{
		case 0:
			paletteKind = PaletteKind.Indicator1;
			break;
		case 1:
			paletteKind = PaletteKind.Indicator2;
			break;
		default:
			paletteKind = PaletteKind.Indicator3;
			break;
		}
		return base.GetPaletteColor(paletteKind);
	}

	public event IndicatorEventHandler DraggingStarted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.draggingStarted = (IndicatorEventHandler)Delegate.Combine(this.draggingStarted, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.draggingStarted = (IndicatorEventHandler)Delegate.Remove(this.draggingStarted, value);
		}
	}

	public event IndicatorEventHandler DraggingStopped
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.draggingStopped = (IndicatorEventHandler)Delegate.Combine(this.draggingStopped, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.draggingStopped = (IndicatorEventHandler)Delegate.Remove(this.draggingStopped, value);
		}
	}

	protected override void PartialSerialize(bool bSaving, IPersistBase pers)
	{
		base.PartialSerialize(bSaving, pers);
	}

	internal bool AnimationEnabled
	{
		get
		{
			// Enabled only at run time when a parent exists, both the parent and the gauge are
			// visible, and the client size is non-empty.
			if (base.Parent != null && base.Parent.Visible && base.Visible && !this.IsDesignTime)
			{
				return this.RenderingSystem.GetClientSize() != System.Drawing.Size.Empty;
			}
			return false;
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		if (this.dragState == null || !this.dragState.IsDragging)
		{
			// Uses the current screen mouse position converted to client coordinates for the hit
			// test, not the event's location.
			Point position = Control.MousePosition;
			position = this.PointToClient(position);
			IHitTestTargetBoundable hitTestTargetBoundable = this.FindIndicatorTarget(position);
			IndicatorSubHitTests subHitTestZone = IndicatorSubHitTests.None;
			// Any earlier armed state is dropped and its saved cursor restored before the new hit
			// is checked, so leaving an indicator reverts the cursor.
			if (this.dragState != null)
			{
				base.Cursor = this.dragState.OriginalCursor;
				this.dragState = null;
			}
			if (hitTestTargetBoundable != null && hitTestTargetBoundable.Target is Indicator)
			{
				Indicator indicator = (Indicator)hitTestTargetBoundable.Target;
				// A draggable indicator with sub-hit zones is draggable only through the zone that
				// was hit; one without zones is draggable anywhere. Any other indicator is not
				// draggable.
				if (indicator.Interaction == InteractionMode.Draggable && indicator.SupportSubHitZone)
				{
					if (hitTestTargetBoundable is IndicatorHitZone)
					{
						IndicatorHitZone indicatorHitZone = (IndicatorHitZone)hitTestTargetBoundable;
						subHitTestZone = indicatorHitZone.SubHitTests;
					}
					else
					{
						subHitTestZone = IndicatorSubHitTests.None;
					}
				}
				else if (indicator.Interaction == InteractionMode.Draggable)
				{
					subHitTestZone = IndicatorSubHitTests.All;
				}
				else
				{
					subHitTestZone = IndicatorSubHitTests.None;
				}
				if (subHitTestZone != IndicatorSubHitTests.None)
				{
					// The current cursor is saved in the state so mouse-up or the next move can
					// restore it.
					this.dragState = new DragState(indicator, subHitTestZone, base.Cursor);
					base.Cursor = indicator.DraggableCursor;
				}
			}
		}
		else if (this.dragState.IsDragging)
		{
			// While dragging, every move updates the value of the armed indicator within its armed
			// zone.
			this.UpdateValueFromMouse(e, this.dragState.TargetIndicator, this.dragState.TargetSubHitTests);
		}
		base.OnMouseMove(e);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		// Any button press over an armed indicator starts the drag; the button is not checked.
		if (this.dragState != null)
		{
			this.dragState.StartDragging();
			if (this.draggingStarted != null)
			{
				this.draggingStarted(this, new IndicatorEventArgs(this.dragState.TargetIndicator));
			}
		}
		base.OnMouseDown(e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		// Ends a drag: the saved cursor is restored, DraggingStopped fires, and the state is
		// dropped.
		if (this.dragState != null && this.dragState.IsDragging)
		{
			base.Cursor = this.dragState.OriginalCursor;
			if (this.draggingStopped != null)
			{
				this.draggingStopped(this, new IndicatorEventArgs(this.dragState.TargetIndicator));
			}
			this.dragState = null;
		}
		else if (this.MainIndicator.Interaction == InteractionMode.ChangeValueOnClick)
		{
			this.UpdateValueFromMouse(e, this.MainIndicator, IndicatorSubHitTests.All);
		}
		base.OnMouseUp(e);
	}

	/// <summary>
	/// Holds the armed indicator, its hit zone and the cursor to restore. isDragging only ever
	/// turns on; the gauge drops the object rather than turning it off.
	/// </summary>
	private class DragState
	{
		private System.Windows.Forms.Cursor originalCursor;

		private Indicator targetIndicator;

		private IndicatorSubHitTests targetSubHitTests;

		private bool isDragging = false;

		public DragState(Indicator indicator, IndicatorSubHitTests subHitTests, System.Windows.Forms.Cursor cursor)
		{
			this.targetIndicator = indicator;
			this.targetSubHitTests = subHitTests;
			this.originalCursor = cursor;
		}

		public Indicator TargetIndicator
		{
			get
			{
				return this.targetIndicator;
			}
		}

		public IndicatorSubHitTests TargetSubHitTests
		{
			get
			{
				return this.targetSubHitTests;
			}
		}

		public System.Windows.Forms.Cursor OriginalCursor
		{
			get
			{
				return this.originalCursor;
			}
		}

		public bool IsDragging
		{
			get
			{
				return this.isDragging;
			}
		}

		public void StartDragging()
		{
			this.isDragging = true;
		}
	}
}
