/*
 * Renders a gauge's element tree in passes that share one cached set of render states. The
 * constructor places the given element under a new root node and listens for host size changes and
 * resource library clears, both of which force a full rebuild through Invalidate. Prepare must run
 * before Paint, HitTest and the transform queries: it builds the RenderStateCache by traversing
 * the tree, and every later pass creates its traversal from that cache. Invalidate either redraws
 * only the region of one element and drops that element's cached states, or discards the whole
 * cache and sets the flag that makes Prepare rebuild it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using ChartFX.WinForms.Gauge.Customization;
using SysaVo.ChartFX.Base;

internal class GaugeRenderer : IDisposable
{
	private ElementNode m_root;
	private GaugeRenderer2 m_host;
	private RenderStateCache m_states;
	private GdiCacheRegistry m_gdiCache;
	private IPaintable m_paintable;
	private bool m_needsBuild = true;
	private bool m_rendered = false;

	public event InvalidateHandler Invalidating;

	public GaugeRenderer(GaugeRenderer2 io_host, ElementNode io_element, Type io_type)
	{
		m_root = new ElementNode();
		m_root.Tag = this;
		m_root.Children.Add(io_element);
		m_root.IsRoot = true;
		m_host = io_host;
		m_gdiCache = new GdiCacheRegistry();
		m_host.AddSizeChangedHandler(this.OnHostSizeChanged);
		ResourceLibrary.Current.ClearComplete += this.OnResourceLibraryClear;
	}
	private void OnResourceLibraryClear(object sender, EventArgs e)
	{
		this.Invalidate(null);
	}
	public void Dispose()
	{
		m_host.RemoveSizeChangedHandler(this.OnHostSizeChanged);
		ResourceLibrary.Current.ClearComplete -= this.OnResourceLibraryClear;
		this.ClearStates();
		m_gdiCache.Dispose();
		this.Paintable = null;
		m_root.Dispose();
	}
	public GaugeRenderer2 Host
	{
		get { return m_host; }
	}
	public GdiCacheRegistry GdiCache
	{
		get { return m_gdiCache; }
	}
	public ElementNode RootContainer
	{
		get { return m_root; }
	}
	private void ClearStates()
	{
		if(m_states != null)
		{
			m_states.Dispose();
			m_states = null;
		}
	}
	private void OnHostSizeChanged(object sender, EventArgs e)
	{
		this.Invalidate(null);
	}
	private bool CanInvalidateRegion
	{
		get
		{
			return (GlobalSettings.Instance.Performance & RenderFlags.InvalidateRegions) != 0
				&& m_host.GetOrientation().SupportsRegionInvalidation;
		}
	}
	/// <summary>
	/// A subscriber to Invalidating can set Handled to skip everything below. The partial path
	/// needs region invalidation enabled in settings and supported by the orientation, a specific
	/// element, and a state cache that is already built. In every other case Invalidate repaints
	/// everything, clears the cache and leaves the rebuild to the next Prepare.
	/// </summary>
	public void Invalidate(ElementNode element)
	{
		RenderPassEventArgs args = new RenderPassEventArgs(element);
		if(Invalidating != null) Invalidating(this, args);
		if(args.Handled) return;
		if(this.CanInvalidateRegion && element != null && !m_needsBuild && m_states != null)
		{
			IGraphicsEx graphics = null;
			try
			{
				ArrayList children = new ArrayList();
				children.AddRange(element.Children);
				graphics = m_host.GetOrientation().CreateGraphics();
				InvalidatedRegionRenderer renderer = new InvalidatedRegionRenderer(graphics,
					InvalidatedRegionRenderer.InvalidatedRegionStategyType.UseStrategyDefinedInSettings, this);
				element.IsInvalidating = true;
				renderer.CreateTraversal(m_states).Visit(element.Parent);
				element.IsInvalidating = false;
				if(renderer.Strategy.IsVisible())
					m_host.GetOrientation().Invalidate();
				else
					m_host.GetOrientation().Invalidate(renderer.Strategy.GetBounds());
				this.Paintable = renderer.Strategy;
				// This removes the cached states of the element and its direct children, taken
				// from the snapshot made before the traversal, so the next traversal recomputes
				// them. The rest of the cache and the rebuild flag stay as they are.
				m_states.RemoveState(element);
				foreach(GraphicNode node in children)
					m_states.RemoveState(node);
			}
			finally
			{
				if(graphics != null) graphics.Dispose();
			}
		}
		else
		{
			m_host.GetOrientation().Invalidate();
			this.ClearStates();
			m_needsBuild = true;
			this.Paintable = null;
		}
	}
	private IPaintable Paintable
	{
		get { return m_paintable; }
		set
		{
			if(m_paintable != null) m_paintable.Dispose();
			m_paintable = value;
		}
	}
	/// <summary>
	/// Does nothing unless a rebuild is pending. With an empty host no state cache is created, yet
	/// the flag is still cleared.
	/// </summary>
	public void Prepare(IGraphicsEx graphics)
	{
		if(m_needsBuild)
		{
			// The library is cleared before the state cache is created. OnResourceLibraryClear
			// calls Invalidate(null) on ClearComplete, so if that event fires during Clear, its
			// reset of the flag and cache happens before they are rebuilt below.
			if(GlobalSettings.Instance.ClearCacheAfterUpdating)
				ResourceLibrary.Current.Clear();
			if(!m_host.IsEmpty())
			{
				GraphicsState state = graphics.Save();
				m_host.ApplyRenderState(graphics);
				m_states = new RenderStateCache(this, graphics.Transform);
				InvalidatedRegionRenderer renderer = new InvalidatedRegionRenderer(graphics,
					InvalidatedRegionRenderer.InvalidatedRegionStategyType.NoStrategy, this);
				renderer.CreateTraversal(m_states).Visit(this);
				this.Paintable = renderer.Strategy;
				graphics.Restore(state);
			}
			m_needsBuild = false;
		}
	}
	public void Prepare()
	{
		IGraphicsEx graphics = m_host.GetOrientation().CreateGraphics();
		if(graphics != null)
		{
			this.Prepare(graphics);
			graphics.Dispose();
		}
	}
	public void Paint(IGraphicsEx graphics)
	{
		this.Paint(graphics, RectangleF.Empty);
	}
	public void Paint(IGraphicsEx graphics, RectangleF clip)
	{
		DrawingContext[] matches = new DrawingContext[0];
		// A partial paint needs region invalidation, a non-empty clip, and a clip whose size
		// differs from the host's layout size. A clip matching the layout size, or
		// RectangleF.Empty from the one-argument overload, is painted with an empty match array.
		if(this.CanInvalidateRegion && clip != RectangleF.Empty && clip.Size != m_host.GetLayoutSize())
		{
			RegionIntersectionCollector collector = new RegionIntersectionCollector(clip);
			collector.CreateTraversal(m_states).Visit(m_root);
			matches = collector.GetMatches();
		}
		GraphicsState state = graphics.Save();
		m_host.ApplyRenderState(graphics);
		FilteredPainter painter = new FilteredPainter(graphics, matches);
		painter.CreateTraversal(m_states).Visit(m_root);
		// The brush caches of every registry entry are released after each paint, while the
		// entries themselves are kept.
		this.GdiCache.DisposeGdiCache();
		m_needsBuild = false;
		if(GlobalSettings.Instance.XmlTreeTraceEnabled)
		{
			XmlTreeExporter exporter = new XmlTreeExporter(graphics.Transform);
			exporter.CreateTraversal(m_states).Visit(m_root);
			FileInfo file = GaugeUtilities.CreateLogFile("tree");
			if(file != null) exporter.Save(file.FullName);
		}
		graphics.Restore(state);
		m_rendered = true;
	}
	public bool HasRendered
	{
		get { return m_rendered; }
	}
	public HitTestEntryCollection HitTest(Point point)
	{
		if(m_needsBuild)
			return new HitTestEntryCollection();
		PointHitTester tester = new PointHitTester(point);
		tester.CreateTraversal(m_states).Visit(m_root);
		return tester.Entries;
	}
	public HitTestCollection GetBounds(ElementNode element)
	{
		BoundsCollector collector = new BoundsCollector(element);
		collector.CreateTraversal(m_states).Visit(element);
		return collector.Collector;
	}
	public Matrix GetNodeTransform(ElementNode node)
	{
		return m_states.GetState(node).Transform.Clone();
	}
	/// <summary>
	/// Returns the inverse of to's transform with from's transform prepended, so a point goes
	/// through from's transform and then back through to's inverse. Example: if from scales by 2
	/// and to by 4, the result scales by 0.5, so (1,0) in from's space, which is (2,0) on the
	/// device, becomes (0.5,0) in to's space.
	/// </summary>
	public Matrix GetTransform(ElementNode from, ElementNode to)
	{
		Matrix fromTransform = m_states.GetState(from).Transform;
		Matrix toTransform = m_states.GetState(to).Transform;
		Matrix ret = toTransform.Clone();
		ret.Invert();
		ret.Multiply(fromTransform, MatrixOrder.Prepend);
		return ret;
	}
}

/// <summary>
/// Target is the element given to Invalidate, or null for a full invalidation.
/// </summary>
internal sealed class RenderPassEventArgs : EventArgs
{
	private bool m_handled;
	private ElementNode m_target;
	public RenderPassEventArgs(ElementNode target)
	{
		m_target = target;
	}
	public bool Handled
	{
		get { return m_handled; }
		set { m_handled = value; }
	}
	public ElementNode Target
	{
		get { return m_target; }
	}
}
