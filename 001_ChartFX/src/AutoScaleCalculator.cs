/*
 * Widens a scale's range to rounded limits as values arrive. UpdateInterval sends each value to
 * CalculateMin and CalculateMax. These return the scale's fixed limits when auto mode is off, and
 * otherwise move a limit only outward, padding the value by the global expansion factor and
 * rounding it with NiceNumbers. Equal limits fall back to 0–100. The stored interval, null until
 * first set, is replaced only when the result differs, and Reset clears it.
 */
using System;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge;

internal sealed class AutoScaleCalculator
{
	private readonly Scale m_Scale;

	private Interval m_DefaultStepValue;
	
	public AutoScaleCalculator(Scale A_0) : this(A_0, null)
	{
	}

	public AutoScaleCalculator(Scale A_0, Interval A_1)
	{
		m_Scale = A_0;
		m_DefaultStepValue = A_1;
	}

	private double CalculateMin(double A_0)
	{
		if (!m_Scale.IsAutoMin())
			return m_Scale.Min;

		// With no stored interval the lower limit starts at 0; only a negative value below the
		// current limit moves it, to the value minus its magnitude times the expansion, rounded
		// outward.
		double local3 = (m_DefaultStepValue==null) ? 0 : m_DefaultStepValue.MinValue;

		if (A_0 < 0)
		{
			double local8;

			if (m_DefaultStepValue==null || A_0 < local3)
			{
				local8 = A_0 - Math.Abs(A_0) * GlobalSettings.Instance.AutoScaleExpansion;
				local8 = RoundToNice(local8, A_0);
				
				return local8;
			}
		}

		return local3;
	}

	private static double RoundToNice(double A_0, double A_1)
	{
		return NiceNumbers.RoundToNiceBounded(A_0, A_1, RoundingMode.MaxValue);
	}

	private double ExpansionFactor
	{
		get
		{
			return GlobalSettings.Instance.AutoScaleExpansion;
		}
	}

	private double CalculateMax(double A_0)
	{
		if (!m_Scale.IsAutoMax())
			return m_Scale.Max;

		double local3 = (m_DefaultStepValue==null) ? 100 : m_DefaultStepValue.MaxValue;

		double local6;

		if (A_0 > 0)
		{
			if (m_DefaultStepValue==null || A_0 > local3)
			{
				local6 = A_0 + Math.Abs(A_0) * GlobalSettings.Instance.AutoScaleExpansion;
				local6 = RoundToNice(local6, A_0);
				
				return local6;
			}

			return local3;
		}

		// With no stored interval, zero or negative values give an upper limit of 0: a first value
		// of −5 yields a lower limit below −5 and an upper limit of 0.
		if (A_0 <= 0 && m_DefaultStepValue == null)
		{
			return 0;
		}

		return local3;
	}

	private Interval CalculateInterval(double A_0)
	{
		double local2 = CalculateMin(A_0);
		double local6 = CalculateMax(A_0);

		if (local2 == local6)
			return new Interval(0, 100);
		else
			return new Interval(local2, local6);
	}

	public AutoScaleResult UpdateInterval(double A_0)
	{			
		Interval local1 = CalculateInterval(A_0);
					
		if (m_DefaultStepValue == null && GetDefaultInterval() == local1)
			return AutoScaleResult.Unchanged;

		if (m_DefaultStepValue != null && m_DefaultStepValue == local1)
			return AutoScaleResult.Unchanged;

		m_DefaultStepValue = local1;
		return AutoScaleResult.Changed;
	}

	private Interval GetDefaultInterval()
	{
		return new Interval(0, 100);
	}

	public void Reset()
	{
		m_DefaultStepValue = null;

		if (m_Scale.RelatedGauge != null)
			m_Scale.RelatedGauge.RequestRedraw();
	}

	public bool HasInterval
	{
		get
		{
			return m_DefaultStepValue != null;
		}
	}

	public Interval GetCurrentInterval
	{
		get
		{
			if (m_DefaultStepValue == null)
				return GetDefaultInterval();

			return m_DefaultStepValue;
		}
	}

	public void SerializeInterval(string A_0, bool A_1, IPersistBase A_2)
	{
		IntervalUtil.SerializeInterval(A_0, A_1, ref m_DefaultStepValue, A_2);
	}
}
