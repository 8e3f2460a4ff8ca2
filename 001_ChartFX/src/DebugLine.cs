/*
 * Draws a faint straight line between two fixed points in black at alpha 50 with a 0.05-wide pen.
 */
using System.Drawing;
using SysaVo.ChartFX.Base;

internal sealed class DebugLine : DrawingContext
{
	private readonly PointF start;

	private readonly PointF end;

	public DebugLine(PointF start, PointF end)
	{
		this.start = start;
		this.end = end;
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		using (Pen pen = new Pen(Color.FromArgb(50, Color.Black), 0.05f))
		{
			graphics.DrawLine(pen, start.X, start.Y, end.X, end.Y);
		}
	}
}
