/*
 * Draws a faint full-circle outline inside the given bounds, using the color at alpha 50 and a
 * 0.05-wide pen.
 */
using System.Drawing;
using SysaVo.ChartFX.Base;

internal sealed class DebugCircle : DrawingContext
{
	private readonly Color color;

	private readonly RectangleF bounds;

	public DebugCircle(RectangleF bounds, Color color)
	{
		this.bounds = bounds;
		this.color = color;
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		using (Pen pen = new Pen(Color.FromArgb(50, color), 0.05f))
		{
			graphics.DrawArc(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, 0.0, 360.0);
		}
	}
}
