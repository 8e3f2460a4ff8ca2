using System;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// The state of the root container of the graphical tree
/// </summary>
internal class RootRenderState : IClipScope
{
	private readonly Matrix transform;
	private readonly ElementNode owner;

	public RootRenderState(GaugeRenderer renderer, Matrix transform)
	{
		this.transform = transform.Clone();
		this.owner = renderer.RootContainer;
	}

	/// <summary>
	/// Dispose the resources held by this object
	/// </summary>
	public void Dispose()
	{
		transform.Dispose();
	}

	/// <summary>
	/// The node to which this object applies
	/// </summary>
	public GraphicNode Owner {get {return owner;}}

	/// <summary>
	/// The transform of the object
	/// </summary>
	public Matrix Transform {get {return transform;}}

	/// <summary>
	/// The transform of the object
	/// </summary>
	Matrix IClipScope.GetTransform()
	{
		return this.Transform;
	}

	public bool IsClipped
	{
		get{return true;}
	}

	/// <summary>
	/// The root state can not be changed
	/// </summary>
	public void ResetClip()
	{
		throw new InvalidOperationException();
	}

	/// <summary>
	/// The root state has no clip region
	/// </summary>
	public Region GetClip()
	{
		return null;
	}

	public bool IsVisibleClip
	{
		get{return true;}
	}

	/// <summary>
	/// The root state can not be clipped
	/// </summary>
	public void SetClip(Region clipRegion)
	{
		throw new InvalidOperationException();
	}
}
