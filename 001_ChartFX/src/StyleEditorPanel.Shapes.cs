/*
 * Draws the style editor's cells as rectangles hanging below their node's location, and registers
 * each one as a hit target for its style through the base class. The outline and the fill both
 * take their colour from the related gauge's background colour, shifted in brightness by
 * AdjustBrightness. FilledShape paints its fill first and then calls the bordered paint, so the
 * outline lands on top of the fill.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.Primitives;

internal partial class StyleEditorPanel : IStyleEditorService
{
	private partial class BorderedShape : DrawingContext
	{
		/// <summary>
		/// The margin kept between the cell's border and its filling.
		/// </summary>
		protected const float Inset = 0.008f;

		private readonly RectangleF bounds;
		private readonly GraphicsPath path;
		private readonly IElement element;

		/// <summary>
		/// A cell of the given size below its node's location (the panel's y axis points up).
		/// </summary>
		public BorderedShape(IStyle style, SizeF size, IElement element) : base(new StyleHitTarget(style))
		{
			this.element = element;
			// The top-left corner sits at -Height. With the y axis pointing up, the cell therefore
			// spans from the node's location down by Height.
			bounds = new RectangleF(new PointF(0f, -size.Height), size);
			path = new GraphicsPath();
			path.AddRectangle(bounds);
		}

		protected RectangleF Bounds
		{
			get { return bounds; }
		}

		public static HsvColor AdjustBrightness(HsvColor color)
		{
			// Moves Value by 127.5 toward the opposite end and keeps Hue and Saturation. A Value
			// of 100 becomes 227.5, and a Value of 200 becomes 72.5.
			HsvColor adjusted = new HsvColor(color.Hue, color.Saturation, color.Value + 127.5f * (color.Value <= 127.5f ? 1 : -1));
			return adjusted;
		}

		public static HsvColor AdjustBrightness(Color color)
		{
			return AdjustBrightness(HsvColor.RgbToHsv(color));
		}

		public override GraphicsPath[] Paths
		{
			get
			{
				GraphicsPath[] paths = new GraphicsPath[1];
				paths[0] = path;
				return paths;
			}
		}

		public override void Dispose()
		{
			path.Dispose();
			base.Dispose();
		}

		protected HsvColor BaseColor
		{
			get { return AdjustBrightness(element.RelatedGauge.BackColor); }
		}

		protected override void OnPaint(IGraphicsEx graphics)
		{
			// The outline is 10% darker than the base colour, clamped at zero. For example, a base
			// Value of 200 gives 180.
			HsvColor darker = new HsvColor(BaseColor.Hue, BaseColor.Saturation, Math.Max(BaseColor.Value - BaseColor.Value * 0.1f, 0f));
			using (Pen pen = new Pen(darker.ToColor, 0.005f))
			{
				graphics.DrawRectangle(pen, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
			}
		}
	}

	private partial class FilledShape : BorderedShape
	{
		public FilledShape(IStyle style, SizeF size, IElement element) : base(style, size, element)
		{
		}

		protected override void OnPaint(IGraphicsEx graphics)
		{
			using (Brush brush = new SolidBrush(BaseColor.ToColor))
			{
				// Width and height shrink by twice the inset (2 × 0.008), which leaves an equal
				// margin on every side.
				graphics.FillRectangle(brush, Bounds.X + Inset, Bounds.Y + Inset, Bounds.Width - 0.016f, Bounds.Height - 0.016f);
			}
			base.OnPaint(graphics);
		}
	}
}
