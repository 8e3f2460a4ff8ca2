using System.Drawing;

/// <summary>
/// A loaded palette: its colour table and its mapping, giving the colour of each part of a
/// gauge.
/// </summary>
internal sealed class PaletteSet
{
	private static readonly PaletteKind[] Sections = { PaletteKind.Section1, PaletteKind.Section2, PaletteKind.Section3 };
	private static readonly PaletteKind[] Strips = { PaletteKind.AlternateSection1, PaletteKind.AlternateSection2, PaletteKind.AlternateSection3 };

	private readonly PaletteColorTable m_colors;
	private readonly PaletteMappingTable m_mapping;

	public PaletteSet(PaletteColorTable colors, PaletteMappingTable mapping)
	{
		m_colors = colors;
		m_mapping = mapping;
	}

	/// <summary>
	/// Gives the colour the palette maps to the target, or the colour of Default when the
	/// mapping does not name the target.
	/// </summary>
	public Color GetColor(PaletteKind target)
	{
		int index = m_mapping.GetColorIndex(target);
		if (index < 0)
			index = m_mapping.GetColorIndex(PaletteKind.Default);
		return m_colors[index];
	}

	/// <summary>
	/// Gives the palette target of the section at the index: sections take Section1, 2 and 3 in
	/// turn.
	/// </summary>
	public static PaletteKind GetWrapper(int sectionIndex)
	{
		return Sections[GetTurn(sectionIndex)];
	}

	/// <summary>
	/// Gives the palette target of the strip at the index: strips take AlternateSection1, 2 and 3
	/// in turn.
	/// </summary>
	public static PaletteKind GetPaletteGaugeElementColor(int stripIndex)
	{
		return Strips[GetTurn(stripIndex)];
	}

	/// <summary>
	/// 0, 1 or 2 for the index taken modulo 3; a detached element (index -1) counts as the first.
	/// </summary>
	private static int GetTurn(int index)
	{
		return index < 0 ? 0 : index % 3;
	}
}
