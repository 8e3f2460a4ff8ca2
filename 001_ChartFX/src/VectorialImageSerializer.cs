/*
 * Writes a VectorialImage to a stream, or reads one back, in binary or XML form chosen at
 * construction. Both directions call Start with the same header, then the image's own Serialize,
 * then End.
 */
using System.IO;

using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.VectorialEngine.Serialization;
using System.Globalization;

internal class VectorialImageSerializer
{
	private VectorialImageSerializationType m_serType;

	public VectorialImageSerializer(VectorialImageSerializationType serType)
	{
		m_serType = serType;
	}

	public void Serialize2(VectorialImage image, Stream stream)
	{
		IPersistBase ipsb = null;

		if (m_serType == VectorialImageSerializationType.Binary)
			ipsb = new PersistWriter(stream);
		else
			ipsb = new XmlPersister(stream, CultureInfo.CurrentCulture);
		
		Start(ipsb);
		((IPersistable)image).Serialize(true, ipsb);
		ipsb.End();
	}

	private void Start(IPersistBase ipsb)
	{
		ipsb.Start(this, typeof(VectorialImage).Name, (PersFlags)8, null);
	}

	public VectorialImage Deserialize(Stream stream)
	{
		IPersistBase ipsb = null;
		// The image is created first because the XML reader takes it as an argument.
		VectorialImage image = new VectorialImage();

		try
		{
			if (m_serType == VectorialImageSerializationType.Binary)
				ipsb = new BinaryPersistReader(stream);
			else				
				ipsb = new XmlPersist(stream, image, CultureInfo.CurrentCulture);
			
			Start(ipsb);
			((IPersistable)image).Serialize(false, ipsb);
		}
		finally
		{
			// End runs even when reading throws, as long as the reader was created.
			if (ipsb != null)
				ipsb.End();
		}

		return image;
	}
}
