using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// A node of the graphical tree: its place in the parent (offset, polar offset and size), the layer
/// it is drawn in, its visibility and the clip it applies to its subtree
/// </summary>
internal abstract class GraphicNode : ILeafElement, IDisposable
{
	private static LayerOrder[] layers;

	private ElementNode parent;
	private object tag;
	protected object element;
	private PointF location = PointF.Empty;
	private PolarPoint polar = PolarPoint.Empty;
	private float size = 1f;
	private LayerOrder pass;
	private bool visible = true;
	private bool ignoresParentClip;
	private HitTestPath clippingClosedPath;
	private bool transformChanged;

	/// <summary>
	/// The container holding this node
	/// </summary>
	public ElementNode Parent {get {return parent;}}

	public void SetOwner(ElementNode parent)
	{
		this.parent = parent;
	}

	/// <summary>
	/// The element that built this node
	/// </summary>
	public object Element {get {return element;}}

	public object Tag
	{
		get {return tag;}
		set {tag = value;}
	}

	/// <summary>
	/// The offset of the node in the coordinates of its parent
	/// </summary>
	public PointF Location
	{
		get {return location;}
		set {location = value; transformChanged = true;}
	}

	/// <summary>
	/// The rotation of the node (angle) and its offset along the rotated X axis (radius)
	/// </summary>
	public PolarPoint Polar
	{
		get {return polar;}
		set {polar = value; transformChanged = true;}
	}

	/// <summary>
	/// The scale of the node relative to its parent
	/// </summary>
	public float Size
	{
		get {return size;}
		set {size = value; transformChanged = true;}
	}

	/// <summary>
	/// The layer in which the node is drawn; 0 visits the node in every layer
	/// </summary>
	public LayerOrder Pass
	{
		get {return pass;}
		set {pass = value;}
	}

	public bool Visible
	{
		get {return visible;}
		set {visible = value;}
	}

	/// <summary>
	/// True when the clips of the parents don't apply to this node
	/// </summary>
	public bool IgnoresParentClip
	{
		get {return ignoresParentClip;}
		set {ignoresParentClip = value;}
	}

	/// <summary>
	/// The path that clips this node and its subtree
	/// </summary>
	public HitTestPath ClippingClosedPath
	{
		get {return clippingClosedPath;}
		set
		{
			if(clippingClosedPath != null && clippingClosedPath != value)
				clippingClosedPath.Dispose();
			clippingClosedPath = value;
		}
	}

	/// <summary>
	/// True when the offset or the size changed since the transform was last accepted
	/// </summary>
	public bool TransformChanged {get {return transformChanged;}}

	public void AcceptTransform()
	{
		transformChanged = false;
	}

	/// <summary>
	/// Multiplies the transform of the parent by the transform of this node
	/// </summary>
	public void ApplyTransform(Matrix transform)
	{
		transform.Translate(location.X, location.Y);
		if(polar != PolarPoint.Empty)
		{
			transform.Rotate(polar.Angle);
			transform.Translate(polar.Radius, 0f);
		}
		if(size != 1f)
			transform.Scale(size, size);
	}

	/// <summary>
	/// The layers in the order they are drawn
	/// </summary>
	public static LayerOrder[] GetLayers()
	{
		if(layers == null)
		{
			ArrayList list = new ArrayList();
			foreach(LayerOrder layer in Enum.GetValues(typeof(LayerOrder)))
				if(layer != 0 && !list.Contains(layer))
					list.Add(layer);
			layers = (LayerOrder[])list.ToArray(typeof(LayerOrder));
		}
		return layers;
	}

	/// <summary>
	/// Brings the node up to date before it is drawn
	/// </summary>
	public abstract void PrepareRender(RenderEventArgs e);

	public virtual void Dispose()
	{
		ClippingClosedPath = null;
	}

	float ILeafElement.GetWidth()
	{
		return Size;
	}

	void ILeafElement.SetWidth(float width)
	{
		Size = width;
	}

	PolarPoint ILeafElement.GetOutline()
	{
		return Polar;
	}

	void ILeafElement.SetOutline(PolarPoint outline)
	{
		Polar = outline;
	}

	PointF ILeafElement.GetOffset()
	{
		return Location;
	}

	void ILeafElement.SetOffset(PointF offset)
	{
		Location = offset;
	}
}
