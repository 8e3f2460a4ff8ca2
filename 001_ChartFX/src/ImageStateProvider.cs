using System.Drawing;

using ChartFX.WinForms.Gauge.Customization;

/// <summary>
/// An image the user supplies (VectorImage) rather than one of the resource library: drawn as it
/// is, horizontal, centred on its node (the centre of its bounds, as ResourceKey's default centre of
/// rotation), without hit zones.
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
		get { return new PointF(m_image.Location().X + m_image.Size().Width / 2f, m_image.Location().Y + m_image.Size().Height / 2f); }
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
