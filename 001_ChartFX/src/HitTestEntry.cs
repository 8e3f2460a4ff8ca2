/// <summary>
/// Two hit records whose bounds overlap (two major tickmark labels drawn over each other).
/// </summary>
internal sealed class HitTestEntry
{
	private readonly HitRecord first;
	private readonly HitRecord second;

	public HitTestEntry(HitRecord first, HitRecord second)
	{
		this.first = first;
		this.second = second;
	}

	public HitRecord First
	{
		get { return this.first; }
	}

	public HitRecord Second
	{
		get { return this.second; }
	}
}
