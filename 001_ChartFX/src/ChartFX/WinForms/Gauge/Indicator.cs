/*
 * Base of the elements that show a value on a scale: Needle, Marker and Filler. Setting Value
 * stores it, raises the value events of the gauge and either applies it at once or animates the
 * displayed value towards it over AnimationSpan. Applying a value moves ValueDisplayed, raises
 * RangeEntered/RangeLeft when the displayed value crosses into or out of a section or strip, and
 * redraws the indicator.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
	[DefaultProperty("Value")]
	public abstract class Indicator : BaseElementItem, IIndicator, IScaleElement, IMainObject, IHasFormat
	{
		private const double DefaultValue = 0;
		private const RangeType DefaultUseRangeColor = RangeType.None;
		private const IndicatorVerticalPosition DefaultVerticalPosition = IndicatorVerticalPosition.AboveTickmarks;

		private Scale parentScale;
		private bool main;
		private object value;
		private double displayedValue;
		private IndicatorAnimator animator;
		private TimeSpan animationSpan;
		private InteractionMode interaction;
		private Cursor draggableCursor;
		private double snap;
		private RangeType useRangeColor;
		private IndicatorVerticalPosition verticalPosition;
		private readonly ValueFormat format;
		private IRange currentRange;
		private EventHandler underlyingValueChanged;

		internal Indicator(Color color) : base(color)
		{
			this.value = DefaultValue;
			this.displayedValue = DefaultValue;
			this.animationSpan = TimeSpan.Zero;
			this.interaction = InteractionMode.None2;
			this.draggableCursor = Cursors.Hand;
			this.useRangeColor = DefaultUseRangeColor;
			this.verticalPosition = DefaultVerticalPosition;
			this.format = new ValueFormat(this);
			this.RootNode.Pass = this.IndicatorRootNodeProcessingPass;
		}

		#region Scale and gauge
		Scale IScaleElement.ParentScale
		{
			get { return this.parentScale; }
			set
			{
				this.parentScale = value;
				this.InvalidateRelatedGauge();
			}
		}

		internal Scale RelatedScale
		{
			get { return this.parentScale; }
		}

		internal override BaseGauge RelatedGauge
		{
			get { return this.parentScale == null ? null : this.parentScale.RelatedGauge; }
		}

		/// <summary>
		/// Whether this is the main indicator of the gauge, the one MainValue sets.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public bool Main
		{
			get { return this.main; }
			set
			{
				if (this.main != value)
				{
					this.main = value;
					((IMainObject) this).UpdateMainStatus();
				}
			}
		}

		void IMainObject.UpdateMainStatus()
		{
			Gauge gauge = this.RelatedGauge as Gauge;
			if (gauge == null)
			{
				return;
			}
			if (this.main)
			{
				foreach (Scale scale in gauge.EnsureScaleCollection())
				{
					foreach (Indicator indicator in scale.Indicators)
					{
						if (indicator != this)
						{
							indicator.main = false;
						}
					}
				}
			}
		}
		#endregion

		#region Value
		/// <summary>
		/// The value the indicator shows: a number, an object that converts to one, or a
		/// calculated value.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Data)]
		[LocalizedDescription("Indicator.Value")]
		[TypeConverter(typeof(DataBoundObjectConverter))]
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor("ChartFX.Designer.Gauge.DataBoundPropertyEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[EldevexBindable(true)]
		public object Value
		{
			get { return this.value; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				double numerical = ToNumber(value);
				if (this.value is CalculatedValues.CalculatedValue && this.value != value)
				{
					((CalculatedValues.CalculatedValue) this.value).Dispose();
				}
				this.value = value;
				if (value is CalculatedValues.CalculatedValue)
				{
					GaugeUtilities.AssignTargetValue(this, (CalculatedValues.CalculatedValue) value);
				}
				this.OnValueChanged(numerical);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue()
		{
			if (this.RelatedGauge != null && this.RelatedGauge.BindingManager.HasBinding(this, "Value"))
			{
				return true;
			}
			return ToNumber(this.value) != DefaultValue;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetValue()
		{
			if (this.RelatedGauge != null)
			{
				this.RelatedGauge.BindingManager.ClearBinding(this, "Value");
			}
			this.Value = DefaultValue;
		}

		private static double ToNumber(object value)
		{
			if (value is Value)
			{
				return ((Value) value).CurrentValue;
			}
			return new NumericalValue(value).CurrentValue;
		}

		object IIndicator.Value
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		double IIndicator.NumericalValue
		{
			get { return ToNumber(this.value); }
			set { this.Value = value; }
		}

		object IIndicator.DisplayedValue
		{
			get { return this.ValueDisplayed; }
		}

		string IIndicator.FormatValue(object value)
		{
			return this.format.FormatValue(ToNumber(value));
		}

		event EventHandler IIndicator.UnderlyingValueChanged
		{
			add { this.underlyingValueChanged += value; }
			remove { this.underlyingValueChanged -= value; }
		}

		/// <summary>
		/// The value where the indicator is drawn: the value being animated to, or the value.
		/// </summary>
		internal double ValueDisplayed
		{
			get
			{
				if (this.animator != null && this.animator.IsRunning)
				{
					return this.animator.CurrentValue;
				}
				return this.displayedValue;
			}
		}

		/// <summary>
		/// Called by a calculated value when the figure it computes has changed.
		/// </summary>
		internal void NotifyValueChanged()
		{
			this.OnValueChanged(ToNumber(this.value));
		}

		private void OnValueChanged(double numerical)
		{
			if (this.underlyingValueChanged != null)
			{
				this.underlyingValueChanged(this, EventArgs.Empty);
			}
			if (this.parentScale != null)
			{
				this.parentScale.UpdateAutoScaleForIndicator(this);
			}
			Gauge gauge = this.RelatedGauge as Gauge;
			if (gauge != null)
			{
				gauge.RaiseValueChanged(new IndicatorEventArgs(this));
			}
			double start = this.ValueDisplayed;
			if (this.animator != null)
			{
				this.animator.Stop();
				this.animator = null;
			}
			if (gauge != null && gauge.AnimationEnabled && this.animationSpan > TimeSpan.Zero && start != numerical)
			{
				this.animator = new IndicatorAnimator(this, start);
				this.animator.Start();
			}
			else
			{
				this.ApplyValue(new NumericalValue(numerical), true);
			}
		}

		/// <summary>
		/// Makes the value the displayed value, raises the range events it causes and, when asked,
		/// redraws the indicator.
		/// </summary>
		internal void ApplyValue(NumericalValue value, bool redraw)
		{
			this.displayedValue = value.CurrentValue;
			IRange range = this.FindRange(this.displayedValue, true, true);
			if (range != this.currentRange)
			{
				Gauge gauge = this.RelatedGauge as Gauge;
				if (gauge != null)
				{
					if (this.currentRange != null)
					{
						gauge.RaiseRangeLeft(new RangeEventArgs(this.currentRange, this));
					}
					if (range != null)
					{
						gauge.RaiseRangeEntered(new RangeEventArgs(range, this));
					}
				}
				this.currentRange = range;
			}
			if (redraw)
			{
				this.InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// The value an animation started now moves to.
		/// </summary>
		internal double AnimationTargetValue()
		{
			return ToNumber(this.value);
		}

		/// <summary>
		/// Redraws the indicator at the current step of its animation.
		/// </summary>
		internal void RefreshAnimation()
		{
			this.InvalidateRelatedGauge();
		}

		/// <summary>
		/// Sets the value chosen with the mouse, rounded to the snap step when there is one.
		/// </summary>
		internal void SetValueFromMouse(double value)
		{
			if (this.snap > 0)
			{
				value = Math.Round(value / this.snap) * this.snap;
			}
			this.Value = value;
		}

		/// <summary>
		/// The time the displayed value takes to reach a new value; zero shows it at once.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Indicator.AnimationSpan")]
		[NotifyParentProperty(true)]
		public TimeSpan AnimationSpan
		{
			get { return this.animationSpan; }
			set { this.animationSpan = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAnimationSpan()
		{
			return this.animationSpan != TimeSpan.Zero;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAnimationSpan()
		{
			this.animationSpan = TimeSpan.Zero;
		}
		#endregion

		#region Format
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Indicator.Format")]
		[NotifyParentProperty(true)]
		public ValueFormat Format
		{
			get { return this.format; }
		}

		IHasFormat IHasFormat.FormatLink
		{
			get { return this.parentScale == null ? null : this.parentScale.Tickmarks; }
		}

		BaseSection IHasFormat.RelatedBaseSection
		{
			get { return this.parentScale; }
		}
		#endregion

		#region Interaction
		internal InteractionMode Interaction
		{
			get { return this.interaction; }
			set { this.interaction = value; }
		}

		/// <summary>
		/// Whether the indicator can be dragged with the mouse to change its value.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Indicator.Draggable")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Draggable
		{
			get { return this.interaction == InteractionMode.Draggable; }
			set { this.interaction = value ? InteractionMode.Draggable : InteractionMode.None2; }
		}

		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Indicator.DraggableCursor")]
		[NotifyParentProperty(true)]
		public Cursor DraggableCursor
		{
			get { return this.draggableCursor; }
			set { this.draggableCursor = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDraggableCursor()
		{
			return this.draggableCursor != Cursors.Hand;
		}

		/// <summary>
		/// The step a value set by dragging is rounded to; zero keeps it as it is.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Indicator.Snap")]
		[NotifyParentProperty(true)]
		[DefaultValue(0.0)]
		public double Snap
		{
			get { return this.snap; }
			set { this.snap = value; }
		}

		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Indicator.ToolTip")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public string ToolTip
		{
			get { return ((IHitTestTarget) this).ToolTip; }
			set { ((IHitTestTarget) this).ToolTip = value; }
		}

		/// <summary>
		/// The elements hit together with the indicator (a needle adds its rotating cap).
		/// </summary>
		protected virtual IHitTestTarget[] GetLinksToIndicator()
		{
			return new IHitTestTarget[] { this };
		}

		/// <summary>
		/// Whether the indicator has zones of its own for dragging (IndicatorHitZone).
		/// </summary>
		internal virtual bool SupportSubHitZone
		{
			get { return false; }
		}
		#endregion

		#region Appearance
		/// <summary>
		/// Which ranges colour the indicator while its value is inside them.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("Indicator.UseRangeColor")]
		[NotifyParentProperty(true)]
		[DefaultValue(DefaultUseRangeColor)]
		public RangeType UseRangeColor
		{
			get { return this.useRangeColor; }
			set
			{
				this.useRangeColor = value;
				this.InvalidateRelatedGauge();
			}
		}

		[EldevexCategory(EldevexCategoryType.Layout)]
		[LocalizedDescription("Indicator.VerticalPosition")]
		[NotifyParentProperty(true)]
		[DefaultValue(DefaultVerticalPosition)]
		public IndicatorVerticalPosition VerticalPosition
		{
			get { return this.verticalPosition; }
			set
			{
				this.verticalPosition = value;
				this.RootNode.Pass = this.IndicatorRootNodeProcessingPass;
				this.InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// The layer the indicator is drawn in: above or behind the tickmarks.
		/// </summary>
		internal LayerOrder IndicatorRootNodeProcessingPass
		{
			get { return this.verticalPosition == IndicatorVerticalPosition.AboveTickmarks ? LayerOrder.Above : LayerOrder.Below; }
		}

		internal override Color AppliedColorImpl
		{
			get
			{
				if (this.useRangeColor != RangeType.None)
				{
					IRange range = this.FindRange(this.ValueDisplayed, this.useRangeColor == RangeType.Section, this.useRangeColor == RangeType.Strip);
					if (range != null && range.Support != null)
					{
						return range.Support.AppliedColor;
					}
				}
				return base.AppliedColorImpl;
			}
		}

		internal override PaletteKind PaletteTarget
		{
			get
			{
				Gauge gauge = this.RelatedGauge as Gauge;
				if (gauge == null || this.parentScale == null)
				{
					return PaletteKind.Indicator1;
				}
				switch (this.parentScale.Indicators.IndexOf(this) % 3)
				{
				case 0:
					return PaletteKind.Indicator1;
				case 1:
					return PaletteKind.Indicator2;
				default:
					return PaletteKind.Indicator3;
				}
			}
		}

		/// <summary>
		/// The ranges of the scale UseRangeColor names, cut into the intervals that colour the
		/// scale; null when the indicator keeps its own colour.
		/// </summary>
		internal IntervalCollection GetRangeIntervals(RangeType type)
		{
			IRange[] ranges = this.GetRanges(type == RangeType.Section, type == RangeType.Strip);
			if (ranges.Length == 0)
			{
				return null;
			}
			return new IntervalSplitter(new RangeInterval(this.parentScale), ranges).Build();
		}

		private IRange[] GetRanges(bool sections, bool strips)
		{
			ArrayList list = new ArrayList();
			if (this.parentScale != null)
			{
				if (sections)
				{
					foreach (Section section in this.parentScale.Sections)
					{
						if (section.Visible)
						{
							list.Add(section);
						}
					}
				}
				if (strips)
				{
					foreach (Strip strip in this.parentScale.GetStripes())
					{
						if (strip.Visible)
						{
							list.Add(strip);
						}
					}
				}
			}
			return (IRange[]) list.ToArray(typeof(IRange));
		}

		private IRange FindRange(double value, bool sections, bool strips)
		{
			foreach (IRange range in this.GetRanges(sections, strips))
			{
				if (value >= range.MinValue && value <= range.MaxValue)
				{
					return range;
				}
			}
			return null;
		}
		#endregion

		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			ContentFlags contents = (ContentFlags) pers.FileContents;
			if ((contents & ContentFlags.Values) != 0)
			{
				GaugeUtilities.SerializeValue("Value", bSaving, ref this.value, pers);
				if (!bSaving)
				{
					this.displayedValue = ToNumber(this.value);
				}
			}
			pers.Serialize("Main", ref this.main, false);
			this.interaction = (InteractionMode) pers.Serialize("Interaction", this.interaction, InteractionMode.None2);
			pers.Serialize("Snap", ref this.snap, 0.0);
			this.useRangeColor = (RangeType) pers.Serialize("UseRangeColor", this.useRangeColor, DefaultUseRangeColor);
			this.verticalPosition = (IndicatorVerticalPosition) pers.Serialize("VerticalPosition", this.verticalPosition, DefaultVerticalPosition);
			pers.Serialize("Format", this.format, null, ObjFlags.Persistable);
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", this.GetType().Name, this.Value);
		}

		public virtual void Dispose()
		{
			if (this.animator != null)
			{
				this.animator.Stop();
				this.animator = null;
			}
			if (this.value is IDisposable)
			{
				((IDisposable) this.value).Dispose();
			}
		}
	}
}
