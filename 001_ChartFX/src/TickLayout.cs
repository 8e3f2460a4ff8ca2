using ChartFX.WinForms.Gauge;

/// <summary>
/// One tick of a scale: the tickmark drawn, the value it marks, the scale coordinate of that value
/// and the share of its label's width by which the label is shifted.
/// </summary>
internal sealed class TickLayout
{
	private readonly Tickmark tickmark;
	private readonly double value;
	private readonly float distance;
	private float offset;

	public TickLayout(Tickmark tickmark, double value)
		: this(tickmark, value, tickmark.RelatedBaseSection.RelatedScale.GetCoordinate(value))
	{
	}

	public TickLayout(Tickmark tickmark, double value, float distance)
	{
		this.tickmark = tickmark;
		this.value = value;
		this.distance = distance;
	}

	public Tickmark Tickmark
	{
		get { return tickmark; }
	}

	public double Value
	{
		get { return value; }
	}

	public float Distance
	{
		get { return distance; }
	}

	public float Offset
	{
		get { return offset; }
		set { offset = value; }
	}
}
