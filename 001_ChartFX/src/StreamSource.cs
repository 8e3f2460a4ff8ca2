using System.IO;

/// <summary>
/// An open stream holding one resource, and the kind of data it holds; the readers read it from
/// its current position and leave closing it to whoever opened it.
/// </summary>
internal sealed class StreamSource
{
	private readonly Stream m_stream;
	private readonly ResourceKind m_kind;

	public StreamSource(Stream stream, ResourceKind kind)
	{
		m_stream = stream;
		m_kind = kind;
	}

	public Stream Stream
	{
		get { return m_stream; }
	}

	public ResourceKind Kind
	{
		get { return m_kind; }
	}

	/// <summary>
	/// Returns the lines of the stream that hold data, leaving out the blank ones and the comments
	/// (lines starting with ';').
	/// </summary>
	public string[] ReadDataLines()
	{
		System.Collections.ArrayList lines = new System.Collections.ArrayList();
		StreamReader reader = new StreamReader(m_stream);
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			if (line.Trim().Length != 0 && !line.TrimStart().StartsWith(";"))
				lines.Add(line);
		}
		return (string[])lines.ToArray(typeof(string));
	}
}
