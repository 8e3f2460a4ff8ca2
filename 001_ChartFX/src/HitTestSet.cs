/*
 * Finds overlapping tick-mark labels among hit records and classifies them by the tick kinds
 * involved. The first call to GetOverlapFlags or GetOverlapPairs sorts the collection by label
 * value and tests every pair of visible records for intersection. It ORs in a flag for each kind
 * pairing found and keeps the major–major pairs, caching the result for later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;

internal sealed class HitTestSet
{
	private readonly HitTestCollection m_Hits;
	private bool m_Computed;
	private ArrayList m_OverlapParts;
	private HitTestFlags m_OverlapTypeComputed;
	
	public HitTestSet(HitTestCollection hits)
	{
		m_Hits = hits;
		InitializeContainers();
	}

	public static HitTestKind GetZoneKind(HitRecord record)
	{
		// Every record must target a LabelHitZoneTarget labelling a Tickmark; any other target
		// fails the cast.
		LabelHitZoneTarget target = (LabelHitZoneTarget) record.Target();
		Tickmark tickmark = (Tickmark) target.LabeledObject;

		return tickmark.Type;
	}

	private void InitializeContainers()
	{
		m_OverlapTypeComputed = HitTestFlags.None;
		m_OverlapParts = new ArrayList();
		m_Computed = false;
	}

	private void Compute()
	{
		if (m_Computed)
			return;

		InitializeContainers();

		// Sorting by value means each stored pair holds the lower-valued label first.
		m_Hits.Sort(new ZoneValueComparer());

		for(int i = 0; i < m_Hits.Count(); ++i)
		{
			HitRecord viewable = m_Hits[i];

			if (!viewable.IsValid())
			{
				continue;
			}

			for(int j = i+1; j < m_Hits.Count(); ++j)
			{
				HitRecord subviewable = m_Hits[j];

				if (!subviewable.IsValid())
				{
					continue;
				}

				if (!viewable.IntersectsWith(subviewable.Bounds()))
				{
					continue;
				}

				HitTestKind first  = GetZoneKind(viewable);
				HitTestKind second = GetZoneKind(subviewable);

				// Ordering the two kinds numerically makes the pair's order irrelevant. The
				// branches expect Major, Medium and Minor in ascending numeric order, and any
				// remaining pairing counts as MinorMinor.
				HitTestKind minElem = (HitTestKind)Math.Min((int)first, (int)second);
				HitTestKind maxElem = (HitTestKind)Math.Max((int)first, (int)second);

				if (minElem == HitTestKind.Major && maxElem == HitTestKind.Major)
				{
					m_OverlapTypeComputed |= HitTestFlags.MajorMajor;

					HitTestEntry overlapPart = new HitTestEntry(viewable, subviewable);

					m_OverlapParts.Add(overlapPart);
				}
				else if (minElem == HitTestKind.Major && maxElem == HitTestKind.Medium)
					m_OverlapTypeComputed |= HitTestFlags.MajorMedium;
				else if (minElem == HitTestKind.Major && maxElem == HitTestKind.Minor)
					m_OverlapTypeComputed |= HitTestFlags.MajorMinor;
				else if (minElem == HitTestKind.Medium && maxElem == HitTestKind.Medium)
					m_OverlapTypeComputed |= HitTestFlags.MediumMedium;
				else if (minElem == HitTestKind.Medium && maxElem == HitTestKind.Minor)
					m_OverlapTypeComputed |= HitTestFlags.MediumMinor;
				else
					m_OverlapTypeComputed |= HitTestFlags.MinorMinor;
			}
		}

		m_Computed = true;
	}
        
	public HitTestFlags GetOverlapFlags()
	{
		Compute();
		return m_OverlapTypeComputed;
	}

	public HitTestEntry[] GetOverlapPairs()
	{
		Compute();
		// Builds a new array on each call.
		return (HitTestEntry[]) m_OverlapParts.ToArray(typeof(HitTestEntry));
	}

	private sealed class ZoneValueComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			LabelHitZoneTarget a = ((HitRecord) x).Target() as LabelHitZoneTarget;
			LabelHitZoneTarget b = ((HitRecord) y).Target() as LabelHitZoneTarget;

			return a.Value.CompareTo(b.Value);
		}
	}
}
