using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ChartFX.WinForms.Gauge;
using SysaVo.ChartFX.Base;

internal class RenderEventArgs : EventArgs
{
	private readonly Matrix m_transform;
	private readonly IGraphicsEx m_graphics;
	private readonly GaugeRenderer m_renderer;
	public RenderEventArgs(Matrix transform, IGraphicsEx graphics, GaugeRenderer renderer)
	{
		m_transform = transform;
		m_graphics = graphics;
		m_renderer = renderer;
	}
	public Matrix Transform
	{
		get { return m_transform; }
	}
	public GdiCacheRegistry GdiCache
	{
		get { return m_renderer.GdiCache; }
	}
	public HitTestCollection GetBounds(ElementNode element)
	{
		return m_renderer.GetBounds(element);
	}
	public Matrix GetTransform(ElementNode from, ElementNode to)
	{
		return m_renderer.GetTransform(from, to);
	}
	public SizeF MeasureString(string text, GaugeFont font)
	{
		return m_graphics.MeasureString(text, font.GdiFont);
	}
}

internal class IndexedRenderEventArgs : RenderEventArgs
{
	private bool m_repeatRequested;
	private readonly int m_index;
	public IndexedRenderEventArgs(Matrix transform, IGraphicsEx graphics, GaugeRenderer renderer, int index)
		: base(transform, graphics, renderer)
	{
		m_index = index;
	}
	public int Index
	{
		get { return m_index; }
	}
	/// <summary>
	/// Set by an update handler that needs another pass over the node
	/// </summary>
	public bool RepeatRequested
	{
		get { return m_repeatRequested; }
		set { m_repeatRequested = value; }
	}
}
