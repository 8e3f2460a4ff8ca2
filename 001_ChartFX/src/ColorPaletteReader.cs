using System.Drawing;

/// <summary>
/// Reads the colour table of a palette ("&lt;Name&gt;.gpal"). Plain text, one colour a line, as
/// "#RRGGBB", "#AARRGGBB" or a colour name ("Red"); the first line is colour 0, the next colour 1,
/// and so on, which is how the mapping file (see MappingPaletteReader) refers to them. Blank lines
/// and lines starting with ';' are left out. Example:
///   ; RainyDay
///   #5A6E82
///   #C8D2DC
/// </summary>
internal sealed class ColorPaletteReader : ResourceReader
{
	public override object Read(StreamSource source)
	{
		string[] lines = source.ReadDataLines();
		Color[] colors = new Color[lines.Length];
		for (int i = 0; i < lines.Length; i++)
			colors[i] = ColorTranslator.FromHtml(lines[i].Trim());
		return new PaletteColorTable(colors);
	}
}
