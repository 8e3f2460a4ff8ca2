using System;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Fits a shape, given in Y-up coordinates, into a box whose top left corner is the origin
/// </summary>
internal class ImageTransform
{
	private readonly float scale;
	private readonly PointF offset;

	public ImageTransform(DigitMetrics metrics, Size size) : this(new RectangleF(metrics.Left, metrics.Bottom, metrics.Width, metrics.Height), size, 0f)
	{
	}

	public ImageTransform(GraphicsPath path, SizeF size, float inset) : this(path.GetBounds(), size, inset)
	{
	}

	private ImageTransform(RectangleF source, SizeF size, float inset)
	{
		scale = Math.Min((size.Width - 2f * inset) / source.Width, (size.Height - 2f * inset) / source.Height);
		offset = new PointF(size.Width / 2f - scale * (source.X + source.Width / 2f), -size.Height / 2f - scale * (source.Y + source.Height / 2f));
	}

	/// <summary>
	/// The scale and offset that put the shape into the box
	/// </summary>
	public Matrix SolutionMatrix
	{
		get {return new Matrix(scale, 0f, 0f, scale, offset.X, offset.Y);}
	}

	/// <summary>
	/// Places the node so that its shape fills the box
	/// </summary>
	public void AddTarget(GraphicNode target)
	{
		target.Size = scale;
		target.Location = offset;
	}
}
