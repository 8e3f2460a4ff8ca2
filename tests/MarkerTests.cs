using System.Drawing;
using ChartFX.WinForms.Gauge;
using Xunit;

// A marker is drawn at its value, at its size.
public class MarkerTests
{
	// The bounds of the marker's colour in a picture of the gauge.
	private static Rectangle PaintMarker(HorizontalGauge gauge, Marker marker, double value)
	{
		marker.Value = value;
		using (Bitmap bitmap = new Bitmap(gauge.Width, gauge.Height))
		{
			gauge.DrawToBitmap(bitmap, new Rectangle(Point.Empty, gauge.Size));
			Rectangle bounds = Rectangle.Empty;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb())
						bounds = bounds.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(bounds, new Rectangle(x, y, 1, 1));
			return bounds;
		}
	}

	[Fact]
	public void AMarkerIsDrawnAtItsValueAboveTheBar()
	{
		using (HorizontalGauge gauge = new HorizontalGauge())
		{
			gauge.Size = new Size(400, 120);
			gauge.MainScale.Max = 100;
			Marker marker = new Marker(MarkerStyle.Marker08, Color.Lime);
			marker.Position = Position.Top;
			gauge.MainScale.Indicators.Add(marker);
			Rectangle low = PaintMarker(gauge, marker, 25);
			Rectangle high = PaintMarker(gauge, marker, 75);
			// Twice the bar's thickness: a small square above the middle of the gauge, half the scale apart.
			Assert.InRange(low.Width, 10, 60);
			Assert.Equal(low.Size, high.Size);
			Assert.True(low.Bottom < 65, "above the bar: " + low);
			Assert.InRange(high.X + high.Width / 2 - (low.X + low.Width / 2), 120, 170);
			Assert.InRange(low.X + low.Width / 2 + high.X + high.Width / 2, 380, 420);
		}
	}
}
