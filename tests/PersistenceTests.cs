using System.Drawing;
using System.IO;
using ChartFX.WinForms.Gauge.VectorialEngine.Serialization;
using SysaVo.ChartFX.Base;
using Xunit;

public class PersistenceTests
{
	// A linear and a radial gradient (with a half-transparent stop), a filled rectangle, a stroked circle and a
	// filled triangle.
	const string Svg = @"<svg xmlns=""http://www.w3.org/2000/svg"" width=""100"" height=""100"">
  <radialGradient id=""rg"" cx=""50"" cy=""50"" r=""30"">
    <stop offset=""0"" style=""stop-color:#FF0000""/>
    <stop offset=""100%"" style=""stop-color:#0000FF;stop-opacity:0.5""/>
  </radialGradient>
  <linearGradient id=""lg"" x1=""0"" y1=""0"" x2=""100"" y2=""0"">
    <stop offset=""0"" style=""stop-color:#00FF00""/>
    <stop offset=""1"" style=""stop-color:#000000""/>
  </linearGradient>
  <rect id=""bar"" style=""fill:url(#lg)"" x=""0"" y=""0"" width=""100"" height=""20""/>
  <circle id=""cap"" style=""fill:url(#rg);stroke:#000000;stroke-width:2"" cx=""50"" cy=""60"" r=""35""/>
  <polygon id=""tri"" style=""fill:#FF00FF"" points=""80,98 98,98 98,80""/>
</svg>";

	[Fact]
	public void BinaryWriterAndReaderGiveBackTheSameImage()
	{
		AssertSameDrawingAfterRoundTrip(VectorialImageSerializationType.Binary);
	}

	[Fact]
	public void XmlWriterAndReaderGiveBackTheSameImageWithItsGradients()
	{
		AssertSameDrawingAfterRoundTrip(VectorialImageSerializationType.Xml);
	}

	private static void AssertSameDrawingAfterRoundTrip(VectorialImageSerializationType kind)
	{
		VectorialImage image = new VectorialImage();
		image.LoadFromStream(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Svg))));
		MemoryStream stream = new MemoryStream();
		new VectorialImageSerializer(kind).Serialize2(image, stream);
		VectorialImage back = new VectorialImageSerializer(kind).Deserialize(new MemoryStream(stream.ToArray()));

		Assert.Equal(image.Size(), back.Size());
		using (Bitmap expected = Draw(image))
		using (Bitmap actual = Draw(back))
		{
			Assert.Equal(255, expected.GetPixel(5, 10).A);
			Assert.True(expected.GetPixel(5, 10).G > 200);
			for (int x = 0; x < expected.Width; x++)
				for (int y = 0; y < expected.Height; y++)
					Assert.Equal(expected.GetPixel(x, y), actual.GetPixel(x, y));
		}
	}

	private static Bitmap Draw(VectorialImage image)
	{
		Bitmap bitmap = new Bitmap(100, 100);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		using (VectorialRenderer renderer = image.CreateRenderer(false))
			renderer.Render(new GraphicsEx(graphics), null);
		return bitmap;
	}
}
