/*
 * Builds the main window's CPU gauge: a semicircular radial gauge from 0 to 100 with green, yellow
 * and red sections split at 60 and 80. The test paints this gauge at two values and checks that
 * the needle's movement changes both halves of the picture. Both bitmaps come from the same gauge
 * object, so pixel differences between them come from the value alone.
 */
using System.ComponentModel;
using System.Drawing;
using ChartFX.WinForms.Gauge;
using Xunit;

public class GaugeCoreTests
{
	// The CPU gauge of the monitor's main window, as Form_Main.Designer.cs builds it.
	private static RadialGauge CreateCpuGauge()
	{
		RadialGauge gauge = new RadialGauge();
		RadialScale scale = new RadialScale();
		Needle needle = new Needle();
		Section low = new Section(), middle = new Section(), high = new Section();
		((ISupportInitialize) gauge).BeginInit();
		gauge.Border.Glare = false;
		gauge.Border.InsideEffects = false;
		gauge.Border.Style = new RadialBorderStyle("SemiCircularBorder07");
		gauge.Palette = new Palette("RainyDay");
		scale.AutoScaleInterval = null;
		scale.Bar.Color = Color.FromArgb(215, 225, 243);
		scale.Color = Color.FromArgb(215, 225, 243);
		needle.Size = 0.9F;
		needle.Style = new NeedleStyle("ThickNeedle03");
		needle.ToolTip = "CPU Usage: %v%";
		needle.UseRangeColor = RangeType.Default;
		scale.Indicators.AddRange(new Indicator[] { needle });
		scale.MinAlwaysDisplayed = true;
		// Each section sets its bar and its arc to the same colour, and the sections meet at 60
		// and 80 without a gap.
		low.Bar.Color = low.Color = Color.FromArgb(118, 200, 45);
		low.Max = 60D;
		middle.Bar.Color = middle.Color = Color.Yellow;
		middle.Max = 80D;
		middle.Min = 60D;
		high.Bar.Color = high.Color = Color.Red;
		high.Min = 80D;
		scale.Sections.AddRange(new Section[] { low, middle, high });
		gauge.Scales.AddRange(new RadialScale[] { scale });
		gauge.Size = new Size(155, 54);
		gauge.ToolTip = "%v% CPU usage";
		((ISupportInitialize) gauge).EndInit();
		// The upper end of the main scale is fixed at 100, so the CPU percentages 10 and 90 lie
		// near opposite ends of the semicircle.
		gauge.MainScale.Max = 100;
		gauge.MainScale.MaxAlwaysDisplayed = true;
		return gauge;
	}

	private static Bitmap PaintWithValue(RadialGauge gauge, int value)
	{
		gauge.MainValue = value;
		// The bitmap takes the control's current size, and DrawToBitmap renders the gauge into it
		// without showing it on screen.
		Bitmap bitmap = new Bitmap(gauge.Width, gauge.Height);
		gauge.DrawToBitmap(bitmap, new Rectangle(Point.Empty, gauge.Size));
		return bitmap;
	}

	[Fact]
	public void MainValueMovesTheNeedleAcrossTheSemicircle()
	{
		using (RadialGauge gauge = CreateCpuGauge())
		using (Bitmap low = PaintWithValue(gauge, 10))
		using (Bitmap high = PaintWithValue(gauge, 90))
		{
			// The needle is the only part that depends on the value: at 10 it lies in the left
			// half of the semicircle, at 90 in the right half, so both halves change.
			int leftChanges = 0, rightChanges = 0;
			for (int x = 0; x < low.Width; x++)
				for (int y = 0; y < low.Height; y++)
					if (low.GetPixel(x, y) != high.GetPixel(x, y))
					{
						// The split is integer division, so for the width of 155, columns 0 to 76
						// count as the left half.
						if (x < low.Width / 2) leftChanges++;
						else rightChanges++;
					}
			// If the needle only moved within one half, the other half would stay below this
			// count.
			Assert.True(leftChanges > 20, "left half changes: " + leftChanges);
			Assert.True(rightChanges > 20, "right half changes: " + rightChanges);
		}
	}
}
