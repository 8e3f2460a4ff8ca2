/*
 * Base for values derived from another indicator. A ValueReference holds a resolver that finds the
 * source indicator by fixed reference, by scale and indicator index, or by inner gauge index, and
 * forwards the source's UnderlyingValueChanged event. Resolution happens once, when TargetValue is
 * first set or SourceValue is first read, and uses the target to reach its gauge. On each source
 * change, the subclass's NotifyValueChanged computes the new figure through UpdateCalculatedValue.
 * The target is then notified if it is an Indicator, or otherwise invalidated as a DigitalPanel.
 */
using System;
using System.Runtime.CompilerServices;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.CalculatedValues
{
	public abstract class CalculatedValue : Value
	{
		#region Members

		/// <summary>
		/// Created in the constructor with OnSourceValueChanged already registered, so the handler
		/// is in place before resolution subscribes to the source indicator.
		/// </summary>
		private readonly ValueReference m_source;
		/// <summary>
		/// Returned by CurrentValue; it stays zero until a subclass calls UpdateCalculatedValue.
		/// </summary>
		private double m_current;
		/// <summary>
		/// The indicator or panel that displays this value; it serves both as the resolution
		/// context and as the object refreshed after each change.
		/// </summary>
		private IIndicator m_target;

		#endregion

		#region Constructors And Destructors

		protected CalculatedValue(int innerGaugeIndex)
			: this(new ValueReference(new InnerGaugeResolver(innerGaugeIndex)))
		{
		}

		protected CalculatedValue(int scaleIndex, int indicatorIndex)
			: this(new ValueReference(new IndexResolver(scaleIndex, indicatorIndex)))
		{
		}

		protected CalculatedValue(IIndicator value)
			: this(new ValueReference(new FixedIndicatorResolver(value)))
		{
		}


		private CalculatedValue(ValueReference value)
		{
			if (value == null) throw new ArgumentNullException("value");
			m_source = value;
			m_source.AddChangedHandler(OnSourceValueChanged);
		}

		#endregion

		#region Serialization Override Methods

		internal override void SerializeImpl(bool bSaving, SysaVo.ChartFX.Base.IPersistBase pers)
		{
			// Calculated values cannot be persisted; any save or load that reaches one throws.
			throw new NotImplementedException("The serialization of the calculated values is not implemented yet.");
		}

		#endregion

		#region Public Methods and Properties

		public override double CurrentValue
		{
			get { return m_current; }
		}

		[EldevexDocumentation(true)]
		protected abstract void NotifyValueChanged();

		[EldevexDocumentation(true)]
		protected void UpdateCalculatedValue(double newValue)
		{
			m_current = newValue;
		}

		#endregion

		#region Private Members

		/// <summary>
		/// The new value is computed before the target is notified, so a redraw triggered by the
		/// target reads the updated CurrentValue.
		/// </summary>
		private void OnSourceValueChanged(object sender, EventArgs e)
		{
			NotifyValueChanged();
			if (m_target is Indicator)
			{
				((Indicator) m_target).NotifyValueChanged();
			}
			else if (m_target != null)
			{
				((DigitalPanel) m_target).Invalidate();
			}
		}

		#endregion

		#region Other Properties

		public IIndicator SourceValue
		{
			get
			{
				// Reading SourceValue before TargetValue is set resolves with a null causer; the
				// index and inner gauge resolvers reject that with ArgumentNullException, and only
				// the fixed resolver ignores it.
				if (!m_source.IsResolved)
				{
					m_source.Resolve(m_target);
				}
				return m_source.ResolvedValue;
			}
		}

		internal IIndicator TargetValue
		{
			get { return m_target; }
			set
			{
				m_target = value;
				// Only the first assignment resolves; later assignments change the target but keep
				// the source found the first time, because Resolve throws once resolved.
				if (!m_source.IsResolved)
				{
					m_source.Resolve(value);
					// Rejects a source whose Value is itself a calculated value, so derived values
					// never form chains.
					if (m_source.ResolvedValue.Value is CalculatedValue)
						throw new InvalidOperationException("The source value cannot have a calculated value.");
				}
			}
		}

		#endregion

		public override void Dispose()
		{
			// Unsubscribes from the source indicator, so its event no longer references this
			// value.
			m_source.Dispose();
			m_target = null;
			base.Dispose();
		}

		#region Nested type: IIndicatorResolver

		private interface IIndicatorResolver
		{
			IIndicator Resolve(IIndicator source);
		}

		#endregion

		#region Nested type: ValueReference

		private class ValueReference : IDisposable
		{
			private readonly IIndicatorResolver m_resolver;
			private EventHandler m_UnderlyingValueChanged;
			private IIndicator m_value;
			/// <summary>
			/// Set once by Resolve; a second Resolve call throws InvalidOperationException.
			/// </summary>
			private bool s_isResolved = false;

			public ValueReference(IIndicatorResolver resolver)
			{
				m_resolver = resolver;
				s_isResolved = false;
			}

			public void Resolve(IIndicator causer)
			{
				if (IsResolved) throw new InvalidOperationException("The reference has already been resolved.");
				m_value = m_resolver.Resolve(causer);
				s_isResolved = true;
				m_value.UnderlyingValueChanged += @OnValueUnderlyingValueChanged;
			}

			private void OnValueUnderlyingValueChanged(object sender, EventArgs e)
			{
				// Re-raises the event with this reference as the sender; the EventArgs pass
				// through unchanged.
				if (m_UnderlyingValueChanged != null) m_UnderlyingValueChanged(this, e);
			}

			#region IDisposable Members

			public void Dispose()
			{
				// There is nothing to unsubscribe if the reference was never resolved.
				if (m_value != null)
					m_value.UnderlyingValueChanged -= @OnValueUnderlyingValueChanged;
			}

			#endregion

			public bool IsResolved
			{
				get { return s_isResolved; }
			}

			public IIndicator ResolvedValue
			{
				get { return m_value; }
			}

			/// <summary>
			/// Synchronized locks on this instance, so adding and removing handlers run one at a
			/// time.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void AddChangedHandler(EventHandler handler)
			{
				m_UnderlyingValueChanged += handler;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void RemoveChangedHandler(EventHandler handler)
			{
				m_UnderlyingValueChanged -= handler;
			}
		}

		#endregion

		#region Nested type: FixedIndicatorResolver

		private class FixedIndicatorResolver : IIndicatorResolver
		{
			private readonly IIndicator m_indicator;

			public FixedIndicatorResolver(IIndicator indicator)
			{
				if (indicator == null) throw new ArgumentNullException("indicator");
				m_indicator = indicator;
			}

			#region IIndicatorResolver Members

			/// <summary>
			/// Ignores the causer and always returns the indicator given at construction.
			/// </summary>
			public IIndicator Resolve(IIndicator source)
			{
				return m_indicator;
			}

			#endregion
		}

		#endregion

		#region Nested type: IndexResolver

		private class IndexResolver : IIndicatorResolver
		{
			private readonly int m_indicatorIndex;
			private readonly int m_scaleIndex;

			public IndexResolver(int scaleIndex, int indicatorIndex)
			{
				if (scaleIndex < 0 || indicatorIndex < 0)
					throw new ArgumentException("Indexes should be greater than or equal to zero.");
				m_scaleIndex = scaleIndex;
				m_indicatorIndex = indicatorIndex;
			}

			#region IIndicatorResolver Members

			public IIndicator Resolve(IIndicator source)
			{
				if (source == null) throw new ArgumentNullException("targetValue");
				// The source's gauge is cast to Gauge, so this resolver works only for indicators
				// hosted in a Gauge.
				Gauge gauge = (Gauge)source.RelatedGauge;
				// Checks both bounds before indexing; for example, scale index 1 on a gauge with
				// one scale fails because Count 1 <= 1.
				if (gauge.EnsureScaleCollection().Count <= m_scaleIndex ||
				    gauge.GetScaleAt(m_scaleIndex).Indicators.Count <= m_indicatorIndex)
					throw new InvalidOperationException("The source indicator is not valid.");
				return gauge.GetScaleAt(m_scaleIndex).Indicators[m_indicatorIndex];
			}

			#endregion
		}

		#endregion

		#region Nested type: InnerGaugeResolver

		private class InnerGaugeResolver : IIndicatorResolver
		{
			private readonly int m_innerGaugeIndex;

			public InnerGaugeResolver(int innerGaugeIndex)
			{
				if (innerGaugeIndex < 0)
					throw new ArgumentException("The inner gauge index should be greater than or equal to zero.");
				m_innerGaugeIndex = innerGaugeIndex;
			}

			#region IIndicatorResolver Members

			public IIndicator Resolve(IIndicator source)
			{
				if (source == null) throw new ArgumentNullException("targetValue");
				if (source.RelatedGauge.InnerGauges.Count <= m_innerGaugeIndex)
					throw new InvalidOperationException("The inner gauge is not valid.");
				// The as cast yields null when the inner gauge is not an IIndicator.
				IIndicator indicator = source.RelatedGauge.InnerGauges[m_innerGaugeIndex].GetInnerGauge() as IIndicator;
				if (indicator == null)
					throw new InvalidOperationException("The inner gauge is not valid.");
				return indicator;
			}

			#endregion
		}

		#endregion
	}
}
