/*
 * An IPaintable with no effect: it reports itself visible with empty bounds, and painting,
 * recording, committing and disposing do nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

internal sealed class FullStrategy : IPaintable
{
	public bool IsVisible()
	{
		return true;
	}

	public Rectangle GetBounds()
	{
		return Rectangle.Empty;
	}

	public void Paint(IGraphicsEx graphics)
	{
	}

	public void RecordPath(ElementNode node, GraphicsPath path, Matrix transform)
	{
	}

	public void CommitNode(ElementNode node)
	{
	}

	public void Dispose()
	{
	}
}
