/*
 * Caches drawing data per resource. GdiCacheRegistry keys GdiCacheEntry objects by resource name
 * and creates one on first request, so two keys with the same name share an entry. It disposes and
 * drops every entry when the resource library raises ClearComplete or when the registry is
 * disposed. DisposeGdiCache only empties each entry's brush cache and keeps the entries. Each
 * entry builds its VectorialRenderer layout from the resource id on first use, reads its size,
 * centre and shapes from that layout, and draws through it with its own brush cache.
 */
using System;
using System.Drawing;

using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

internal sealed class GdiCacheRegistry : IHasGdiCache, IDisposable
{
	private readonly System.Collections.Hashtable m_cache = new System.Collections.Hashtable();
	public GdiCacheRegistry()
	{
		ResourceLibrary.Current.ClearComplete += this.OnResourceLibraryClear;
	}
	private void OnResourceLibraryClear(object sender, System.EventArgs e)
	{
		this.Clear();
	}
	public bool Contains(ResourceKey resourceId)
	{
		return m_cache.ContainsKey(resourceId.Name);
	}
	public void DisposeGdiCache()
	{
		foreach(System.Collections.DictionaryEntry kv in m_cache)
			((GdiCacheEntry)kv.Value).DisposeGdiCache();
	}
	private void Clear()
	{
		foreach(System.Collections.DictionaryEntry kv in m_cache)
			((GdiCacheEntry)kv.Value).Dispose();
		m_cache.Clear();
	}

	public void Dispose()
	{
		this.Clear();
		ChartFX.WinForms.Gauge.Customization.ResourceLibrary.Current.ClearComplete -= this.OnResourceLibraryClear;
	}
	public GdiCacheEntry GetEntry(ResourceKey resourceId)
	{
		// A missing name gets a new entry stored under that name, so repeated calls return the
		// same instance until the cache is cleared.
		GdiCacheEntry ret = m_cache[resourceId.Name] as GdiCacheEntry;
		if(ret == null)
		{
			ret = new GdiCacheEntry(resourceId);
			m_cache[resourceId.Name] = ret;
		}
		return ret;
	}
	public GdiCacheEntry GetEntry(string resourceName)
	{
		return this.GetEntry(new ResourceKey(resourceName));
	}
}
internal sealed class GdiCacheEntry : IDisposable, IHasGdiCache
{
	private VectorialRenderer m_styleDesc = null;
	private readonly IResourceId m_resourceId;
	private readonly BrushCache m_brushCache;

	private bool disposed = false;

	public GdiCacheEntry(IResourceId resourceId)
	{
		m_resourceId = resourceId;
		m_brushCache = new BrushCache();
	}

	/// <summary>
	/// Releases only the brushes and keeps the layout for the next paint, whereas Dispose also
	/// drops the layout.
	/// </summary>
	public void DisposeGdiCache()
	{
		m_brushCache.Dispose();
	}
	
	public void Dispose()
	{
		DisposeGdiCache();
		if(m_styleDesc != null)
		{
			m_styleDesc.Dispose();
			m_styleDesc = null;
		}
		disposed = true;
	}

	public DrawingContext CreateShape(IHitTestTarget target, IColorable colorable)
	{
		return new BorderMaskTreeItem(target, colorable, this);
	}

	public DrawingContext CreateShape(IHitTestTarget target, IColorable colorable, FillDirection fillType, ExtremityProjection borderType)
	{
		return new BorderMaskTreeItem(target, colorable, this, fillType, borderType);
	}
	public Orientation Orientation
	{
		get
		{
			return m_resourceId.Orientation;
		}
	}
	public VectorialRenderer Layout
	{
		get
		{
			if(m_styleDesc == null)
				m_styleDesc = m_resourceId.CreateStyleDesc();
			return m_styleDesc;
		}
	}
	public PointF Origin
	{
		get
		{
			return m_resourceId.ImageOffset;
		}
	}
	internal ChildShape[] Images
	{
		get
		{
			return m_resourceId.Images;
		}
	}
	public SizeF Size
	{
		get
		{
			return this.Layout.Size;
		}
	}
	/// <summary>
	/// False when the layout has no shapes or none of them is enabled.
	/// </summary>
	public bool HasVisibleItems
	{
		get
		{
			foreach(ShapePath path in this.Layout.Shapes)
				if(path.IsEnabled()) return true;
			return false;
		}
	}
	public PointF Center
	{
		get
		{
			return this.Layout.Location;
		}
	}
	internal ShapePathCollection Items
	{
		get
		{
			return this.Layout.Shapes;
		}
	}
	internal void DrawImageItems(IGraphicsEx painter, MaskCollection masks, StyleCache context)
	{
		VectorialRenderer renderer = this.Layout;
		renderer.RenderShapes(painter, m_brushCache, context, masks);
	}
	/// <summary>
	/// This overload uses a fresh StyleCache that is disposed as soon as the shapes are drawn.
	/// </summary>
	internal void DrawImageItems(IGraphicsEx painter, MaskCollection masks)
	{
		using(StyleCache context = new StyleCache())
		{
			this.DrawImageItems(painter, masks, context);
		}
	}
	internal MaskCollection CreateRenderRequest()
	{
		return this.Layout.CreateRenderRequest();
	}
}
