using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// A part of a scale together with the range (the scale itself, a section or a strip) that owns it.
/// </summary>
internal class RangeInterval : Interval
{
	private readonly IRange range;

	public RangeInterval(Scale scale)
		: this(scale.MinValue, scale.MaxValue, scale)
	{
	}

	public RangeInterval(double min, double max, IRange range)
		: base(min, max)
	{
		this.range = range;
	}

	public IRange Range
	{
		get { return range; }
	}
}
