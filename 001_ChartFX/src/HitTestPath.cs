/*
 * Pairs a clip kind, exposed as Owner, with a path. The rectangle constructor builds its own path,
 * the other keeps the one passed in, and Dispose disposes either.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal class HitTestPath : IDisposable
{
	private readonly ClipKind m_kind;
	private readonly GraphicsPath m_path;
	public HitTestPath(ClipKind kind, RectangleF rect)
	{
		m_kind = kind;
		m_path = new GraphicsPath();
		m_path.AddRectangle(rect);
	}
	public HitTestPath(ClipKind kind, GraphicsPath path)
	{
		m_path = path;
		m_kind = kind;
	}
	public void Dispose()
	{
		m_path.Dispose();
	}
	public GraphicsPath Path
	{
		get { return m_path; }
	}
	public ClipKind Owner
	{
		get { return m_kind; }
	}
}
