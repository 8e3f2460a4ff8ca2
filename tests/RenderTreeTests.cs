/*
 * Checks that a GaugeRenderer, run with Prepare and then Paint, draws the primitives an
 * ElementNode's Update handler puts into its Children. The red rectangle must show inside its
 * expected pixel span and must not show to its right or below it.
 */
using System.Drawing;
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
				// Clearing before adding leaves exactly one rectangle, however many times Update
				// fires.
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
}
