/*
 * Runs a preparation pass over the tree. Every node gets PrepareRender with its cached transform,
 * and changed node transforms are pushed back into the state cache. The paths drawn inside
 * invalidating containers are handed to an IPaintable strategy that collects the invalidated area.
 * A container can ask from Pop to be walked again, and each repeat receives a higher pass count.
 */
using System.Collections;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

/// <summary>
/// Prepares the nodes for rendering and collects the invalidated area. Based on the current settings of the graphical object
/// </summary>
internal class InvalidatedRegionRenderer : IGraphicsVisitor
{
	#region Enumerations (1) 

	/// <summary>
	/// The enumerations of invalidated region types based on algorithm
	/// </summary>
	public enum InvalidatedRegionStategyType
	{
		/// <summary>
		/// Choose the most efficient algorithm (based on the settings of the application)
		/// </summary>
		UseStrategyDefinedInSettings = 1,
		/// <summary>
		/// Don't use an algorithm
		/// </summary>
		NoStrategy = 0
	}

	#endregion Enumerations 

	#region Fields (4) 

	private IGraphicsEx graphics;
	private GaugeRenderer renderer;
	private IPaintable strategy;
	private readonly Hashtable passCounts = new Hashtable();

	#endregion Fields 

	#region Constructors (1) 

	/// <summary>
	/// Constructor for the InvalidatedRegionRenderer
	/// </summary>
	/// <param name="graphics"></param>
	/// <param name="type"></param>
	/// <param name="renderer"></param>
	public InvalidatedRegionRenderer(IGraphicsEx graphics, InvalidatedRegionStategyType type, GaugeRenderer renderer)
	{
		this.graphics = graphics;
		this.renderer = renderer;
		// IncrementalStrategy is used only when the caller asks for the settings-defined strategy
		// and the global performance flags include OptimizeInvalidation. In every other case
		// FullStrategy is used.
		if(type == InvalidatedRegionStategyType.UseStrategyDefinedInSettings && (GlobalSettings.Instance.Performance & RenderFlags.OptimizeInvalidation) != 0)
				this.strategy = new IncrementalStrategy();
		else
			this.strategy = new FullStrategy();
	}

	#endregion Constructors 

	#region Properties (1) 

	public IPaintable Strategy {get {return strategy;}}

	#endregion Properties 

	#region Methods (9) 

	private void Prepare(GraphicNode node, IClipScope state)
	{
		node.PrepareRender(new RenderEventArgs(state.GetTransform(), graphics, renderer));
	}

	bool IGraphicsVisitor.Push(ElementNode node, IClipScope state, TreeWalker walker)
	{
		if(!CanContainBeInvalidated(node))
			return false;

		// The walker makes the first invalidating container it meets current just before calling
		// Push. So this branch runs for that container and records every path below it, with its
		// cached transform, before committing it.
		if(walker.CurrentContainer == node)
		{
			IncludeNode(node, walker);
			strategy.CommitNode(node);
		}

		Prepare(node, state);
		// ResetClip on a cached state recomputes its transform from the parent, so the new node
		// transform takes effect before the children are visited.
		if(node.TransformChanged)
			state.ResetClip();
		node.AcceptTransform();
		return node.Visible;
	}

	private bool CanContainBeInvalidated(ElementNode node)
	{
		return true;
	}

	private int GetPassCount(ElementNode node)
	{
		// A node that was never repeated is on pass 1. Each repeat raises the stored count, so a
		// node repeated twice sees passes 1, 2 and 3.
		int passCount = 1;
		if(passCounts.ContainsKey(node))
			passCount = (int)passCounts[node];
		return passCount;
	}

	bool IGraphicsVisitor.Pop(ElementNode node, IClipScope state, TreeWalker walker)
	{
		if(!CanContainBeInvalidated(node))
			return false;

		int passCount = GetPassCount(node);
		IndexedRenderEventArgs args = new IndexedRenderEventArgs(state.GetTransform(), graphics, renderer, passCount);
		node.PrepareRender(args);
		if(node.TransformChanged)
		{
			ResetStates(node, walker.States);
			node.AcceptTransform();
		}
		// Returning true makes the walker push, traverse and pop this container again.
		if(args.RepeatRequested)
		{
			if(passCounts.ContainsKey(node))
				passCounts[node] = (int)passCounts[node] + 1;
			else
				passCounts[node] = 2;
		}
		return args.RepeatRequested;
	}

	/// <summary>
	/// Parents are reset before their children because each cached state clones its parent's
	/// transform. ElementNode children are reset a second time by the recursive call.
	/// </summary>
	private void ResetStates(ElementNode node, RenderStateCache cache)
	{
		cache.GetState(node).ResetClip();
		foreach(GraphicNode child in node.Children)
		{
			cache.GetState(child).ResetClip();
			if(child is ElementNode)
				ResetStates((ElementNode)child, cache);
		}
	}

	private void IncludeNode(GraphicNode node, TreeWalker walker)
	{
		if(node is ElementNode)
		{
			ElementNode container = (ElementNode)node;
			foreach(GraphicNode child in container.Children)
				IncludeNode(child, walker);
		}
		else
		{
			// Every node that is not a container is treated as a DrawingContext here.
			DrawingContext context = (DrawingContext)node;
			foreach(GraphicsPath path in context.Paths)
				strategy.RecordPath(walker.CurrentContainer, path, walker.States.GetState(context).GetTransform());
		}
	}

	void IGraphicsVisitor.Draw(DrawingContext node, IClipScope state, TreeWalker walker)
	{
		Prepare(node, state);
		// Paths, including the outline Path when present, are recorded only inside an invalidating
		// container. Outside one, the node is only prepared.
		if(walker.CurrentContainer != null)
		{
			foreach(GraphicsPath path in node.Paths)
				strategy.RecordPath(walker.CurrentContainer, path, state.GetTransform());
			GraphicsPath outline = node.Path;
			if(outline != null)
				strategy.RecordPath(walker.CurrentContainer, outline, state.GetTransform());
		}
	}

	public TreeWalker CreateTraversal(RenderStateCache cache)
	{
		VisitorContext context = new VisitorContext(cache, this);
		context.SetStopRequested(true);
		context.SetDryRun(true);
		return new TreeWalker(context);
	}

	#endregion Methods 
}
