using System.IO;

/// <summary>
/// Reads the vectorial images of the library: SVG text, stored as "&lt;name&gt;.svg" (see
/// VectorialImage.LoadFromStream for the elements read).
/// </summary>
internal sealed class ImageLoader : ResourceReader
{
	protected override string GetFileName(string name)
	{
		return name + ".svg";
	}

	public override object Read(StreamSource source)
	{
		VectorialImage image = new VectorialImage();
		image.LoadFromStream(new StreamReader(source.Stream));
		return image;
	}
}
