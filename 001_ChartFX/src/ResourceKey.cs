using System;
using System.Collections;
using System.Drawing;

using ChartFX.WinForms.Gauge.Customization;

/// <summary>
/// What the GDI cache needs of an image: its drawing, its orientation, the offset of its centre
/// of rotation and its hit zones.
/// </summary>
internal interface IResourceId
{
	Orientation Orientation { get; }

	PointF ImageOffset { get; }

	ChildShape[] Images { get; }

	VectorialRenderer CreateStyleDesc();
}

/// <summary>
/// The image a meta-data names: a vectorial image of the resource library, found by its name
/// (ResourceLibrary.GetVectorialImage), with the centre of rotation and the hit zones the
/// meta-data give it. The centre of rotation is the centre of the image until one is set.
/// </summary>
internal sealed class ResourceKey : IResourceId, IDisposable
{
	private readonly string m_name;
	private readonly Orientation m_orientation;
	private readonly bool m_hasEdges;
	private bool m_hasCenter;
	private PointF m_center;
	private ArrayList m_hitZones;

	public ResourceKey(string name)
		: this(name, Orientation.Horizontal, false)
	{
	}

	/// <param name="hasEdges">True when the bounds of the image take in the width of its outlines.</param>
	public ResourceKey(string name, Orientation orientation, bool hasEdges)
	{
		m_name = name;
		m_orientation = orientation;
		m_hasEdges = hasEdges;
	}

	public ResourceKey(ResourceKey source)
		: this(source.m_name, source.m_orientation, source.m_hasEdges)
	{
		m_hasCenter = source.m_hasCenter;
		m_center = source.m_center;
		if (source.m_hitZones != null)
		{
			this.AllocateHitZones();
			foreach (IndicatorHitZone zone in source.m_hitZones)
				m_hitZones.Add(zone.Clone());
		}
	}

	public string Name
	{
		get { return m_name; }
	}

	public Orientation Orientation
	{
		get { return m_orientation; }
	}

	public PointF ImageOffset
	{
		get { return this.GetCenterOfRotation(); }
	}

	public ChildShape[] Images
	{
		get { return m_hitZones == null ? new ChildShape[0] : (ChildShape[])m_hitZones.ToArray(typeof(ChildShape)); }
	}

	/// <summary>
	/// Loads the image into the resource library, which keeps it.
	/// </summary>
	public void LoadFromFile()
	{
		ResourceLibrary.Current.GetVectorialImage(m_name);
	}

	/// <summary>
	/// Gives the bounds of the image.
	/// </summary>
	public RectangleF GetFirstBand()
	{
		VectorialImage image = ResourceLibrary.Current.GetVectorialImage(m_name);
		return new RectangleF(image.Location(), image.Size());
	}

	public PointF GetCenterOfRotation()
	{
		if (m_hasCenter)
			return m_center;
		RectangleF bounds = this.GetFirstBand();
		return new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
	}

	public void SetCenterOfRotation(PointF center)
	{
		m_center = center;
		m_hasCenter = true;
	}

	public void AllocateHitZones()
	{
		m_hitZones = new ArrayList();
	}

	public void AddHitZone(IndicatorHitZone zone)
	{
		m_hitZones.Add(zone);
	}

	public string GetImageDataState()
	{
		return string.Format("{0}: {1}", m_name, ResourceLibrary.Current.HasVectorialImage(m_name) ? "loaded" : "not loaded");
	}

	public VectorialRenderer CreateStyleDesc()
	{
		return ResourceLibrary.Current.GetVectorialImage(m_name).CreateRenderer(m_hasEdges);
	}

	public void Dispose()
	{
		if (m_hitZones != null)
		{
			foreach (IndicatorHitZone zone in m_hitZones)
				zone.Dispose();
			m_hitZones = null;
		}
	}
}
