/*
 * A list of HitRecords that also finds which valid record reaches furthest left or right and the
 * rectangle all valid records span. Leftmost and rightmost are cached. Add clears that cache, and
 * each accessor recomputes when its cached record is missing or has since become invalid. Invalid
 * records are ignored by every geometric query.
 */
using System;
using System.Collections;
using System.Drawing;

internal sealed class HitTestCollection : IEnumerable
{
	private readonly ArrayList records;

	private HitRecord leftmost;

	private HitRecord rightmost;

	public HitTestCollection()
	{
		records = new ArrayList();
	}

	public void Add(HitRecord record)
	{
		ResetExtremes();
		records.Add(record);
	}

	public void AddRange(HitTestCollection other)
	{
		foreach (HitRecord item in other)
		{
			Add(item);
		}
	}

	public void Sort(IComparer comparer)
	{
		records.Sort(comparer);
	}

	public int Count()
	{
		return records.Count;
	}

	public IEnumerator GetEnumerator()
	{
		return records.GetEnumerator();
	}

	public HitRecord this[int index]
	{
		get
		{
			return records[index] as HitRecord;
		}
	}

	private void ResetExtremes()
	{
		leftmost = null;
		rightmost = null;
	}

	/// <summary>
	/// One pass over valid records; comparisons are strict, so among equal edges the earliest
	/// record is kept. With no valid records both stay null.
	/// </summary>
	private void ComputeExtremes()
	{
		ResetExtremes();
		foreach (HitRecord item in records)
		{
			if (!item.IsValid())
			{
				continue;
			}
			if (leftmost == null)
			{
				leftmost = item;
			}
			else if (item.Bounds().Left < leftmost.Bounds().Left)
			{
				leftmost = item;
			}
			if (rightmost == null)
			{
				rightmost = item;
			}
			else if (item.Bounds().Right > rightmost.Bounds().Right)
			{
				rightmost = item;
			}
		}
	}

	/// <summary>
	/// Returns null when no record is valid; Rightmost behaves the same way.
	/// </summary>
	public HitRecord Leftmost()
	{
		if (leftmost == null || !leftmost.IsValid())
		{
			ComputeExtremes();
		}
		return leftmost;
	}

	public HitRecord Rightmost()
	{
		if (rightmost == null || !rightmost.IsValid())
		{
			ComputeExtremes();
		}
		return rightmost;
	}

	public bool HasInvalidRecords()
	{
		bool result = false;
		foreach (HitRecord item in records)
		{
			if (!item.IsValid())
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Union of the bounds of valid records only, empty when the list is empty or none is valid.
	/// Example: (0, 0, 10, 10) and (5, 20, 10, 5) give (0, 0, 15, 25).
	/// </summary>
	public RectangleF GetBounds()
	{
		if (Count() == 0)
		{
			return RectangleF.Empty;
		}
		float left = 0f;
		float top = 0f;
		float right = 0f;
		float bottom = 0f;
		bool found = false;
		foreach (HitRecord item in records)
		{
			if (!item.IsValid())
			{
				continue;
			}
			RectangleF rectangleF = item.Bounds();
			if (!found)
			{
				found = true;
				left = rectangleF.X;
				top = rectangleF.Y;
				right = rectangleF.X + rectangleF.Width;
				bottom = rectangleF.Y + rectangleF.Height;
				continue;
			}
			left = Math.Min(left, rectangleF.X);
			top = Math.Min(top, rectangleF.Y);
			right = Math.Max(right, rectangleF.X + rectangleF.Width);
			bottom = Math.Max(bottom, rectangleF.Y + rectangleF.Height);
		}
		if (!found)
		{
			return RectangleF.Empty;
		}
		return new RectangleF(new PointF(left, top), new SizeF(right - left, bottom - top));
	}
}
