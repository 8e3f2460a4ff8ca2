/*
 * Strokes a path with a pen of the given color and width for a hit-test target; Paths returns that
 * same path, which this element owns and disposes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.HitDetection;
using SysaVo.ChartFX.Base;

internal sealed class PathOutline : DrawingContext
{
	private readonly Color color;

	private readonly GraphicsPath path;

	private readonly float width;

	public PathOutline(IHitTestTarget target, GraphicsPath path, Color color, float width) : base(target)
	{
		this.path = path;
		this.color = color;
		this.width = width;
	}

	public override GraphicsPath[] Paths
	{
		get { return new GraphicsPath[] { path }; }
	}

	public override void Dispose()
	{
		path.Dispose();
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		using (Pen pen = new Pen(color, width))
		{
			graphics.DrawPath(pen, path);
		}
	}
}
