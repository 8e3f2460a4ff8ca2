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
	
	public AutoScaleCalculator(Scale scale) : this(scale, null)
	{
	}

	public AutoScaleCalculator(Scale scale, Interval interval)
	{
		m_Scale = scale;
		m_DefaultStepValue = interval;
	}

	private double CalculateMin(double value)
	{
		if (!m_Scale.IsAutoMin())
			return m_Scale.Min;

		// With no stored interval the lower limit starts at 0; only a negative value below the
		// current limit moves it, to the value minus its magnitude times the expansion, rounded
		// outward.
		double currentMin = (m_DefaultStepValue==null) ? 0 : m_DefaultStepValue.MinValue;

		if (value < 0)
		{
			double min;

			if (m_DefaultStepValue==null || value < currentMin)
			{
				min = value - Math.Abs(value) * GlobalSettings.Instance.AutoScaleExpansion;
				min = RoundToNice(min, value);
				
				return min;
			}
		}

		return currentMin;
	}

	private static double RoundToNice(double value, double bound)
	{
		return NiceNumbers.RoundToNiceBounded(value, bound, RoundingMode.MaxValue);
	}

	private double ExpansionFactor
	{
		get
		{
			return GlobalSettings.Instance.AutoScaleExpansion;
		}
	}

	private double CalculateMax(double value)
	{
		if (!m_Scale.IsAutoMax())
			return m_Scale.Max;

		double currentMax = (m_DefaultStepValue==null) ? 100 : m_DefaultStepValue.MaxValue;

		double max;

		if (value > 0)
		{
			if (m_DefaultStepValue==null || value > currentMax)
			{
				max = value + Math.Abs(value) * GlobalSettings.Instance.AutoScaleExpansion;
				max = RoundToNice(max, value);
				
				return max;
			}

			return currentMax;
		}

		// With no stored interval, zero or negative values give an upper limit of 0: a first value
		// of −5 yields a lower limit below −5 and an upper limit of 0.
		if (value <= 0 && m_DefaultStepValue == null)
		{
			return 0;
		}

		return currentMax;
	}

	private Interval CalculateInterval(double value)
	{
		double min = CalculateMin(value);
		double max = CalculateMax(value);

		if (min == max)
			return new Interval(0, 100);
		else
			return new Interval(min, max);
	}

	public AutoScaleResult UpdateInterval(double value)
	{			
		Interval interval = CalculateInterval(value);
					
		if (m_DefaultStepValue == null && GetDefaultInterval() == interval)
			return AutoScaleResult.Unchanged;

		if (m_DefaultStepValue != null && m_DefaultStepValue == interval)
			return AutoScaleResult.Unchanged;

		m_DefaultStepValue = interval;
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

	public void SerializeInterval(string name, bool saving, IPersistBase pers)
	{
		IntervalUtil.SerializeInterval(name, saving, ref m_DefaultStepValue, pers);
	}
}
