/*
 * Records a drawing context with the rectangle it occupied and answers geometry questions about
 * that rectangle. A record is valid only while its context is visible and its bounds have positive
 * width and height. Otherwise Bounds returns an empty rectangle, so every check below sees an
 * empty rectangle. GetLargestRemainder uses the nested RemainderList to pick the biggest strip of
 * the bounds left uncovered by another rectangle.
 */
using System;
using System.Collections;
using System.Drawing;
using ChartFX.WinForms.Gauge.HitDetection;

internal sealed class HitRecord
{
	/// <summary>
	/// Lazily allocated list of candidate remainder rectangles; Count is 0 until the first Add.
	/// </summary>
	private sealed class RemainderList
	{
		private ArrayList rectangles;

		public void Add(RectangleF rectangle)
		{
			if (rectangles == null)
			{
				rectangles = new ArrayList();
			}
			rectangles.Add(rectangle);
		}

		public int Count()
		{
			return (rectangles != null) ? rectangles.Count : 0;
		}

		/// <summary>
		/// For a single axis the measure is that side's length; for Both it is the longer side; any
		/// other axis value gives -1.
		/// </summary>
		private static float GetMeasure(RectangleF rectangle, OverflowAxis axis)
		{
			float result = -1f;
			switch (axis)
			{
			case OverflowAxis.Horizontal:
			case OverflowAxis.Vertical:
				result = HitRecord.GetExtent(rectangle, axis);
				break;
			case OverflowAxis.Both:
				result = Math.Max(HitRecord.GetExtent(rectangle, OverflowAxis.Horizontal), HitRecord.GetExtent(rectangle, OverflowAxis.Vertical));
				break;
			}
			return result;
		}

		/// <summary>
		/// The first rectangle is the starting pick even with zero or negative size; later ones
		/// with non-positive width or height are skipped, and one replaces the pick only with a
		/// strictly greater measure, so ties keep the earlier one.
		/// </summary>
		public RectangleF GetLargest(OverflowAxis axis)
		{
			if (Count() == 0)
			{
				return RectangleF.Empty;
			}
			RectangleF result = (RectangleF)rectangles[0];
			if (Count() > 1)
			{
				for (int i = 1; i < rectangles.Count; i++)
				{
					RectangleF candidate = (RectangleF)rectangles[i];
					if (!(candidate.Height <= 0f) && !(candidate.Width <= 0f))
					{
						float candidateMeasure = GetMeasure(candidate, axis);
						float resultMeasure = GetMeasure(result, axis);
						if (candidateMeasure > resultMeasure)
						{
							result = candidate;
						}
					}
				}
			}
			return result;
		}
	}

	private const float NoInset = 0f;

	private readonly DrawingContext context;

	private readonly RectangleF bounds;

	public HitRecord(DrawingContext context, RectangleF bounds)
	{
		this.context = context;
		this.bounds = bounds;
	}

	/// <summary>
	/// Invalidation goes through the context's Visible flag, so it is shared by every record of the
	/// same context and is undone by making the context visible again.
	/// </summary>
	public void Invalidate()
	{
		context.Visible = false;
	}

	public bool IsValid()
	{
		if (context.Visible)
		{
			if (bounds.Width > 0f)
			{
				return bounds.Height > 0f;
			}
			return false;
		}
		return false;
	}

	public object GetTag()
	{
		return context.Tag;
	}

	public IHitTestTarget Target()
	{
		return context.Target();
	}

	public override string ToString()
	{
		return $"Bounds: {Bounds()} - Target: {Target()}";
	}

	public RectangleF Bounds()
	{
		if (IsValid())
		{
			return bounds;
		}
		return RectangleF.Empty;
	}

	public float Width()
	{
		return Bounds().Width;
	}

	public float Height()
	{
		return Bounds().Height;
	}

	/// <summary>
	/// Converts through Bounds(), so an invalid record converts to RectangleF.Empty.
	/// </summary>
	public static implicit operator RectangleF(HitRecord record)
	{
		return record.Bounds();
	}

	/// <summary>
	/// Only Horizontal and Vertical have an extent; any other axis yields -1.
	/// </summary>
	private static float GetExtent(RectangleF rectangle, OverflowAxis axis)
	{
		float result = -1f;
		switch (axis)
		{
		case OverflowAxis.Horizontal:
			result = rectangle.Width;
			break;
		case OverflowAxis.Vertical:
			result = rectangle.Height;
			break;
		}
		return result;
	}

	/// <summary>
	/// The fraction by which the other rectangle is shorter: own width 100 and other width 80 give
	/// (100 - 80) / 100 = 0.2, and a larger other gives a negative ratio. An invalid record has
	/// extent 0, so the float division gives NaN or infinity instead of throwing.
	/// </summary>
	private float GetShrinkRatio(RectangleF other, OverflowAxis axis)
	{
		float ownExtent = GetExtent(Bounds(), axis);
		float otherExtent = GetExtent(other, axis);
		return (ownExtent - otherExtent) / ownExtent;
	}

