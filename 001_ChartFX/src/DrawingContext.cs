using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.HitDetection;
using SysaVo.ChartFX.Base;

/// <summary>
/// A leaf of the graphical tree: it holds a shape and paints it
/// </summary>
internal abstract class DrawingContext : GraphicNode, IHitTestTargetBoundable
{
	private readonly IHitTestTarget target;
	private PropsFlags flags;
	private bool forceHighlight;

	protected DrawingContext() : this(null)
	{
	}

	protected DrawingContext(IHitTestTarget target)
	{
		this.target = target;
		Pass = LayerOrder.Default;
	}

	/// <summary>
	/// The element hit when the shape of the leaf is hit
	/// </summary>
	public IHitTestTarget Target()
	{
		return target;
	}

	IHitTestTarget IHitTestTargetBoundable.Target
	{
		get {return target;}
	}

	public PropsFlags Flags {get {return flags;}}

	public void AppendFlags(PropsFlags flags)
	{
		this.flags |= flags;
	}

	/// <summary>
	/// True when the shadow of the leaf is filled rather than outlined
	/// </summary>
	public bool ForceHighlight
	{
		get {return forceHighlight;}
		set {forceHighlight = value;}
	}

	/// <summary>
	/// The key under which painters cache what they computed for this leaf
	/// </summary>
	public object Key {get {return this;}}

	/// <summary>
	/// The areas covered by the leaf, used for hit testing, bounds and invalidation
	/// </summary>
	public virtual GraphicsPath[] Paths {get {return new GraphicsPath[0];}}

	/// <summary>
	/// The outline of what the leaf draws
	/// </summary>
	public virtual GraphicsPath Path {get {return null;}}

	public virtual ChildShape[] GetChildShapes()
	{
		return new ChildShape[0];
	}

	/// <summary>
	/// Recomputes the shape for the current transform
	/// </summary>
	public virtual void Recalculate(RenderEventArgs e)
	{
	}

	public override void PrepareRender(RenderEventArgs e)
	{
		Recalculate(e);
	}

	/// <summary>
	/// Paints the leaf when it is visible
	/// </summary>
	public void Draw(IGraphicsEx graphics)
	{
		if(Visible)
			OnPaint(graphics);
	}

	protected abstract void OnPaint(IGraphicsEx graphics);
}
