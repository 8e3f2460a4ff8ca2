/*
 * A typed list of HitTestEntry2 records, kept in the order they were added, which GetHitTargets
 * turns into a HitTestTargetStack.
 */
using System;
using System.Collections;

internal class HitTestEntryCollection : CollectionBase
{
	public int AddEntry(HitTestEntry2 nodeAndBoundable)
	{
		return List.Add(nodeAndBoundable);
	}

	public int AddTarget(ChartFX.WinForms.Gauge.HitDetection.IHitTestTargetBoundable boundable, int node)
	{
		return AddEntry(new HitTestEntry2(boundable, node));
	}

	public HitTestEntry2 this[int index]
	{
		get {return (HitTestEntry2) List[index];}
	}

	public HitTestEntry2 Last
	{
		get
		{
			// Returns null rather than throwing when the list is empty.
			if(Count == 0)
				return null;
			return this[Count - 1];
		}
	}

	public ChartFX.WinForms.Gauge.HitDetection.HitTestTargetStack GetHitTargets(ChartFX.WinForms.Gauge.HitDetection.IHitTestTarget overRideTarget)
	{
		ChartFX.WinForms.Gauge.HitDetection.HitTestTargetStack hitTestTargetStack = new ChartFX.WinForms.Gauge.HitDetection.HitTestTargetStack();
		// The override target is pushed first. Each entry's target is then pushed unless it is
		// already present, so a target hit by several nodes appears once, at the place of its
		// first entry.
		if(overRideTarget != null)
			hitTestTargetStack.Push(overRideTarget);
		
		foreach(HitTestEntry2 nodeStack in List)
		{
			if(hitTestTargetStack.Contains(nodeStack.Target.Target))
			{
				continue;
			}
			hitTestTargetStack.Push(nodeStack.Target.Target);
		}
		return hitTestTargetStack;
	}

}
