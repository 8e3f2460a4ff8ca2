/*
 * Fills a path with the color at a separate alpha, which replaces the color's own alpha, and owns
 * the path, disposing it along with itself.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

internal sealed class PathFill : DrawingContext
{
	private readonly Color color;

	private readonly GraphicsPath path;

	private readonly int alpha;

	public PathFill(GraphicsPath path, Color color, int alpha)
	{
		this.path = path;
		this.color = color;
		this.alpha = alpha;
	}

	public override void Dispose()
	{
		path.Dispose();
		base.Dispose();
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		// Color.FromArgb throws ArgumentException if alpha is outside 0 to 255.
		using (Brush brush = new SolidBrush(Color.FromArgb(alpha, color)))
		{
			graphics.FillPath(brush, path);
		}
	}
}
