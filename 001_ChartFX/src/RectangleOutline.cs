/*
 * Strokes a rectangle with a pen of the given width and dash style. A separate alpha, 50 by
 * default, replaces the color's own alpha, and the dash style defaults to solid. The chained
 * constructors only fill in those defaults.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

internal sealed class RectangleOutline : DrawingContext
{
	private readonly Color color;

	private readonly RectangleF bounds;

	private readonly float width;

	private readonly DashStyle dashStyle;

	/// <summary>
	/// Being a byte, it always falls within the 0 to 255 range Color.FromArgb accepts.
	/// </summary>
	private readonly byte alpha;

	public RectangleOutline(RectangleF bounds, Color color, float width) : this(bounds, color, width, DashStyle.Solid)
	{
	}

	public RectangleOutline(RectangleF bounds, Color color, float width, DashStyle dashStyle) : this(bounds, color, width, dashStyle, 50)
	{
	}

	public RectangleOutline(RectangleF bounds, Color color, float width, DashStyle dashStyle, byte alpha)
	{
		this.bounds = bounds;
		this.color = color;
		this.width = width;
		this.dashStyle = dashStyle;
		this.alpha = alpha;
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		using (Pen pen = new Pen(Color.FromArgb(alpha, color), width))
		{
			pen.DashStyle = dashStyle;
			graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
		}
	}
}
