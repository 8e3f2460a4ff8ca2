/// <summary>
/// Names one resource of the library (for example "RainyDay.gpal") and the kind of data it holds.
/// </summary>
internal sealed class ResourceRequest
{
	private readonly string m_name;
	private readonly ResourceKind m_kind;

	public ResourceRequest(string name, ResourceKind kind)
	{
		m_name = name;
		m_kind = kind;
	}

	public string Name
	{
		get { return m_name; }
	}

	public ResourceKind Kind
	{
		get { return m_kind; }
	}
}
