using System.Drawing;

/// <summary>
/// The colours of a palette, in the order of its colour file (see ColorPaletteReader).
/// </summary>
internal sealed class PaletteColorTable
{
	private readonly Color[] m_colors;

	public PaletteColorTable(Color[] colors)
	{
		m_colors = colors;
	}

	public Color this[int index]
	{
		get { return m_colors[index]; }
	}
}
