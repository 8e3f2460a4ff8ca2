using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.HitDetection;

internal class PointHitTester : IGraphicsVisitor
{
	/// <summary>
	/// Constructor of the PointHitTester object
	/// </summary>
	/// <param name="point"></param>
	public PointHitTester(Point point)
	{
		hitTestedNodeStack = new HitTestEntryCollection();
		testPoint = point;
	}

	/// <summary>
	/// The nodes that were hit
	/// </summary>
	public HitTestEntryCollection Entries
	{
		get { return hitTestedNodeStack; }
	}

	private bool PointInRegion(Region region, IClipScope state)
	{
		// The point is taken into the region's space: transforming an unbounded region (an
		// Outside clip) makes libgdiplus abort.
		using (Matrix inverse = state.GetTransform().Clone())
		{
			inverse.Invert();
			PointF[] point = new PointF[] { testPoint };
			inverse.TransformPoints(point);
			return region.IsVisible(point[0]);
		}
	}

	private bool PointInPath(GraphicsPath path, IClipScope state)
	{
		bool isPointInArea = true;
		using (GraphicsPath modifiedPath = (GraphicsPath)path.Clone())
		{
			modifiedPath.Transform(state.GetTransform());
			isPointInArea = modifiedPath.IsVisible(testPoint);
		}
		return isPointInArea;
	}
	
	void IGraphicsVisitor.Draw(DrawingContext node, IClipScope state, TreeWalker walker)
	{
		if(state.GetClip() != null && !PointInRegion(state.GetClip(), state) )
			return;

		bool hasPointInside = false;
		foreach(GraphicsPath path in node.Paths)
			if (this.PointInPath(path, state))
			{
				hasPointInside = true;
				hitTestedNodeStack.AddTarget(node, walker.VisitCount);
				break;
			}
		
		//If the node was initially hit test then I want to additionally check
		//and see if any child nodes have been hit as well
		if(hasPointInside)
		{
			foreach(ChildShape atomicNode in node.GetChildShapes())
			{
				if (this.PointInPath(atomicNode.Path(), state))
				{
					walker.IncrementVisitCount();
					hitTestedNodeStack.AddTarget(atomicNode, walker.VisitCount);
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
		context.SetStopRequested(false);
		context.SetDryRun(false);
		return new TreeWalker(context);
	}

	private Point testPoint;
	private HitTestEntryCollection hitTestedNodeStack;
}
