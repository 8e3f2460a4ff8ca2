/*
 * Add appends without sorting, so callers must add intervals already in order; the indexer and
 * enumerator return them in insertion order.
 */
using System.Collections;

/// <summary>
/// RangeIntervals in ascending order of their minimum.
/// </summary>
internal sealed class IntervalCollection : IEnumerable
{
	private readonly ArrayList items = new ArrayList();

	public void Add(RangeInterval interval)
	{
		items.Add(interval);
	}

	public int Count
	{
		get { return items.Count; }
	}

	public RangeInterval this[int index]
	{
		get { return (RangeInterval)items[index]; }
	}

	public IEnumerator GetEnumerator()
	{
		return items.GetEnumerator();
	}
}
