/*
 * Draws a cross of the given size and color at a fixed center by delegating to SvgUtils.DrawCross.
 */
using System.Drawing;
using SysaVo.ChartFX.Base;

internal sealed class CrossMarker : DrawingContext
{
	private readonly Color color;

	private readonly float size;

	private readonly PointF center;

	public CrossMarker(PointF center, float size, Color color)
	{
		this.center = center;
		this.size = size;
		this.color = color;
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		SvgUtils.DrawCross(graphics, center, size, color);
	}
}
