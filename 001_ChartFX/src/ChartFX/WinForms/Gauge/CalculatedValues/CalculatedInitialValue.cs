/*
 * Adds a read-only starting value, fixed at construction, to calculated values that accumulate
 * over time, such as minimum, maximum and average; CurrentValue starts at it. The indicator-only constructor reads the
 * indicator's NumericalValue at the moment of construction. The index constructors need the value
 * passed in explicitly, because their source is not resolved yet.
 */
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.CalculatedValues
{
	public abstract class CalculatedInitialValue : CalculatedValue
	{
		private readonly double m_initialValue;

		protected CalculatedInitialValue(IIndicator value) : this(value, value.NumericalValue)
		{
		}

		protected CalculatedInitialValue(IIndicator value, double initialValue) : base(value)
		{
			m_initialValue = initialValue;
			UpdateCalculatedValue(initialValue);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected CalculatedInitialValue(int scaleIndex, int indicatorIndex, double initialValue)
			: base(scaleIndex, indicatorIndex)
		{
			m_initialValue = initialValue;
			UpdateCalculatedValue(initialValue);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected CalculatedInitialValue(int innerGaugeIndex, double initialValue) : base(innerGaugeIndex)
		{
			m_initialValue = initialValue;
			UpdateCalculatedValue(initialValue);
		}

		public double InitialValue
		{
			get { return m_initialValue; }
		}
	}
}
