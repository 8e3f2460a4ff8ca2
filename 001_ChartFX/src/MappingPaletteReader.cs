using System;

/// <summary>
/// Reads the mapping of a palette ("&lt;Name&gt;_Mapping.gpal"): which colour of the colour table
/// each part of a gauge takes. Plain text, one part a line, "target = colour index", the target
/// being one of the names EnumStrings.ParsePaletteMappingTarget knows (default, outsideborder,
/// insideborder, indicator, majortickmark, mediumtickmark, minortickmark, scale, scaleborder,
/// stripborder, label, capcolor, numericalcharacter, cover, section1..3, alternatesection1..3,
/// notdefined); a part the file leaves out takes the colour of "default". Blank lines and lines
/// starting with ';' are left out. Example:
///   default = 0
///   outsideborder = 1
/// </summary>
internal sealed class MappingPaletteReader : ResourceReader
{
	public override object Read(StreamSource source)
	{
		PaletteMappingTable mapping = new PaletteMappingTable();
		foreach (string line in source.ReadDataLines())
		{
			string[] parts = line.Split('=');
			if (parts.Length != 2)
				throw new FormatException(string.Format("The palette mapping line \"{0}\" is not \"target = colour index\".", line));
			mapping.SetColorIndex(EnumStrings.ParsePaletteMappingTarget(parts[0]), int.Parse(parts[1].Trim(), System.Globalization.CultureInfo.InvariantCulture));
		}
		return mapping;
	}
}
