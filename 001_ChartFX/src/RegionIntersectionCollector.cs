/*
 * Collects, in traversal order, the drawing nodes whose path bounds overlap a rectangle given in
 * device space. It does this during a single pass over all layers that still maintains clip
 * regions.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Graphic visitor used to return a list of nodes which intersect the specified invalidated
/// rectangle (passed via constructor)
/// </summary>
internal class RegionIntersectionCollector : IGraphicsVisitor
{
	#region Fields (2) 

	private ArrayList atomicNodes;
	private RectangleF invalidatedRegion;

	#endregion Fields 

	#region Constructors (1) 

	/// <summary>
	/// Constructor for the RegionIntersectionCollector object
	/// </summary>
	/// <param name="invalidateRegion"></param>
	public RegionIntersectionCollector(RectangleF invalidateRegion)
	{
		this.invalidatedRegion = invalidateRegion;
		atomicNodes = new ArrayList();
	}

	#endregion Constructors 

	#region Methods (5) 

	/// <summary>
	/// The nodes intersecting the invalidated rectangle
	/// </summary>
	public DrawingContext[] GetMatches()
	{
		return (DrawingContext[])atomicNodes.ToArray(typeof(DrawingContext));
	}

	void IGraphicsVisitor.Draw(DrawingContext node, IClipScope state, TreeWalker walker)
	{
		bool performRemoval = false;
		// A node with a NoClip clipping path under a clip is skipped when no part of the rectangle
		// lies inside that clip, after the clip is mapped through the node's transform.
		if(state.GetClip() != null && node.ClippingClosedPath != null && node.ClippingClosedPath.Owner == ClipKind.NoClip)
		{
			using(Region transformedClipRegion = state.GetClip().Clone())
			{
				transformedClipRegion.Transform(state.GetTransform());
				if(!transformedClipRegion.IsVisible(invalidatedRegion))
					performRemoval = true;
			}
		}

		if(!performRemoval)
		{
			RectangleF localBounds = RectangleF.Empty;
			// The rectangle is brought into the node's local space with the inverse transform and
			// replaced by its axis-aligned bounds. For example, a scale of 2 turns (0,0,10,10)
			// into (0,0,5,5), while a rotation gives a box larger than the rectangle.
			using(GraphicsPath invalidatedPath = new GraphicsPath())
			{
				invalidatedPath.AddRectangle(invalidatedRegion);
				using(Matrix inverse = state.GetTransform().Clone())
				{
					inverse.Invert();
					invalidatedPath.Transform(inverse);
					localBounds = invalidatedPath.GetBounds();
				}
			}
			foreach(GraphicsPath path in node.Paths)
			{
				RectangleF regionBounds = path.GetBounds();
				// Only bounding boxes are compared, so a node can match even if its shape does not
				// touch the rectangle. The break adds the node once.
				if(localBounds.IntersectsWith(regionBounds))
				{
					atomicNodes.Add(node);
					break;
				}
			}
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
		context.SetStopRequested(true);
		context.SetDryRun(false);
		return new TreeWalker(context);
	}

	#endregion Methods 
}
