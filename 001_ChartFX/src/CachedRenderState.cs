using System.Drawing;
using System.Drawing.Drawing2D; //Matrix

/// <summary>
/// The cached geometry and clip state of a single node
/// </summary>
internal class CachedRenderState : IClipScope
{
	private Matrix transform;
	private Region clipRegion;
	private bool hasRegionChanged;
	private readonly GraphicNode node;
	private readonly RenderStateCache cache;

	public CachedRenderState(RenderStateCache cache, GraphicNode node)
	{
		this.node = node;
		this.cache = cache;
		this.hasRegionChanged = false;
		RecomputeTransform();
	}

	/// <summary>
	/// Dispose the resources held by this object
	/// </summary>
	public void Dispose()
	{
		if (transform != null)
			transform.Dispose();
		if (clipRegion != null)
			clipRegion.Dispose();
	}

	/// <summary>
	/// The node to which this object applies
	/// </summary>
	public GraphicNode Owner {get {return node;}}

	/// <summary>
	/// The transform of the object
	/// </summary>
	public Matrix Transform {get {return transform;}}

	/// <summary>
	/// The transform of the object
	/// </summary>
	Matrix IClipScope.GetTransform()
	{
		return Transform;
	}

	private IClipScope ParentState()
	{
		return cache.GetState(node.Parent);
	}

	/// <summary>
	/// Accepts a new geometry state based on the changes defined in the node
	/// </summary>
	public void RecomputeTransform()
	{
		if (transform != null)
			transform.Dispose();
		transform = ParentState().GetTransform().Clone();
		node.ApplyTransform(transform);
	}

	/// <summary>
	/// Accepts a new geometry state based on the changes defined in the node
	/// </summary>
	void IClipScope.ResetClip()
	{
		RecomputeTransform();
	}

	/// <summary>
	/// Returns true if this state has a transform
	/// </summary>
	public bool HasClipRegion
	{
		get{return transform != null;}
	}

	/// <summary>
	/// Returns true if this state has a transform
	/// </summary>
	bool IClipScope.IsClipped
	{
		get{return HasClipRegion;}
	}

	/// <summary>
	/// Returns the clip region assigned to this state
	/// </summary>
	public Region ClipRegion
	{
		get{return clipRegion;}
	}

	/// <summary>
	/// Returns the clip region assigned to this state
	/// </summary>
	Region IClipScope.GetClip()
	{
		return ClipRegion;
	}

	/// <summary>
	/// Adds a clip region to the attributes
	/// </summary>
	public void SetClip(Region clipRegion)
	{
		Region previousRegion = this.clipRegion;
		this.clipRegion = clipRegion == null ? null : clipRegion.Clone();
		if (previousRegion != null)
			previousRegion.Dispose();
		this.hasRegionChanged = true;
	}

	/// <summary>
	/// Returns true if a clip region has been assigned
	/// </summary>
	public bool HasClipRegionChanged
	{
		get
		{
			return hasRegionChanged;
		}
	}

	/// <summary>
	/// Returns true if a clip region has been assigned
	/// </summary>
	bool IClipScope.IsVisibleClip
	{
		get{return HasClipRegionChanged;}
	}
}
