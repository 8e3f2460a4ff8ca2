/*
 * Records the bounding rectangle of each path of every visible drawing node in the root
 * container's coordinate space, as HitRecords in the collection exposed by Collector. Push and Pop
 * let the walker enter every visible container once. CreateTraversal asks for a single pass over
 * all layers that skips clip work.
 */
using System.Drawing;
using System.Drawing.Drawing2D; //GraphicsPath

/// <summary>
/// A graphic visitor that collects the on-scene bounds of every drawn node
/// </summary>
internal sealed class BoundsCollector : IGraphicsVisitor
{
	private readonly HitTestCollection bounds;
	private readonly ElementNode root;

	public BoundsCollector(ElementNode root)
	{
		bounds = new HitTestCollection();
		this.root = root;
	}

	void IGraphicsVisitor.Draw(DrawingContext node, IClipScope graphics, TreeWalker walker)
	{
		// The node's accumulated transform is combined with the inverse of the root's transform,
		// so paths end up relative to the root rather than in device space. Both matrices are
		// cloned first because Invert and Multiply change a matrix in place, and the originals
		// belong to the state cache.
		ElementNode viewport = root;
		//Transform the node into the scene
		using (Matrix fromSceneToLocal = graphics.GetTransform().Clone())
		{
			using (Matrix fromLocalToScene = walker.States.GetState(viewport).GetTransform().Clone())
			{
				fromLocalToScene.Invert();
				fromSceneToLocal.Multiply(fromLocalToScene, MatrixOrder.Append);
				foreach (GraphicsPath pathOfNode in node.Paths)
				{
					//Construct the path on the scene
					GraphicsPath scenePathOfNode = (GraphicsPath) pathOfNode.Clone();
					try
					{
						scenePathOfNode.Transform(fromSceneToLocal);
						RectangleF nodeSceneBounds = scenePathOfNode.GetBounds();
						// RectangleF.IsEmpty is true when the width or height is zero or less, so
						// a perfectly horizontal or vertical line is not recorded.
						if (!nodeSceneBounds.IsEmpty)
						{
							//Include our current bounds
							HitRecord measuredNodeBounds = new HitRecord(node, nodeSceneBounds);
							bounds.Add(measuredNodeBounds);
						}
					}
					finally
					{
						if(scenePathOfNode != null) scenePathOfNode.Dispose();
					}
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

	public HitTestCollection Collector {get {return bounds;}}

	public TreeWalker CreateTraversal(RenderStateCache cache)
	{
		VisitorContext context = new VisitorContext(cache, this);
		context.SetStopRequested(true);
		context.SetDryRun(true);
		return new TreeWalker(context);
	}
}
