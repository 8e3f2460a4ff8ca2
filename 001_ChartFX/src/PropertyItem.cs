/// <summary>
/// What a tick's node shows: its label text (null when the label is hidden), the scale coordinate
/// and the value of the tick.
/// </summary>
internal sealed class PropertyItem
{
	private readonly ElementNode node;
	private readonly string label;
	private readonly float distance;
	private readonly double value;

	public PropertyItem(ElementNode node, string label, float distance, double value)
	{
		this.node = node;
		this.label = label;
		this.distance = distance;
		this.value = value;
	}

	public ElementNode Node
	{
		get { return node; }
	}

	public string Label
	{
		get { return label; }
	}

	public float Distance
	{
		get { return distance; }
	}

	public double Value
	{
		get { return value; }
	}
}
