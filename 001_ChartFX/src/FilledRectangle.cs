/*
 * Fills a rectangle with the colorable's applied color, read at each paint so color changes show
 * without rebuilding the element, and exposes that rectangle as its one owned path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

internal sealed class FilledRectangle : DrawingContext
{
	private readonly IColorable colorable;

	private readonly RectangleF bounds;

	private readonly GraphicsPath path;

	public FilledRectangle(RectangleF bounds, IHitTestTarget target, IColorable colorable) : base(target)
	{
		this.bounds = bounds;
		this.colorable = colorable;
		path = new GraphicsPath();
		path.AddRectangle(bounds);
	}

	/// <summary>
	/// Color-only form: wraps the color in a ColorItem and uses NullHitTarget.Instance as the
	/// hit-test target.
	/// </summary>
	public FilledRectangle(RectangleF bounds, Color color) : this(bounds, NullHitTarget.Instance, new ColorItem(color))
	{
	}

	public override GraphicsPath[] Paths
	{
		get { return new GraphicsPath[] { path }; }
	}

	public override void Dispose()
	{
		path.Dispose();
		base.Dispose();
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		using (Brush brush = new SolidBrush(colorable.AppliedColor))
		{
			graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
		}
	}
}
