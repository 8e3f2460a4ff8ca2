/*
 * Tracks the highest value seen: on each source change, CurrentValue becomes the larger of itself
 * and the source's NumericalValue, so it never decreases. For example, a current value of 5
 * followed by readings 3 and 8 stays at 5, then becomes 8.
 */
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.CalculatedValues
{
	public class CalculatedValueMax : CalculatedInitialValue
	{
		#region Constructors and destructors

		public CalculatedValueMax(IIndicator indicator, double initialValue) : base(indicator, initialValue)
		{
		}

		public CalculatedValueMax(IIndicator indicator) : base(indicator)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueMax(int scaleIndex, int indicatorIndex, double initialValue)
			: base(scaleIndex, indicatorIndex, initialValue)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueMax(int innerGaugeIndex, double initialValue) : base(innerGaugeIndex, initialValue)
		{
		}

		#endregion

		protected override void NotifyValueChanged()
		{
			UpdateCalculatedValue(Math.Max(SourceValue.NumericalValue, CurrentValue));
		}
	}
}
