using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.VectorialEngine;

/// <summary>
/// The container node of the graphical tree. Its element rebuilds the children on every update
/// </summary>
internal class ElementNode : GraphicNode
{
	private readonly GraphicNodeCollection children;
	private readonly MaskTypes masks;
	private readonly string name;
	private bool isRoot;
	private bool isInvalidating;
	private bool enabled = true;

	/// <summary>
	/// Raised when the node is prepared for rendering, before its children
	/// </summary>
	public event NodeUpdateHandler Update;

	/// <summary>
	/// Raised after the children were prepared; the handler may ask for another pass
	/// </summary>
	public event IndexedRenderHandler PostUpdate;

	public ElementNode()
	{
		children = new GraphicNodeCollection(this);
	}

	public ElementNode(MaskTypes masks, string name) : this()
	{
		this.masks = masks;
		this.name = name;
	}

	public GraphicNodeCollection Children {get {return children;}}

	public MaskTypes Masks {get {return masks;}}

	public string Name {get {return name;}}

	public void SetOwner(ITreeElement element)
	{
		this.element = element;
	}

	public bool IsRoot
	{
		get {return isRoot;}
		set {isRoot = value;}
	}

	/// <summary>
	/// True while the area of this node is being invalidated
	/// </summary>
	public bool IsInvalidating
	{
		get {return isInvalidating;}
		set {isInvalidating = value;}
	}

	/// <summary>
	/// A node with its own layer draws its whole subtree, layer by layer, in that layer
	/// </summary>
	public bool IsLayered {get {return Pass != 0;}}

	public bool Enabled
	{
		get {return enabled;}
		set {enabled = value;}
	}

	public override void PrepareRender(RenderEventArgs e)
	{
		IndexedRenderEventArgs indexed = e as IndexedRenderEventArgs;
		if(indexed == null)
			ArrangeContent(e);
		else if(PostUpdate != null)
			PostUpdate(this, indexed);
	}

	/// <summary>
	/// Rebuilds the children
	/// </summary>
	public virtual void ArrangeContent(RenderEventArgs e)
	{
		if(Update != null)
			Update(this, e);
	}

	public override void Dispose()
	{
		children.Clear();
		base.Dispose();
	}
}
