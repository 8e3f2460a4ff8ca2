/*
 * Keeps a running mean of the source indicator's values, updated on every source change, with a
 * sample count that starts at InitialSampleSize and grows by one per update.
 */
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.CalculatedValues
{
	public class CalculatedValueAverage : CalculatedInitialValue
	{
		private int m_currentSampleSize;
		private int m_initialSampleSize;

		public CalculatedValueAverage(IIndicator indicator, double initialValue, int initialSampleSize) : base(indicator,
		                                                                                                       initialValue)
		{
			SetInitialSampleSize(initialSampleSize);
		}

		/// <summary>
		/// Starts from the indicator's present value with a sample size of one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueAverage(IIndicator indicator) : this(indicator, indicator.NumericalValue, 1)

		{
		}

		private void SetInitialSampleSize(int value)
		{
			// A sample size below one is rejected; a valid size sets both the initial and the
			// current count.
			if (value < 1)
				throw new ArgumentException("The initial sample size whould be greater than or equal to one.",
				                            "initialSampleSize");
			m_initialSampleSize = m_currentSampleSize = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueAverage(int scaleIndex, int indicatorIndex, double initialValue, int initialSampleSize)
			: base(scaleIndex, indicatorIndex, initialValue)
		{
			SetInitialSampleSize(initialSampleSize);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalculatedValueAverage(int innerGaugeIndex, double initialValue, int initialSampleSize)
			: base(innerGaugeIndex, initialValue)
		{
			SetInitialSampleSize(initialSampleSize);
		}


		[Browsable(false)]
		public int CurrentSampleSize
		{
			get { return m_currentSampleSize; }
		}

		public int InitialSampleSize
		{
			get { return m_initialSampleSize; }
		}


		protected override void NotifyValueChanged()
		{
			// Treats CurrentValue as the mean of CurrentSampleSize samples and folds in the new
			// one: current 10, count 1 and source 20 give (10 × 1 + 20) / 2 = 15 with the count
			// becoming 2, and a following 30 gives (15 × 2 + 30) / 3 = 20.
			UpdateCalculatedValue((CurrentValue*CurrentSampleSize + SourceValue.NumericalValue)/(m_currentSampleSize + 1));
			m_currentSampleSize++;
		}
	}
}
