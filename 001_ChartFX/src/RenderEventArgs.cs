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
	/// <summary>
	/// The size of the text in the font's own units. A gauge font is a fraction of a unit high,
	/// which GDI+ under Mono measures in whole units: it is measured a hundredfold and scaled back.
	/// </summary>
	public SizeF MeasureString(string text, GaugeFont font)
	{
		Font gdiFont = font.GdiFont;
		using(Font enlarged = new Font(gdiFont.FontFamily, gdiFont.Size * 100, gdiFont.Style, gdiFont.Unit))
		{
			// Measured without the device transform: libgdiplus would ask Pango for the font at its device size.
			GraphicsState state = m_graphics.Save();
			m_graphics.Graphics.ResetTransform();
			SizeF size = m_graphics.MeasureString(text, enlarged);
			m_graphics.Restore(state);
			return new SizeF(size.Width / 100, size.Height / 100);
		}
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
