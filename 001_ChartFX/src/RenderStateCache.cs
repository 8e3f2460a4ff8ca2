using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Holds the render state of every node of the graphical tree
/// </summary>
internal class RenderStateCache : IDisposable
{
	private readonly Hashtable states;
	private readonly GaugeRenderer renderer;

	public RenderStateCache(GaugeRenderer renderer, Matrix transform)
	{
		states = new Hashtable();
		this.renderer = renderer;
		states[this.renderer.RootContainer] = new RootRenderState(renderer, transform);
	}

	/// <summary>
	/// The transform of the root container
	/// </summary>
	public Matrix RootTransform {get {return GetRootState().GetTransform();}}

	/// <summary>
	/// The surface drawn on, in device coordinates
	/// </summary>
	public RectangleF Area
	{
		get { return new RectangleF(PointF.Empty, renderer.Host.GetOrientation().SurfaceSize()); }
	}

	public IClipScope GetRootState()
	{
		return GetState(renderer.RootContainer);
	}

	/// <summary>
	/// Returns the state of the node, creating it when needed
	/// </summary>
	public IClipScope GetState(GraphicNode node)
	{
		IClipScope state = (IClipScope)states[node];
		if (state == null)
		{
			state = new CachedRenderState(this, node);
			states[node] = state;
		}
		return state;
	}

	public void Dispose()
	{
		foreach (DictionaryEntry entry in states)
			((IClipScope)entry.Value).Dispose();
		states.Clear();
	}

	public int Count {get {return states.Count;}}

	/// <summary>
	/// Removes the state of the node and of all of its children
	/// </summary>
	public void RemoveState(GraphicNode node)
	{
		if (node is ElementNode)
		{
			ElementNode container = (ElementNode)node;
			foreach (GraphicNode child in container.Children)
				RemoveState(child);
		}
		IClipScope state = (IClipScope)states[node];
		if (state != null)
		{
			state.Dispose();
			states.Remove(node);
		}
	}
}
