/// <summary>
/// What a label is drawn for: the node that receives it, its text, the image it labels and the value it shows
/// </summary>
internal class LabelContext
{
	private readonly ElementNode root;
	private readonly string text;
	private readonly DrawingContext image;
	private readonly double value;

	public LabelContext(ElementNode root, string text, DrawingContext image, double value)
	{
		this.root = root;
		this.text = text;
		this.image = image;
		this.value = value;
	}

	public ElementNode Root {get {return root;}}

	public string Text {get {return text;}}

	public DrawingContext Image {get {return image;}}

	public double Value {get {return value;}}
}
