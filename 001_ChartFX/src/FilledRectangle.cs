using System.Drawing;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

internal sealed class FilledRectangle : DrawingContext
{
	private readonly IColorable colorable;

	private readonly RectangleF bounds;

	public FilledRectangle(RectangleF bounds, IHitTestTarget target, IColorable colorable) : base(target)
	{
		this.bounds = bounds;
		this.colorable = colorable;
	}

	public FilledRectangle(RectangleF bounds, Color color) : this(bounds, NullHitTarget.Instance, new ColorItem(color))
	{
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		using (Brush brush = new SolidBrush(colorable.AppliedColor))
		{
			graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
		}
	}
}
