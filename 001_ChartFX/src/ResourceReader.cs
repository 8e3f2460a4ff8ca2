using System;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Base of the readers of the library's resources. Load opens the resource the request names
/// and hands it to Read, which each reader implements for its kind of data. A resource is looked
/// for in the resource folder first when GlobalSettings.SearchResourceInFileSystemFirst is set,
/// then among the library's embedded resources, named "&lt;namespace of CharacterSets&gt;.Res.&lt;file&gt;"
/// (AngleMath.GetResourceStream). A built-in style with no data of its own shares the plain data
/// of its group (SharedData).
/// </summary>
internal abstract class ResourceReader
{
	/// <summary>
	/// File name pattern of the built-in styles of a group, and the file holding the data they
	/// share; "$1" keeps the part of a composite image (-1 left, -2 centre, -3 right).
	/// </summary>
	private static readonly string[,] SharedData = {
		{ @"^CircularBorder\d\d\.svg$", "CircularBorder01.svg" },
		{ @"^SemiCircularBorder\d\d\.svg$", "SemiCircularBorder07.svg" },
		{ @"^RectangularBorder\d\d\.svg$", "RectangularBorder01.svg" },
		{ @"^(?:LinearBorder\d\d[HV]?|Thermometer\d\d)(-\d)\.svg$", "LinearBorder12H$1.svg" },
		{ @"^ThickNeedle\d\d\.svg$", "ThickNeedle03.svg" },
		{ @"^Needle\d\d\.svg$", "Needle04.svg" },
		{ @"^Marker\d\d\.svg$", "Marker08.svg" },
		{ @"^Filler\d\d(-\d)\.svg$", "Filler03$1.svg" },
		{ @"^Repeater\d\d\.svg$", "Filler03-2.svg" },
		{ @"^(?:Rotating)?Cap\d\d\.svg$", "Cap01.svg" },
		{ @"^Tickmark\d\d-\d\.svg$", "Tickmark01-1.svg" },
		{ @"^SevenSegments\d\d\.svg$", "SevenSegments01.svg" },
		{ @"^FourteenSegments\d\d\.svg$", "FourteenSegments02.svg" },
		{ @"^Led\d\d\.svg$", "Led01.svg" },
		{ @"^DecimalDot\w+\.svg$", "DecimalDotCircleItalic.svg" },
		{ @"^ThousandMarker\w+\.svg$", "ThousandMarkerNormal.svg" },
		{ @"^.+_Mapping\.gpal$", "Default_Mapping.gpal" },
		{ @"^.+\.gpal$", "Default.gpal" },
	};

	/// <summary>
	/// Reads the object held by an open stream.
	/// </summary>
	public abstract object Read(StreamSource source);

	/// <summary>
	/// Gives the file name under which the resource is stored.
	/// </summary>
	protected virtual string GetFileName(string name)
	{
		return name;
	}

	public object Load(ResourceRequest request)
	{
		return this.Load(request, false);
	}

	/// <summary>
	/// Loads the resource named by the request; a missing resource gives null when
	/// returnNullIfMissing is set, and an exception otherwise.
	/// </summary>
	public object Load(ResourceRequest request, bool returnNullIfMissing)
	{
		string fileName = this.GetFileName(request.Name);
		Stream stream = OpenResource(fileName);
		for (int i = 0; stream == null && i < SharedData.GetLength(0); i++)
		{
			if (Regex.IsMatch(fileName, SharedData[i, 0]))
				stream = OpenResource(Regex.Replace(fileName, SharedData[i, 0], SharedData[i, 1]));
		}

		if (stream == null)
		{
			if (returnNullIfMissing)
				return null;
			throw new InvalidOperationException(string.Format("The resource \"{0}\" was not found.", fileName));
		}

		using (stream)
		{
			return this.Read(new StreamSource(stream, request.Kind));
		}
	}

	private static Stream OpenResource(string fileName)
	{
		if (GlobalSettings.Instance.SearchResourceInFileSystemFirst)
		{
			string path = System.IO.Path.Combine(ApplicationPaths.Instance.ResourceDirectory.FullName, fileName);
			if (File.Exists(path))
				return File.OpenRead(path);
		}
		return AngleMath.GetResourceStream(fileName);
	}
}
