using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.Customization;

/// <summary>
/// The extent of a vector image and the transform that brings it into the graphical tree: its
/// center of rotation on the origin, Y pointing up, mirrored when drawn backwards. The unit is the
/// radius of a scale: a vertical image (a needle, a tick mark) lies along a radius, turned so that
/// its top points along the X axis (angle 0), and is one unit long; any other image lies around
/// its center and is two units wide (a border fills the unit circle). The extent is the image's
/// own, before the turn.
/// </summary>
internal class DigitMetrics : IDisposable
{
	private readonly Matrix transform;
	private readonly RectangleF bounds;

	public DigitMetrics(GdiCacheEntry entry) : this(entry, FillDirection.Default, ExtremityProjection.Default)
	{
	}

	public DigitMetrics(GdiCacheEntry entry, FillDirection direction, ExtremityProjection projection)
	{
		RectangleF image = new RectangleF(entry.Center, entry.Size);
		PointF origin = entry.Origin;
		bool vertical = entry.Orientation == Orientation.Vertical;
		float length = vertical ? image.Height : image.Width / 2f;
		float scale = length > 0f ? 1f / length : 1f;
		bool mirrored = (direction == FillDirection.Backward || direction == FillDirection.Near) != (projection == ExtremityProjection.Symmetry);
		transform = new Matrix();
		transform.Scale(mirrored ? -scale : scale, -scale);
		transform.Translate(-origin.X, -origin.Y);
		PointF[] corners = new PointF[] {new PointF(image.Left, image.Top), new PointF(image.Right, image.Bottom)};
		transform.TransformPoints(corners);
		if (vertical)
			transform.Rotate(-90f, MatrixOrder.Append);
		bounds = RectangleF.FromLTRB(Math.Min(corners[0].X, corners[1].X), Math.Min(corners[0].Y, corners[1].Y),
			Math.Max(corners[0].X, corners[1].X), Math.Max(corners[0].Y, corners[1].Y));
	}

	/// <summary>
	/// Maps the image's own coordinates to those of the tree
	/// </summary>
	public Matrix GetTransform()
	{
		return transform;
	}

	public float Width {get {return bounds.Width;}}

	public float Height {get {return bounds.Height;}}

	public float Left {get {return bounds.Left;}}

	/// <summary>
	/// The upper edge: the tree's Y axis points up
	/// </summary>
	public float Top {get {return bounds.Bottom;}}

	public float Bottom {get {return bounds.Top;}}

	public void Dispose()
	{
		transform.Dispose();
	}
}
