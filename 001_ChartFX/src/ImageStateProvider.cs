using System.Drawing;

using ChartFX.WinForms.Gauge.Customization;

/// <summary>
/// An image the user supplies (VectorImage) rather than one of the resource library: drawn as it
/// is, horizontal, rotating about its top left corner, without hit zones.
/// </summary>
internal sealed class ImageStateProvider : IResourceId
{
	private readonly VectorialImage m_image;

	public ImageStateProvider(VectorialImage image)
	{
		m_image = image;
	}

	public Orientation Orientation
	{
		get { return Orientation.Horizontal; }
	}

	public PointF ImageOffset
	{
		get { return PointF.Empty; }
	}

	public ChildShape[] Images
	{
		get { return new ChildShape[0]; }
	}

	public VectorialRenderer CreateStyleDesc()
	{
		return m_image.CreateRenderer(false);
	}
}
