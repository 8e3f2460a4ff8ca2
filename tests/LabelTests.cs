/*
 * Draws one horizontal gauge three times: at value 20, at value 80, and at value 80 with the major
 * tick labels hidden. It then compares the pictures pixel by pixel, so pixels that change with the
 * value mark the bar and pixels that change when labels are hidden mark the labels, and it checks
 * where the second set lies against the first.
 */
using System.Drawing;
using ChartFX.WinForms.Gauge;
using Xunit;

public class LabelTests
{
	/// <summary>
	/// The whole control is drawn into a new bitmap of its own size, and the caller disposes it.
	/// </summary>
	private static Bitmap Paint(Gauge gauge)
	{
		Bitmap bitmap = new Bitmap(gauge.Width, gauge.Height);
		gauge.DrawToBitmap(bitmap, new Rectangle(Point.Empty, gauge.Size));
		return bitmap;
	}

	[Fact]
	public void TickLabelsOfAHorizontalGaugeStandAboveItsBarAlongTheScale()
	{
		using (HorizontalGauge gauge = new HorizontalGauge())
		{
			gauge.Size = new Size(300, 100);
			gauge.MainScale.Max = 100;
			gauge.MainScale.MaxAlwaysDisplayed = true;
			// With Max 100 and a step of 20, the major ticks fall at 0, 20, 40, 60, 80 and 100, so
			// labels should span the width.
			gauge.MainScale.Tickmarks.Major.Step = 20;
			gauge.MainValue = 20;
			using (Bitmap low = Paint(gauge))
			{
				gauge.MainValue = 80;
				using (Bitmap high = Paint(gauge))
				{
					gauge.MainScale.Tickmarks.Major.Label.Visible = false;
					using (Bitmap unlabelled = Paint(gauge))
					{
						// The filler's band (what the value changes) is the bar; the labels (what
						// hiding them changes) stand above it (Position.Top), spread along the scale.
						int barTop = gauge.Height, labelPixels = 0, labelBottom = 0, left = gauge.Width, right = 0;
						for (int x = 0; x < gauge.Width; x++)
							for (int y = 0; y < gauge.Height; y++)
							{
								if (low.GetPixel(x, y) != high.GetPixel(x, y))
									barTop = System.Math.Min(barTop, y);
								if (high.GetPixel(x, y) != unlabelled.GetPixel(x, y))
								{
									labelPixels++;
									labelBottom = System.Math.Max(labelBottom, y);
									left = System.Math.Min(left, x);
									right = System.Math.Max(right, x);
								}
							}
						Assert.True(labelPixels > 100, "label pixels: " + labelPixels);
						Assert.True(labelBottom <= barTop, "labels reach row " + labelBottom + ", the bar starts at " + barTop);
						// For the 300-pixel width, the labels must start left of x 75 and end
						// right of x 225.
						Assert.True(left < gauge.Width / 4 && right > gauge.Width * 3 / 4, "labels from x " + left + " to " + right);
					}
				}
			}
		}
	}
}
