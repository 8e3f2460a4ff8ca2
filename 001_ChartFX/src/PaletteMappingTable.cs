using System.Collections;

/// <summary>
/// Which colour of the palette's colour table each target (a PaletteKind) takes, as read from
/// its mapping file (see MappingPaletteReader).
/// </summary>
internal sealed class PaletteMappingTable
{
	private readonly Hashtable m_indexes = new Hashtable();

	public void SetColorIndex(PaletteKind target, int index)
	{
		m_indexes[target] = index;
	}

	/// <summary>
	/// Gives the colour index of the target, or -1 when the mapping does not name it.
	/// </summary>
	public int GetColorIndex(PaletteKind target)
	{
		object index = m_indexes[target];
		return index == null ? -1 : (int)index;
	}
}
