/*
 * Stores a rectangle and an optional corner-rounding size, reads the rectangle from x, y, width
 * and height attributes, persists both, and builds the outline path. With no rounding, the outline
 * is a plain rectangle. Otherwise it is traced from the top-left corner as four quarter-ellipse
 * arcs joined by straight edges.
 */
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;


using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.VectorialEngine.Serialization;

internal class RectangleElement : VectorElement
{
	private sealed class RectangleModel : ElementStyle
	{
		private RectangleF m_rect;
		private SizeF      m_sizeRounded;

		public RectangleModel()
		{
			m_sizeRounded = SizeF.Empty;
		}

		public RectangleF Rect
		{
			get { return m_rect; }
		}

		public void SetRect(RectangleF rect)
		{
			m_rect = rect;
		}

		#region Serialization

		protected override void SerializeFields(bool bGet, IPersistBase ipsb)
		{
			base.SerializeFields(bGet, ipsb);
			RectData.SerializeRect(bGet, ipsb, ref m_rect, "Rect");
			SizeData.SerializeSize(bGet, ipsb, ref m_sizeRounded, "RoundSize");
		}
		#endregion

		public override GraphicsPath GetOutlinePath()
		{
			GraphicsPath gp = new GraphicsPath();
			// SizeF.IsEmpty is true only when both width and height are zero.
			if (m_sizeRounded.IsEmpty)
				gp.AddRectangle(m_rect);
			else
			{
				RectangleF rectIn = m_rect;
				// rectIn marks where the straight edges start and end. Example: rect (0,0,100,50)
				// with rounding (10,5) gives rectIn (10,5,80,40) and a 20 by 10 arc box, so the
				// top edge runs from (10,0) to (90,0).
				rectIn.Inflate(-m_sizeRounded.Width, -m_sizeRounded.Height);

				RectangleF rectBezier = new RectangleF(m_rect.Location, new SizeF(m_sizeRounded.Width * 2, m_sizeRounded.Height * 2));

				gp.AddArc(rectBezier, 180, 90);
				gp.AddLine(rectIn.X, m_rect.Y, rectIn.Right, m_rect.Y);

				// The arc box moves to each corner in turn, and each arc sweeps 90 degrees on from
				// where the previous one ended.
				rectBezier.X = m_rect.Right - rectBezier.Width;
				gp.AddArc(rectBezier, 270, 90);
				gp.AddLine(m_rect.Right, rectIn.Y, m_rect.Right, rectIn.Bottom);

				rectBezier.Y = m_rect.Bottom - rectBezier.Height;
				gp.AddArc(rectBezier, 0, 90);
				gp.AddLine(rectIn.Right, m_rect.Bottom, rectIn.X, m_rect.Bottom);

				rectBezier.X = m_rect.X;
				gp.AddArc(rectBezier, 90, 90);
				gp.CloseFigure();
			}
			return gp;
		}
	}

	private RectangleModel m_rectangleModel;

	public RectangleElement()
	{
		m_rectangleModel = new RectangleModel();
	}

	protected override ElementStyle Style
	{
		get { return m_rectangleModel; }
	}

	#region Load
	public override void ReadElement(XmlReader xr, GroupStyle style)
	{
		m_rectangleModel.Id = style.GroupId();

		// With no attributes the method returns before SetRect, keeping any earlier rectangle.
		if (!xr.MoveToFirstAttribute())
			return;

		// Attributes that are not given stay zero.
		RectangleF rect = RectangleF.Empty;
		do
		{
			string strValue = xr.Value;

			switch(xr.Name)
			{
				case "x":
					rect.X = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				case "y":
					rect.Y = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				case "width":
					rect.Width = float.Parse(strValue, CultureInfo.InvariantCulture); continue;
				
				case "height":
					rect.Height = float.Parse(strValue, CultureInfo.InvariantCulture); continue;

				default:
					break;
			}

			ReadAttribute(xr.Name, xr.Value, style);

		} while (xr.MoveToNextAttribute());

		m_rectangleModel.SetRect(rect);
	}
	#endregion
}
