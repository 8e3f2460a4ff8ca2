using System.Collections;

/// <summary>
/// The ticks of a scale and the corrections the post-update passes make to their labels: one
/// scale factor for all label sizes and a shift per label. HasChanged tells whether a pass changed
/// anything since the last AcceptChanges.
/// </summary>
internal sealed class ScaleLayout : IEnumerable
{
	private readonly TickLayout[] ticks;
	private float scaleFactor = 1f;
	private bool changed;

	public ScaleLayout(TickLayout[] ticks)
	{
		this.ticks = ticks;
	}

	public IEnumerator GetEnumerator()
	{
		return ticks.GetEnumerator();
	}

	public float GetScaleFactor()
	{
		return scaleFactor;
	}

	/// <summary>
	/// The labels are measured at the current factor, so a ratio below 1 shrinks them further; a
	/// ratio of 1 or more, or of zero or less, changes nothing.
	/// </summary>
	public void SetScaleFactor(float ratio)
	{
		if (ratio > 0f && ratio < 1f)
		{
			scaleFactor *= ratio;
			changed = true;
		}
	}

	public bool HasOffset(double value)
	{
		TickLayout tick = Find(value);
		return tick != null && tick.Offset != 0f;
	}

	public void SetOffset(double value, float offset)
	{
		TickLayout tick = Find(value);
		if (tick != null && tick.Offset != offset)
		{
			tick.Offset = offset;
			changed = true;
		}
	}

	public bool HasChanged()
	{
		return changed;
	}

	public void AcceptChanges()
	{
		changed = false;
	}

	private TickLayout Find(double value)
	{
		foreach (TickLayout tick in ticks)
		{
			if (tick.Value == value)
				return tick;
		}
		return null;
	}
}
