using System;
using System.Collections;
using ChartFX.WinForms.Gauge;

/// <summary>
/// Collects the ticks of a scale and of its sections. Where a section shows its own tickmarks, the
/// scale's ticks inside it give way; where two ticks fall on the same place, the more important
/// kind (major, then medium, then minor) stays.
/// </summary>
internal sealed class LayoutBuilder : ILayoutSink
{
	private readonly Scale scale;
	private readonly ArrayList ticks = new ArrayList();

	public LayoutBuilder(Scale scale)
	{
		this.scale = scale;
	}

	public void AddTick(TickLayout layout)
	{
		ticks.Add(layout);
	}

	public void AddStepTick(TickLayout layout)
	{
		ticks.Add(layout);
	}

	/// <summary>
	/// The tick of the tickmark's step grid, counted from where the scale starts, that lies at the
	/// value or just before it in the direction of the scale.
	/// </summary>
	public TickLayout GetPreviousTick(double value, Tickmark tickmark)
	{
		double step = tickmark.AppliedStep;
		double tick;
		if (scale.IsFromMinToMax)
			tick = scale.MinValue + Math.Floor((value - scale.MinValue) / step) * step;
		else
			tick = scale.MaxValue - Math.Floor((scale.MaxValue - value) / step) * step;
		return new TickLayout(tickmark, tick);
	}

	public TickLayout[] Build(Section[] sections)
	{
		Hashtable kept = new Hashtable();
		ArrayList keys = new ArrayList();
		foreach (TickLayout tick in ticks)
		{
			if (tick.Tickmark.RelatedBaseSection == scale && IsInsideSection(tick.Value, sections))
				continue;
			float key = scale.GetTickmarkHashKey(tick.Distance);
			TickLayout other = (TickLayout)kept[key];
			if (other == null)
			{
				keys.Add(key);
				kept[key] = tick;
			}
			else if ((int)tick.Tickmark.Type < (int)other.Tickmark.Type)
			{
				kept[key] = tick;
			}
		}
		TickLayout[] result = new TickLayout[keys.Count];
		for (int i = 0; i < keys.Count; i++)
			result[i] = (TickLayout)kept[keys[i]];
		return result;
	}

	private static bool IsInsideSection(double value, Section[] sections)
	{
		foreach (Section section in sections)
		{
			if (section.MinValue < value && value < section.MaxValue)
				return true;
		}
		return false;
	}
}
