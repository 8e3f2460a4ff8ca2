using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// The clips of the containers being walked, from the root down
/// </summary>
internal class ClipStack
{
	private readonly ArrayList scopes = new ArrayList();
	private readonly Stack suspended = new Stack();
	private readonly RectangleF area;

	/// <param name="area">The drawing surface, in device coordinates: nothing outside it needs a clip</param>
	public ClipStack(RectangleF area)
	{
		this.area = area;
	}

	public void Push(IClipScope scope)
	{
		scopes.Add(scope);
	}

	public void Pop()
	{
		scopes.RemoveAt(scopes.Count - 1);
	}

	/// <summary>
	/// The clips pushed so far don't apply until Resume
	/// </summary>
	public void Suspend()
	{
		suspended.Push(scopes.Count);
	}

	public void Resume()
	{
		suspended.Pop();
	}

	/// <summary>
	/// The clips in effect, in the coordinates of the given node; null when nothing clips
	/// </summary>
	public Region Combine(IClipScope scope)
	{
		int first = suspended.Count == 0 ? 0 : (int)suspended.Peek();
		if(first >= scopes.Count)
			return null;
		using(Matrix toLocal = scope.Transform.Clone())
		{
			toLocal.Invert();
			// One clip is kept as a region made of a single path: libgdiplus ignores a region built
			// by combining paths once the graphics it clips has a transform, and misplaces the rows
			// of a clip narrower than the surface when combining. Several clips are intersected here,
			// as the rectangles of their scans on the surface.
			if(scopes.Count - first == 1)
				return CreateRegion((IClipScope)scopes[first], toLocal);
			RectangleF[] rectangles = new RectangleF[] {area};
			using(Matrix identity = new Matrix())
				for(int i = first; i < scopes.Count; i++)
					using(Region clip = CreateRegion((IClipScope)scopes[i], identity))
					{
						RectangleF[] scans = clip.GetRegionScans(identity);
						rectangles = ((IClipScope)scopes[i]).Owner.ClippingClosedPath.Owner == ClipKind.Replace ? scans : Intersect(rectangles, scans);
					}
			using(GraphicsPath path = new GraphicsPath())
			{
				if(rectangles.Length > 0)
					path.AddRectangles(rectangles);
				path.Transform(toLocal);
				return new Region(path);
			}
		}
	}

	private static RectangleF[] Intersect(RectangleF[] first, RectangleF[] second)
	{
		ArrayList result = new ArrayList();
		foreach(RectangleF one in first)
			foreach(RectangleF other in second)
			{
				RectangleF both = RectangleF.Intersect(one, other);
				if(both.Width > 0 && both.Height > 0)
					result.Add(both);
			}
		return (RectangleF[])result.ToArray(typeof(RectangleF));
	}

	private Region CreateRegion(IClipScope clip, Matrix toLocal)
	{
		using(GraphicsPath path = (GraphicsPath)clip.Owner.ClippingClosedPath.Path.Clone())
		{
			path.Transform(clip.Transform);
			if(clip.Owner.ClippingClosedPath.Owner != ClipKind.Outside)
			{
				path.Transform(toLocal);
				return new Region(path);
			}
			// Outside: the surface with the path as a hole
			using(GraphicsPath outside = new GraphicsPath(FillMode.Alternate))
			{
				outside.AddRectangle(area);
				outside.AddPath(path, false);
				outside.Transform(toLocal);
				return new Region(outside);
			}
		}
	}
}
