using System.Drawing;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// A single color handed to a leaf where an element's colors are expected
/// </summary>
internal sealed class ColorItem : IColorable
{
	private Color color;
	private bool visible = true;

	public ColorItem(Color color)
	{
		this.color = color;
	}

	public Color AppliedColor {get {return color;}}

	public Color Color
	{
		get {return color;}
		set {color = value;}
	}

	public byte AlphaTransparency {get {return color.A;}}

	public bool Visible
	{
		get {return visible;}
		set {visible = value;}
	}
}
