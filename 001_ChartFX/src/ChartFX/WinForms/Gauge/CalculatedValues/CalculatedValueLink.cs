/*
 * Mirrors the source indicator: each source change copies its NumericalValue into CurrentValue
 * unchanged, with no accumulated state, so the derived value always equals the last value seen
 * from the source.
 */
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.CalculatedValues
{
	public class CalculatedValueLink : CalculatedValue
	{
		#region Constructors and destructors

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueLink(int scaleIndex, int indicatorIndex) : base(scaleIndex, indicatorIndex)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueLink(int innerGaugeIndex) : base(innerGaugeIndex)
		{
		}

		public CalculatedValueLink(IIndicator indicator) : base(indicator)
		{
		}

		#endregion

		protected override void NotifyValueChanged()
		{
			UpdateCalculatedValue(SourceValue.NumericalValue);
		}
	}
}
