using System.Drawing;
using System.IO;
using System.Text;
using ChartFX.WinForms.Gauge.VectorialEngine;
using SysaVo.ChartFX.Base;
using Xunit;

public class RenderTreeTests
{
	[Fact]
	public void RendererPaintsTheLeavesItsNodesBuild()
	{
		using (Bitmap bitmap = new Bitmap(100, 100))
		{
			GaugeRenderer2 host = new GaugeRenderer2(new ViewportTransformFactory(), new BitmapSurface(bitmap, null));
			ElementNode element = new ElementNode();
			element.Location = new PointF(0.25f, -0.25f);
			element.Update += delegate(object sender, RenderEventArgs e)
			{
				element.Children.Clear();
				element.Children.Add(new FilledRectangle(new RectangleF(0f, -0.25f, 0.25f, 0.25f), Color.Red));
			};
			GaugeRenderer renderer = new GaugeRenderer(host, element, typeof(RenderTreeTests));
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				IGraphicsEx painter = new GraphicsEx(graphics);
				renderer.Prepare(painter);
				renderer.Paint(painter);
			}
			// The unit square maps onto the bitmap's width with Y pointing up: the rectangle covers pixels 25..50.
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(37, 37).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(70, 37).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(37, 70).ToArgb());
		}
	}

	[Fact]
	public void AMaskTypeChangeReachesEveryMaskHoldingTheTypeAndLeavesTheCollectionItWasClonedFrom()
	{
		VectorialImage image = new VectorialImage();
		image.LoadFromStream(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(@"<svg xmlns=""http://www.w3.org/2000/svg"" width=""10"" height=""10"">
  <rect id=""a mask:Color|OutsideBorder"" style=""fill:#FF0000"" x=""0"" y=""0"" width=""5"" height=""5""/>
  <rect id=""b mask:OutsideBorder"" style=""fill:#FF0000"" x=""5"" y=""5"" width=""5"" height=""5""/>
</svg>"))));
		using (VectorialRenderer renderer = image.CreateRenderer(false))
		{
			MaskCollection masks = renderer.CreateRenderRequest();
			MaskCollection clone = (MaskCollection)masks.Clone();
			((BorderTreeItem)clone).SetMaskTypeEnabled(MaskTypes.OutsideBorder, false);
			Assert.Equal(2, clone.Count);
			foreach (MaskInfo mask in clone)
				Assert.False(mask.IsEnabled);
			foreach (MaskInfo mask in masks)
				Assert.True(mask.IsEnabled);
		}
	}
}
