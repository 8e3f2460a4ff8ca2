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
			// by combining paths once the graphics it clips has a transform.
			if(scopes.Count - first == 1)
				return CreateRegion((IClipScope)scopes[first], toLocal);
			Region region = new Region(area);
			for(int i = first; i < scopes.Count; i++)
			{
				IClipScope clip = (IClipScope)scopes[i];
				using(GraphicsPath path = (GraphicsPath)clip.Owner.ClippingClosedPath.Path.Clone())
				{
					path.Transform(clip.Transform);
					switch(clip.Owner.ClippingClosedPath.Owner)
					{
						case ClipKind.Inside:
							region.Intersect(path);
							break;
						case ClipKind.Outside:
							region.Exclude(path);
							break;
						case ClipKind.Replace:
							region.Dispose();
							region = new Region(path);
							break;
					}
				}
			}
			region.Transform(toLocal);
			return region;
		}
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