	public float GetHorizontalShrinkRatio(RectangleF other)
	{
		return GetShrinkRatio(other, OverflowAxis.Horizontal);
	}

	public float GetVerticalShrinkRatio(RectangleF other)
	{
		return GetShrinkRatio(other, OverflowAxis.Vertical);
	}

	/// <summary>
	/// inset is the fraction of the size removed in total, split evenly between both sides: bounds
	/// (0, 0, 100, 50) with inset 0.2 give (10, 5, 80, 40).
	/// </summary>
	private RectangleF GetInsetBounds(float inset)
	{
		if (inset == 0f)
		{
			return Bounds();
		}
		RectangleF rectangleF = Bounds();
		float insetWidth = rectangleF.Width * inset;
		float insetHeight = rectangleF.Height * inset;
		RectangleF result = new RectangleF(new PointF(rectangleF.X + insetWidth / 2f, rectangleF.Y + insetHeight / 2f), new SizeF(rectangleF.Width - insetWidth, rectangleF.Height - insetHeight));
		return result;
	}

	/// <summary>
	/// Edges may touch the area's edges; only crossing one fails. An invalid record is tested as an
	/// empty rectangle at the origin.
	/// </summary>
	public bool FitsWithin(RectangleF area, float inset)
	{
		RectangleF rectangleF = GetInsetBounds(inset);
		if (!(rectangleF.X < area.X) && !(rectangleF.Y < area.Y) && !(rectangleF.X + rectangleF.Width > area.X + area.Width) && !(rectangleF.Y + rectangleF.Height > area.Y + area.Height))
		{
			return true;
		}
		return false;
	}

	public bool IntersectsWith(RectangleF area)
	{
		return Bounds().IntersectsWith(area);
	}

	/// <summary>
	/// True when the area starts right of the bounds' left edge or ends left of their right edge,
	/// so the bounds stick out on either side; ExceedsVertically does the same with top and bottom.
	/// </summary>
	public bool ExceedsHorizontally(RectangleF area)
	{
		if (!(area.X > Bounds().X))
		{
			return area.X + area.Width < Bounds().X + Bounds().Width;
		}
		return true;
	}

	public bool ExceedsVertically(RectangleF area)
	{
		if (!(area.Y > Bounds().Y))
		{
			return area.Y + area.Height < Bounds().Y + Bounds().Height;
		}
		return true;
	}

	public bool IsContainedIn(RectangleF area)
	{
		return area.Contains(Bounds());
	}

	public RectangleF Clip(RectangleF area)
	{
		return Clip(area, NoInset);
	}

	public RectangleF Clip(RectangleF area, float inset)
	{
		RectangleF result = GetInsetBounds(inset);
		result.Intersect(area);
		return result;
	}

	/// <summary>
	/// Looks only along the requested axes: empty if fully covered, the whole bounds if they do not
	/// intersect, otherwise the largest strip. Example: bounds (0, 0, 100, 100), covered (0, 0, 60,
	/// 100) and Horizontal give only the right strip (60, 0, 40, 100). If no strip qualifies, the
	/// result is empty.
	/// </summary>
	public RectangleF GetLargestRemainder(RectangleF covered, OverflowAxis axes)
	{
		RectangleF rectangleF = Bounds();
		if (covered.Contains(rectangleF))
		{
			return RectangleF.Empty;
		}
		if (!rectangleF.IntersectsWith(covered))
		{
			return rectangleF;
		}
		RemainderList remainders = new RemainderList();
		// Candidates are added in the order below, right, above, left; with equal measures the
		// earlier one wins.
		if ((axes & OverflowAxis.Vertical) != 0 && covered.Y + covered.Height < rectangleF.Y + rectangleF.Height)
		{
			RectangleF below = new RectangleF(new PointF(rectangleF.X, covered.Y + covered.Height), new SizeF(rectangleF.Width, rectangleF.Y + rectangleF.Height - (covered.Y + covered.Height)));
			remainders.Add(below);
		}
		if ((axes & OverflowAxis.Horizontal) != 0 && covered.X + covered.Width < rectangleF.X + rectangleF.Width)
		{
			RectangleF right = new RectangleF(new PointF(covered.X + covered.Width, rectangleF.Y), new SizeF(rectangleF.X + rectangleF.Width - (covered.X + covered.Width), rectangleF.Height));
			remainders.Add(right);
		}
		if ((axes & OverflowAxis.Vertical) != 0 && covered.Y > rectangleF.Y)
		{
			RectangleF above = new RectangleF(new PointF(rectangleF.X, rectangleF.Y), new SizeF(rectangleF.Width, covered.Y - rectangleF.Y));
			remainders.Add(above);
		}
		if ((axes & OverflowAxis.Horizontal) != 0 && covered.X > rectangleF.X)
		{
			RectangleF left = new RectangleF(new PointF(rectangleF.X, rectangleF.Y), new SizeF(covered.X - rectangleF.X, rectangleF.Height));
			remainders.Add(left);
		}
		return remainders.GetLargest(axes);
	}
}
