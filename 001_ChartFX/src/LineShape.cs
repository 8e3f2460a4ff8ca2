/*
 * Holds a linear gradient's start and end points, loads them from x1/y1/x2/y2 attributes, persists
 * them, and builds a GDI+ LinearGradientBrush for a shape path. ReadElement fills the points,
 * applies any Transform and rounds them. CreateBrush then calls TryAdjustEndpoints, which
 * stretches the gradient axis across the path's bounding rectangle, and builds the color blend.
 * The nested DistancePoint and LinearEquation classes let the slanted case sort candidate points
 * along the gradient line.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

using SysaVo.ChartFX.Base;

internal sealed class LineShape : GradientFill
{
	private PointF m_ptStart;
	private PointF m_ptEnd;

	#region Serialization

	protected override void SerializeFields(bool bGet, IPersistBase ipsb)
	{
		base.SerializeFields(bGet, ipsb);
		PointData.SerializePoint(bGet, ipsb, ref m_ptStart, "Start");
		PointData.SerializePoint(bGet, ipsb, ref m_ptEnd, "End");
	}

	#endregion

	public override PointF StartPoint
	{
		get { return m_ptStart; }
	}

	public override PointF EndPoint
	{
		get { return m_ptEnd; }
	}

	/// <summary>
	/// Returns false when neither point lies inside the path bounds, and the outputs then hold the
	/// stored points unchanged. Otherwise each inside endpoint is moved outward along the axis to
	/// the rectangle's edges, so the gradient covers the whole shape.
	/// </summary>
	public override bool TryAdjustEndpoints(ShapePath path, out PointF ptStart, out PointF ptEnd)
	{
		ptStart = StartPoint;
		ptEnd = EndPoint;

		RectangleF rect = path.Bounds;
		bool bStartInside = rect.Contains(StartPoint);
		bool bEndInside = rect.Contains(EndPoint);

		if (!bStartInside && !bEndInside)
			return false;

		// Horizontal axis: an inside endpoint moves to the left or right edge at its own Y,
		// keeping its direction. Example: start (2,5) and end (8,5) in a rectangle spanning X 0 to
		// 10 give (0,5) and (10,5).
		if (StartPoint.Y == EndPoint.Y)
		{
			PointF ptLeft = new PointF(rect.X, StartPoint.Y);
			PointF ptRight = new PointF(rect.Right, EndPoint.Y);

			if (bStartInside)
				ptStart = StartPoint.X < EndPoint.X ? ptLeft : ptRight;
			if (bEndInside)
				ptEnd = StartPoint.X < EndPoint.X ? ptRight : ptLeft;
		}
		else if (StartPoint.X == EndPoint.X)
		{
			// Vertical axis: the same rule, using the top and bottom edges.
			PointF ptTop = new PointF(StartPoint.X, rect.Y);
			PointF ptBottom = new PointF(EndPoint.X, rect.Bottom);

			if (bStartInside)
				ptStart = StartPoint.Y < EndPoint.Y ? ptTop : ptBottom;
			if (bEndInside)
				ptEnd = StartPoint.Y < EndPoint.Y ? ptBottom : ptTop;
		}
		else
		{
			// Horizontal and vertical axes were handled above, so this slope is finite and
			// non-zero, which keeps the perpendicular slope below defined.
			float fSlope = (EndPoint.Y - StartPoint.Y) / (EndPoint.X - StartPoint.X);
			float fIntercept = EndPoint.Y - fSlope * EndPoint.X;
			LinearEquation line = new LinearEquation(fSlope, fIntercept);

			PointF[] corners = new PointF[]
			{
				rect.Location,
				new PointF(rect.Right, rect.Y),
				new PointF(rect.Right, rect.Bottom),
				new PointF(rect.X, rect.Bottom)
			};

			ArrayList projections = new ArrayList();

			foreach (PointF ptCorner in corners)
			{
				float fPerpSlope = -1f / fSlope;
				float fPerpIntercept = ptCorner.Y - fPerpSlope * ptCorner.X;

				// This is where the axis meets the perpendicular through the corner. Example: axis
				// y = x and corner (10,0) give the perpendicular y = -x + 10, so fX = 10 / 2 = 5
				// and the projection is (5,5).
				float fX = (fPerpIntercept - fIntercept) / (fSlope - fPerpSlope);
				float fY = fX * fSlope + fIntercept;

				PointF ptRoundedCorner = SvgUtils.RoundPoint(ptCorner);
				PointF ptProjection = SvgUtils.RoundPoint(new PointF(fX, fY));

				// After rounding, a projection is kept only when it lands on the corner itself or
				// falls outside the rectangle.
				if (ptProjection == ptRoundedCorner || !rect.Contains(ptProjection))
					projections.Add(new DistancePoint(ptProjection, line));
			}

			DistancePoint dpStart = new DistancePoint(StartPoint, line);
			DistancePoint dpEnd = new DistancePoint(EndPoint, line);

			// The original endpoints join the candidates, so the result never spans less than they
			// do. Sorting by signed distance orders every point along the line, and the first and
			// last become the new ends.
			projections.Add(dpStart);
			projections.Add(dpEnd);
			projections.Sort();

			ptStart = ((DistancePoint)projections[0]).Point;
			ptEnd = ((DistancePoint)projections[projections.Count - 1]).Point;

			// Sorting loses which end was the start, so the pair is swapped back when the original
			// start lay further along the line than the end.
			if (dpStart.Distance > dpEnd.Distance)
				SvgUtils.SwapPoints(ref ptStart, ref ptEnd);
		}

		return true;
	}

	public override Brush CreateBrush(ShapePath path, byte nAlpha, MaskInfo mask, IGraphicsEx graphics)
	{
		PointF ptStart, ptEnd;
		// The boolean result is not checked. When it is false, the stored points are used as they
		// are.
		TryAdjustEndpoints(path, out ptStart, out ptEnd);

		ColorBlend blend = BuildColorBlend(path, nAlpha, mask);
		LinearGradientBrush lgb;

		try
		{
			// The two-color constructor needs end colors, which the full blend then replaces. Any
			// construction failure is rethrown with this fill's Id attached.
			lgb = new LinearGradientBrush(ptStart, ptEnd, blend.Colors[0], blend.Colors[blend.Colors.Length - 1]);
			lgb.InterpolationColors = blend;
			lgb.WrapMode = WrapMode.TileFlipXY;
		}
		catch (Exception ex)
		{
			throw new InvalidOperationException("Error during the creation of the linear brush. Id: " + Id, ex);
		}

		return lgb;
	}

	#region Load

	public override void ReadElement(XmlReader xr, GroupStyle style)
	{
		// The points are reset so that attributes absent from this element read as zero instead of
		// keeping earlier values.
		m_ptStart = m_ptEnd = PointF.Empty;

		if (!xr.MoveToFirstAttribute())
			return;

		do
		{
			string strName = xr.Name, strValue = xr.Value;

			switch (strName)
			{
				case "x1":
					// continue jumps to the loop condition, so recognised coordinates skip
					// ReadAttribute and every other attribute goes to it.
					m_ptStart.X = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture); continue;

				case "y1":
					m_ptStart.Y = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture); continue;

				case "x2":
					m_ptEnd.X = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture); continue;

				case "y2":
					m_ptEnd.Y = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture); continue;

				default:
					break;
			}

			ReadAttribute(strName, strValue, style);

		} while (xr.MoveToNextAttribute());

		// Moves past the start tag into the element's content so that ReadStops can read the child
		// stops.
		xr.Read();
		xr.MoveToContent();

		ReadStops(xr, style);

		// The points are moved into transformed space once, at load, and then rounded, so later
		// code works with final positions.
		if (Transform != null)
		{
			PointF[] points = new PointF[] {m_ptStart, m_ptEnd};
			Transform.TransformPoints(points);
			m_ptStart = points[0];
			m_ptEnd = points[1];
		}

		m_ptStart = SvgUtils.RoundPoint(m_ptStart);
		m_ptEnd = SvgUtils.RoundPoint(m_ptEnd);
	}

	#endregion

	#region DistancePoint

	private class DistancePoint : IComparable
	{
		private readonly PointF         m_point;
		private readonly LinearEquation m_line;
		private readonly float          m_fDistance;

		public DistancePoint(PointF point, LinearEquation line)
		{
			m_point = point;
			m_line = line;
			// This is a signed distance from the line's Y-intercept point (0, b). Points left of
			// the Y axis get a negative sign, so values grow along the line. Example: on y = x,
			// (3,3) gives about 4.24 and (-1,-1) about -1.41.
			m_fDistance = SvgUtils.Distance(new PointF(0f, m_line.Intercept), m_point);

			if (m_point.X < 0f)
				m_fDistance *= -1f;
		}

		public int CompareTo(object obj)
		{
			DistancePoint other = obj as DistancePoint;
			// Orders by signed distance only.
			return Distance.CompareTo(other.Distance);
		}

		public PointF Point
		{
			get { return m_point; }
		}

		public float Distance
		{
			get { return m_fDistance; }
		}

		public override string ToString()
		{
			return string.Format("{0} - (Project: {1})", Point, Distance);
		}
	}

	#endregion

	#region LinearEquation

	private class LinearEquation
	{
		private readonly float m_fSlope;
		private readonly float m_fIntercept;

		public LinearEquation(float fSlope, float fIntercept)
		{
			m_fSlope = fSlope;
			m_fIntercept = fIntercept;
		}

		public override string ToString()
		{
			return string.Format("{0} * x + {1}", m_fSlope, m_fIntercept);
		}

		public float Slope
		{
			get { return m_fSlope; }
		}

		public float Intercept
		{
			get { return m_fIntercept; }
		}
	}

	#endregion
}
