using System;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// Ordering, overlap, containment and persistence of intervals, with the closedness of each bound.
/// </summary>
internal static class IntervalUtil
{
	/// <summary>
	/// Orders by minimum; at the same minimum a closed bound comes before an open one.
	/// </summary>
	public static int CompareMin(Interval interval, IInterval other)
	{
		int result = interval.MinValue.CompareTo(other.MinValue);
		if (result != 0 || interval.IsMinValueClose == other.IsMinValueClose)
			return result;
		return interval.IsMinValueClose ? -1 : 1;
	}

	/// <summary>
	/// True when the two intervals share at least one value; touching bounds share it only when
	/// both are closed.
	/// </summary>
	public static bool Overlaps(Interval interval, IInterval other)
	{
		if (interval.MinValue > other.MaxValue || other.MinValue > interval.MaxValue)
			return false;
		if (interval.MinValue == other.MaxValue && !(interval.IsMinValueClose && other.IsMaxValueClose))
			return false;
		if (other.MinValue == interval.MaxValue && !(other.IsMinValueClose && interval.IsMaxValueClose))
			return false;
		return true;
	}

	public static bool ContainsValue(Interval interval, double value)
	{
		bool aboveMin = value > interval.MinValue || (value == interval.MinValue && interval.IsMinValueClose);
		bool belowMax = value < interval.MaxValue || (value == interval.MaxValue && interval.IsMaxValueClose);
		return aboveMin && belowMax;
	}

	/// <summary>
	/// Reads or writes the interval as its invariant text ("min, max"); a null interval is written as
	/// nothing and read back as null.
	/// </summary>
	public static void SerializeInterval(string name, bool saving, ref Interval interval, IPersistBase pers)
	{
		IntervalConverter converter = new IntervalConverter();
		string text = (saving && interval != null) ? converter.ConvertToInvariantString(interval) : null;
		pers.Serialize(name, ref text);
		if (!saving)
			interval = GaugeUtilities.IsNullOrEmpty(text) ? null : (Interval)converter.ConvertFromInvariantString(text);
	}
}
