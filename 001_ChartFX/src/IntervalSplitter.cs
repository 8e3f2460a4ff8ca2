using System;
using System.Collections;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// Cuts an interval into the consecutive parts covered by the given ranges. Where ranges overlap,
/// the one that comes last in the array owns the part; a part no range covers keeps the owner of
/// the whole interval. Adjacent parts with the same owner are joined.
/// </summary>
internal sealed class IntervalSplitter
{
	private readonly RangeInterval whole;
	private readonly IRange[] ranges;

	public IntervalSplitter(RangeInterval whole, IRange[] ranges)
	{
		this.whole = whole;
		this.ranges = ranges;
	}

	public IntervalCollection Build()
	{
		ArrayList bounds = new ArrayList();
		bounds.Add(whole.MinValue);
		bounds.Add(whole.MaxValue);
		foreach (IRange range in ranges)
		{
			AddBound(bounds, range.MinValue);
			AddBound(bounds, range.MaxValue);
		}
		bounds.Sort();

		IntervalCollection result = new IntervalCollection();
		double start = whole.MinValue;
		IRange owner = null;
		for (int i = 1; i < bounds.Count; i++)
		{
			double left = (double)bounds[i - 1];
			double right = (double)bounds[i];
			if (right <= left)
				continue;
			IRange partOwner = GetOwner((left + right) / 2);
			if (owner != null && partOwner != owner)
			{
				result.Add(new RangeInterval(start, left, owner));
				start = left;
			}
			owner = partOwner;
		}
		result.Add(new RangeInterval(start, whole.MaxValue, owner ?? whole.Range));
		return result;
	}

	private void AddBound(ArrayList bounds, double value)
	{
		if (value > whole.MinValue && value < whole.MaxValue && !bounds.Contains(value))
			bounds.Add(value);
	}

	private IRange GetOwner(double value)
	{
		for (int i = ranges.Length - 1; i >= 0; i--)
		{
			if (ranges[i].MinValue <= value && value <= ranges[i].MaxValue)
				return ranges[i];
		}
		return whole.Range;
	}
}
