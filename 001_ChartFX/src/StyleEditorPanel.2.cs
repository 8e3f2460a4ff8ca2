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
		protected RectangleF Bounds
		{
			get { return bounds; }
		}

		public static HsvColor AdjustBrightness(HsvColor color)
		{
			HsvColor adjusted = new HsvColor(color.Hue, color.Saturation, color.Value + 127.5f * (color.Value <= 127.5f ? 1 : -1));
			return adjusted;
		}

		public static HsvColor AdjustBrightness(Color color)
		{
			return AdjustBrightness(HsvColor.RgbToHsv(color));
		}

		public override GraphicsPath[] GetPaths
		{
			get
			{
				GraphicsPath[] paths = new GraphicsPath[1];
				paths[0] = path;
				return paths;
			}
		}

		public override void ReleaseGraphics()
		{
			path.Dispose();
			base.Dispose();
		}

		protected HsvColor BaseColor
		{
			get { return AdjustBrightness(element.RelatedGauge.BackColor); }
		}

		protected override void DrawOutline(IGraphicsEx graphics)
		{
			HsvColor darker = new HsvColor(BaseColor.Hue, BaseColor.Saturation, Math.Max(BaseColor.Value - BaseColor.Value * 0.1f, 0f));
			using (Pen pen = new Pen(darker.ToColor(), 0.005f))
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

		protected override void DrawOutline(IGraphicsEx graphics)
		{
			using (Brush brush = new SolidBrush(BaseColor.ToColor()))
			{
				graphics.FillRectangle(brush, Bounds.X + Inset, Bounds.Y + Inset, Bounds.Width - 0.016f, Bounds.Height - 0.016f);
			}
			base.DrawOutline(graphics);
		}
	}
}
