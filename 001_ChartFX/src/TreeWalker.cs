/*
 * Walks the graphical tree from a container, one layer at a time in the order
 * GraphicNode.GetLayers gives. It hands drawing nodes to the visitor's Draw and containers to Push
 * and Pop. Along the way it keeps a clip stack, a running visit count and the current invalidating
 * container, which visitors read back from the walker.
 */
using System.Collections;
using System.Drawing;

/// <summary>
/// Walks the graphical tree layer by layer and calls the visitor for every node
/// </summary>
internal class TreeWalker
{
	private int visitCount;
	private Stack containers;
	private ClipStack clipStack;
	private ElementNode currentContainer;
	private VisitorContext context;
	private ElementNode lastContainer;

	public TreeWalker(VisitorContext context)
	{
		this.context = context;
		visitCount = 0;
		containers = new Stack();
		clipStack = new ClipStack(context.States.Area);
	}

	public ElementNode CurrentContainer {get {return currentContainer;}}

	public void IncrementVisitCount()
	{
		visitCount++;
	}

	public int VisitCount {get {return visitCount;}}

	public RenderStateCache States {get {return context.States;}}

	public ElementNode LastContainer {get {return lastContainer;}}

	public void Visit(GaugeRenderer renderer)
	{
		Visit(renderer.RootContainer);
	}

	public void Visit(ElementNode container)
	{
		containers.Push(container);
		foreach(LayerOrder layer in GraphicNode.GetLayers())
		{
			TraverseLayer(container, layer);
			// With StopRequested set, only the first layer runs, and TraverseLayer then visits
			// every child whatever its pass.
			if(context.StopRequested)
				break;
		}
		containers.Pop();
	}

	private void TraverseLayer(ElementNode container, LayerOrder layer)
	{
		// A layered container met in its own pass is visited in full through Visit, which runs all
		// layers over its children. The containers stack tells the nested call that it is already
		// inside.
		if(container.IsLayered && containers.Peek() != container && layer == container.Pass)
		{
			Visit(container);
			return;
		}

		bool clipSuspended = false;
		foreach(GraphicNode child in container.Children)
		{
			// Children with pass 0 are visited in every layer.
			if(child.Pass != 0 && child.Pass != layer && !context.StopRequested)
				continue;

			IClipScope state = context.States.GetState(child);
			visitCount++;
			bool clipPushed = child.ClippingClosedPath != null && child.ClippingClosedPath.Owner != ClipKind.NoClip && !context.DryRun;
			if(clipPushed)
				clipStack.Push(state);
			if(child.IgnoresParentClip)
			{
				clipStack.Suspend();
				clipSuspended = true;
			}

			if(child is DrawingContext && child.Visible)
			{
				Region clip = null;
				// A state's clip is combined only until one has been set on it.
				// CachedRenderState.SetClip keeps a clone, so the combined region is disposed
				// after drawing.
				if(!context.DryRun && !state.IsVisibleClip)
				{
					clip = clipStack.Combine(state);
					state.SetClip(clip);
				}
				context.Visitor.Draw((DrawingContext)child, state, this);
				if(clip != null)
					clip.Dispose();
			}
			else if(child is ElementNode)
			{
				bool repeat = false;
				do
				{
					ElementNode element = (ElementNode)child;
					bool isCurrent = false;
					// Only the outermost invalidating container becomes current. Nested ones leave
					// it unchanged until it is cleared after its own Pop.
					if(element.IsInvalidating && CurrentContainer == null)
					{
						currentContainer = element;
						isCurrent = true;
					}
					bool enter = context.Visitor.Push(element, state, this);
					if(enter && child.Visible)
						TraverseLayer(element, layer);
					// When Pop returns true, the same element is pushed, traversed and popped
					// again, and LastContainer reports it meanwhile.
					repeat = context.Visitor.Pop(element, state, this);
					if(repeat)
						lastContainer = element;
					else if(lastContainer == element)
						lastContainer = null;
					if(isCurrent)
						currentContainer = null;
				}
				while(repeat);
			}

			if(clipSuspended)
			{
				clipStack.Resume();
				clipSuspended = false;
			}
			if(clipPushed)
				clipStack.Pop();
		}
	}
}
