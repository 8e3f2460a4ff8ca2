/*
 * Tracks the lowest value seen: on each source change, CurrentValue becomes the smaller of itself
 * and the source's NumericalValue, so it never increases. For example, a current value of 5
 * followed by readings 7 and 2 stays at 5, then becomes 2.
 */
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.CalculatedValues
{
	public class CalculatedValueMin : CalculatedInitialValue
	{
		#region Constructors and destructors

		public CalculatedValueMin(IIndicator indicator, double initialValue) : base(indicator, initialValue)
		{
		}

		public CalculatedValueMin(IIndicator indicator) : base(indicator)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueMin(int scaleIndex, int indicatorIndex, double initialValue)
			: base(scaleIndex, indicatorIndex, initialValue)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueMin(int innerGaugeIndex, double initialValue) : base(innerGaugeIndex, initialValue)
		{
		}

		#endregion

		protected override void NotifyValueChanged()
		{
			UpdateCalculatedValue(Math.Min(SourceValue.NumericalValue, CurrentValue));
		}
	}
}
