/*
 * Loads a radial gradient's center, focus and radius from cx, cy, r, fx and fy, persists them, and
 * builds a PathGradientBrush for a shape path. The brush radius is not the stored r but
 * ComputeRadius, which comes from SvgUtils.MaxDistanceToRect for the center and the path's
 * bounding rectangle. TryAdjustEndpoints reports an axis from the center to that computed radius.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;

using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.VectorialEngine;

internal sealed class RadialGradientShape : GradientFill
{
	private PointF m_centerPoint;
	private PointF m_focusPoint;
	private float  m_radiusY;

	#region Serialization

	protected override void SerializeFields(bool bGet, IPersistBase ipsb)
	{
		base.SerializeFields(bGet, ipsb);
		PointData.SerializePoint(bGet, ipsb, ref m_centerPoint, "Center");
		PointData.SerializePoint(bGet, ipsb, ref m_focusPoint, "Focus");
		ipsb.Serialize("Radius", ref m_radiusY, 0f);
	}

	#endregion

	public PointF Center
	{
		get { return m_centerPoint; }
	}

	public PointF Focus
	{
		get { return m_focusPoint; }
	}

	public float Radius
	{
		get { return m_radiusY; }
	}

	public override Brush CreateBrush(ShapePath path, byte nAlpha, MaskInfo mask, IGraphicsEx graphics)
	{
		float fRadius = ComputeRadius(path);

		GraphicsPath gp = new GraphicsPath();
		// This is a circle on the stored center with the computed radius. The circle and the
		// center then go through the same Transform so that they stay aligned.
		gp.AddEllipse(m_centerPoint.X - fRadius, m_centerPoint.Y - fRadius, fRadius * 2, fRadius * 2);

		PointF[] points = new PointF[] {m_centerPoint};

		if (Transform != null)
		{
			gp.Transform(Transform);
			Transform.TransformPoints(points);
		}

		PathGradientBrush pgb = new PathGradientBrush(gp);
		// gp is disposed once the brush has been built from it.
		gp.Dispose();
		pgb.InterpolationColors = GetAdjustedStopBlend(path);
		pgb.CenterPoint = points[0];
		pgb.WrapMode = WrapMode.Clamp;

		return pgb;
	}

	public override PointF StartPoint
	{
		get { return m_centerPoint; }
	}

	public override PointF EndPoint
	{
		// Uses the stored r, unlike TryAdjustEndpoints, which uses the computed radius.
		get { return new PointF(m_centerPoint.X, m_centerPoint.Y + m_radiusY); }
	}

	public override bool IsReversed
	{
		get { return true; }
	}

	public override bool TryAdjustEndpoints(ShapePath path, out PointF ptStart, out PointF ptEnd)
	{
		float fRadius = ComputeRadius(path);
		ptStart = StartPoint;
		ptEnd = new PointF(m_centerPoint.X, m_centerPoint.Y + fRadius);
		// Returns false when the computed radius is zero or less.
		return fRadius > 0;
	}

	public float ComputeRadius(ShapePath path)
	{
		return SvgUtils.MaxDistanceToRect(m_centerPoint, path.Bounds);
	}

	#region Load

	public override void ReadElement(XmlReader xr, GroupStyle style)
	{
		// The fields are reset so that missing attributes read as zero.
		m_centerPoint = new PointF();
		m_radiusY = 0;
		m_focusPoint = new PointF();

		if (!xr.MoveToFirstAttribute())
			return;

		do
		{
			string strName = xr.Name, strValue = xr.Value;

			switch (strName)
			{
				case "cx":
					m_centerPoint.X = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				case "cy":
					m_centerPoint.Y = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				case "r":
					m_radiusY = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				case "fx":
					m_focusPoint.X = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				case "fy":
					m_focusPoint.Y = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				default:
					break;
			}

			ReadAttribute(strName, strValue, style);

		} while (xr.MoveToNextAttribute());

		// Steps into the element's content so that ReadStops reads the child stops.
		xr.Read();
		xr.MoveToContent();

		ReadStops(xr, style);
	}
	#endregion
}
