using System;
using System.Collections;

/// <summary>
/// Reads the segments or dots lit for each character of a digital font
/// ("SevenSegments.digitalmapping", "FourteenSegments.digitalmapping", "Led.digitalmapping").
/// Plain text, one character a line: the character, one space, then one '1' (lit) or '0' (off)
/// for each segment, in the order of the masked shapes of the character image (segment fonts),
/// or for each dot of the 5 x 7 matrix, row by row from the top, left to right (Led). Every line
/// has the same number of digits. Blank lines and lines starting with ';' are left out.
/// </summary>
internal sealed class DigitalMappingLoader : ResourceReader
{
	public override object Read(StreamSource source)
	{
		Hashtable map = new Hashtable();
		int length = -1;
		foreach (string line in source.ReadDataLines())
		{
			string bits = line.Substring(2).Trim();
			if (length >= 0 && bits.Length != length)
				throw new FormatException(string.Format("The definition of \"{0}\" should have {1} digits.", line[0], length));
			length = bits.Length;

			bool[] definition = new bool[length];
			for (int i = 0; i < length; i++)
				definition[i] = bits[i] == '1';
			map[line[0]] = definition;
		}
		return new ChartFX.WinForms.Gauge.Customization.DigitalMapping(map, length);
	}
}
