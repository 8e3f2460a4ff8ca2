using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge;
using SysaVo.ChartFX.Base;

/// <summary>
/// A bitmap one unit wide, as high as its ratio, its top left corner on the origin (the tree's Y axis
/// points up, so it lies below the origin)
/// </summary>
internal sealed class BitmapImageLeaf : DrawingContext
{
	private readonly Image image;
	private readonly RectangleF bounds;
	private readonly GraphicsPath path;

	public BitmapImageLeaf(BitmapImage owner, Image image, float ratio) : base(owner)
	{
		this.image = image;
		bounds = new RectangleF(0f, -ratio, 1f, ratio);
		path = new GraphicsPath();
		path.AddRectangle(bounds);
	}

	public override GraphicsPath[] Paths {get {return new GraphicsPath[] {path};}}

	public override GraphicsPath Path {get {return path;}}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		GraphicsState state = graphics.Save();
		using (Matrix flip = AngleMath.CreateFlipYMatrix())
		{
			// The tree's Y axis points up, the bitmap's rows go down.
			graphics.MultiplyTransform(flip, MatrixOrder.Prepend);
		}
		graphics.Graphics.DrawImage(image, new RectangleF(bounds.X, -bounds.Bottom, bounds.Width, bounds.Height));
		graphics.Restore(state);
	}

	public override void Dispose()
	{
		path.Dispose();
		base.Dispose();
	}
}
