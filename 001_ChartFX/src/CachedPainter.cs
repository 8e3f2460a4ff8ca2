/*
 * Keeps one CacheEntry per DrawingContext key, holding the element's path, bounds, unit scale,
 * fill flag and the transform in effect when it was built. RenderElement reuses the entry while
 * the current transform matches it; otherwise it disposes the entry and asks CreateEntry for a new
 * one. It then shifts drawing by a border offset and hands the entry to the subclass's DrawEntry.
 * Subclasses choose the alpha of the black paint, the pen width and the entry type. BuildPath
 * reads the same entry, so RenderElement must have run for that key first.
 */
using ChartFX.WinForms.Gauge;
using SysaVo.ChartFX.Base;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

internal abstract class CachedPainter: IDisposable
{
  /// <summary>
  /// The border offset is this fraction of the layout's width when horizontal, or of its height
  /// otherwise; a 400-pixel-wide horizontal layout gives 2.8 on both axes.
  /// </summary>
  const float m_borderWidthFactor = 0.007f;

  readonly BaseGauge m_gauge;
  /// <summary>
  /// Maps DrawingContext.Key to CacheEntry; the Hashtable indexer returns null for a key not yet
  /// cached, which RenderElement treats as a miss.
  /// </summary>
  readonly Hashtable m_cache;

  protected abstract byte GetAlpha();

  protected virtual float GetPenWidth(CacheEntry item)
  {
    return 1;
  }

  protected abstract void DrawEntry(CacheEntry item, IGraphicsEx graphics);

  internal CachedPainter(BaseGauge gauge)
  {
    m_gauge = gauge;
    m_cache = new Hashtable();
  }

  public void Dispose()
  {
    ClearCache();
  }

  private Color ForeColor
  {
    get { return Color.FromArgb(GetAlpha(), Color.Black); }
  }

  protected BaseGauge GetGauge()
  {
    return m_gauge;
  }

  PointF GetCompensatedBorderWidth(CacheEntry item)
  {
    int componentSize;
    if (m_gauge.RenderingSystem.GetOrientation2() == ChartFX.WinForms.Gauge.Customization.Orientation.Horizontal) componentSize = m_gauge.RenderingSystem.GetLayoutSize().Width;
    else componentSize = m_gauge.RenderingSystem.GetLayoutSize().Height;
    float borderWidth = m_borderWidthFactor * componentSize;
    return new PointF(borderWidth, borderWidth);
  }

  public GraphicsPath BuildPath(DrawingContext renderable)
  {
    CacheEntry cache = GetCache(renderable);
    // Returns a new path the caller owns: the clone goes through the cached transform, is shifted
    // by the border offset after it, then comes back through the inverse, so the offset ends up in
    // element units.
    GraphicsPath res = (GraphicsPath)cache.Path.Clone();
    Matrix transMatrix = cache.Transform.Clone();
    PointF borderWidth = GetCompensatedBorderWidth(cache);
    transMatrix.Translate(borderWidth.X, borderWidth.Y, MatrixOrder.Append);
    res.Transform(transMatrix);
    transMatrix.Dispose();
    transMatrix = cache.Transform.Clone();
    transMatrix.Invert();
    res.Transform(transMatrix);
    transMatrix.Dispose();
    return res;
  }

  public void ClearCache()
  {
    foreach(DictionaryEntry entry in m_cache)
    {
      CacheEntry item = (CacheEntry)entry.Value;
      item.Dispose();
    }
    m_cache.Clear();
  }

  private CacheEntry GetCache(DrawingContext renderable)
  {
    return (CacheEntry)m_cache[renderable.Key];
  }

  private void SetCache(DrawingContext renderable, CacheEntry item)
  {
    m_cache[renderable.Key] = item;
  }

  protected virtual CacheEntry CreateEntry(DrawingContext renderable, IGraphicsEx graphics)
  {
    return new CacheEntry(renderable, graphics);
  }

  protected Matrix GetRenderMatrix()
  {
    return m_gauge.RenderingSystem.GetBounds();
  }

  protected void DrawEntryShape(CacheEntry item, IGraphicsEx graphics)
  {
    if (!item.IsFilled())
    {
      using (Pen pen = new Pen(ForeColor, GetPenWidth(item)))
      {
        graphics.DrawPath(pen, item.Path);
      }
    }
    else
    {
      using (SolidBrush brush = new SolidBrush(ForeColor))
      {
        graphics.FillPath(brush, item.Path);
      }
    }
  }

  internal void RenderElement(DrawingContext renderable, IGraphicsEx graphics)
  {
    GraphicsState beginState = graphics.Save();
    CacheEntry item = GetCache(renderable);
    // An entry is rebuilt when it is missing, or when GaugeUtilities.MatricesEqual reports the
    // transform differs from the one it was built with; the old entry is disposed first.
    if (item == null || !GaugeUtilities.MatricesEqual(graphics.Transform, item.Transform))
    {
      if (item != null) item.Dispose();
      item = CreateEntry(renderable, graphics);
      SetCache(renderable, item);
    }

    PointF borderWidth = GetCompensatedBorderWidth(item);
    // Append applies the offset after the current transform, so it shifts in output units rather
    // than element units; the Restore below removes it again.
    graphics.TranslateTransform(borderWidth.X, borderWidth.Y, MatrixOrder.Append);
    DrawEntry(item, graphics);
    graphics.Restore(beginState);
  }

  protected class CacheEntry: IDisposable
  {
    readonly RectangleF m_bounds;
    readonly float m_pixel;
    readonly GraphicsPath m_path;
    readonly bool m_highlight;
    Matrix m_transform;

    /// <summary>
    /// Fields are copied by reference, so the new entry shares the original's path and transform.
    /// </summary>
    public CacheEntry(CacheEntry cache)
    {
      m_bounds = cache.Bounds;
      m_pixel = cache.Scale;
      m_path = cache.Path;
      m_highlight = cache.IsFilled();
      m_transform = cache.Transform;
    }

    public CacheEntry(DrawingContext renderable, IGraphicsEx graphics)
    {
      m_path = renderable.Path;
      m_bounds = m_path.GetBounds();
      m_pixel = AngleMath.Scale(1, graphics.Transform);
      m_highlight = renderable.ForceHighlight;
      m_transform = graphics.Transform;
    }

    public bool IsFilled()
    {
      return m_highlight;
    }

    public RectangleF Bounds
    {
      get { return m_bounds; }
    }

    public float Scale
    {
      get { return m_pixel; }
    }

    public GraphicsPath Path
    {
      get { return m_path; }
    }

    public Matrix Transform
    {
      get { return m_transform; }
    }

    /// <summary>
    /// Only the transform is released; the path, taken from the DrawingContext, is not disposed
    /// here.
    /// </summary>
    public virtual void Dispose()
    {
      m_transform.Dispose();
    }
  }
}
