/*
 * Paints drawing nodes onto an IGraphicsEx during a traversal that runs every layer in order and
 * keeps clip regions. It paints either every node or only those passed to the constructor,
 * applying each node's cached transform and clip before the node draws.
 */
using System;
using System.Collections;
using SysaVo.ChartFX.Base;

/// <summary>
/// A render object
/// </summary>
internal sealed class FilteredPainter : IGraphicsVisitor
{
	#region Fields (2) 

	private IGraphicsEx graphics;
	private Hashtable nodesToRenderTable;

	#endregion Fields 

	#region Constructors (1) 

	public FilteredPainter(IGraphicsEx graphics, DrawingContext[] nodesToRender)
	{
		this.graphics = graphics;
		// An empty array leaves the table null, which Draw treats as "render everything". The
		// table is only used as a set.
		if (nodesToRender.Length > 0)
		{
			nodesToRenderTable = new Hashtable();
			foreach (DrawingContext node in nodesToRender)
				nodesToRenderTable[node] = node;
		}
	}

	#endregion Constructors 

	#region Methods (4) 

	void IGraphicsVisitor.Draw(DrawingContext node, IClipScope graphics, TreeWalker walker)
	{
		if (nodesToRenderTable == null || nodesToRenderTable.Contains(node))
		{
			this.graphics.Transform = graphics.GetTransform();
			if (graphics.GetClip() != null)
				this.graphics.Clip = graphics.GetClip().Clone();
			node.Draw(this.graphics);
			// Clearing the clip after each node keeps a node without a clip from inheriting the
			// previous node's region.
			this.graphics.Clip = null;
		}
	}

	bool IGraphicsVisitor.Push(ElementNode node, IClipScope state, TreeWalker walker)
	{
		return true;
	}

	bool IGraphicsVisitor.Pop(ElementNode node, IClipScope state, TreeWalker walker)
	{
		return false;
	}

	public TreeWalker CreateTraversal(RenderStateCache cache)
	{
		VisitorContext context = new VisitorContext(cache, this);
		context.SetDryRun(false);
		context.SetStopRequested(false);
		return new TreeWalker(context);
	}

	#endregion Methods 
}
