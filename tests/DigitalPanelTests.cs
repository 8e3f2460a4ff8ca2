/*
 * Renders a digital panel to a 400 by 100 PNG through Paint, finds the box of pixels in the
 * panel's applied digit colour with LitBounds, and checks where that box falls. One test checks
 * that the digits are centred on the image's middle and that two LED characters leave unlit
 * columns between them. The other test flips the global thousand-marker setting and checks that
 * the marker's lit pixels lie above or below the mid-line. The setting lives in a shared
 * singleton, so the finally block puts it back to false.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;
using Xunit;

public class DigitalPanelTests
{
	[Fact]
	public void DigitsAreCentredInThePanelAndLedCharactersStandApart()
	{
		DigitalPanel panel = new DigitalPanel();
		// The digits are painted in this applied colour, so any pixel with exactly this ARGB value
		// counts as lit.
		int color = ((IColorable) panel.Appearance).AppliedColor.ToArgb();
		panel.Value = 8888.8;
		using (Bitmap bitmap = Paint(panel))
		{
			Rectangle digits = LitBounds(bitmap, color);
			// The image is 400 by 100, so the lit box must centre on (200, 50), give or take 4
			// pixels.
			Assert.InRange(digits.Left + digits.Width / 2f, 196f, 204f);
			Assert.InRange(digits.Top + digits.Height / 2f, 46f, 54f);
		}

		// Two LED characters leave a gap of a quarter of a character between them.
		panel.Appearance.Style = DigitalCharacterStyle.Led01;
		panel.Value = 88;
		using (Bitmap bitmap = Paint(panel))
		{
			Rectangle leds = LitBounds(bitmap, color);
			// With "88", the middle of the lit box falls between the two characters, so columns
			// middle-2 to middle+2 must have no lit pixel in any row.
			int middle = leds.Left + leds.Width / 2;
			for (int x = middle - 2; x <= middle + 2; x++)
				for (int y = 0; y < bitmap.Height; y++)
					Assert.NotEqual(color, bitmap.GetPixel(x, y).ToArgb());
		}
	}

	[Fact]
	public void TheThousandMarkerStandsAtTheTopUnlessSetToTheBottom()
	{
		DigitalPanel panel = new DigitalPanel();
		int color = ((IColorable) panel.Appearance).AppliedColor.ToArgb();
		// With this string, the middle column of the lit box meets the marker between the two
		// eights.
		panel.Value = "8,8";
		try
		{
			foreach (bool atBottom in new[] { false, true })
			{
				GlobalSettings.Instance.ThousandMarkerAtBottom = atBottom;
				using (Bitmap bitmap = Paint(panel))
				{
					Rectangle lit = LitBounds(bitmap, color);
					int middle = lit.Left + lit.Width / 2, litRows = 0;
					for (int y = lit.Top; y < lit.Bottom; y++)
						if (bitmap.GetPixel(middle, y).ToArgb() == color)
						{
							litRows++;
							// Every lit pixel in the middle column must be in the lower half
							// exactly when atBottom is set. For example, with a lit top of 20 and
							// a height of 60, rows after 50 count as bottom.
							Assert.Equal(atBottom, y > lit.Top + lit.Height / 2);
						}
					Assert.True(litRows > 0);
				}
			}
		}
		finally
		{
			GlobalSettings.Instance.ThousandMarkerAtBottom = false;
		}
	}

	// The bounds of the pixels painted in the digits' colour.
	private static Rectangle LitBounds(Bitmap bitmap, int color)
	{
		// The bounds start out inverted, so a right edge still at -1 afterwards means no pixel
		// matched, and the assert fails.
		int left = bitmap.Width, right = -1, top = bitmap.Height, bottom = -1;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color)
				{
					left = Math.Min(left, x);
					right = Math.Max(right, x);
					top = Math.Min(top, y);
					bottom = Math.Max(bottom, y);
				}
		Assert.True(right >= 0);
		// FromLTRB takes exclusive right and bottom edges, hence the +1: a single lit pixel at (5,
		// 7) gives a 1 by 1 rectangle.
		return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
	}

	private static Bitmap Paint(BaseGauge gauge)
	{
		// The stream is not disposed, because a GDI+ bitmap made from a stream needs that stream
		// for as long as the bitmap lives.
		MemoryStream stream = new MemoryStream();
		gauge.Export(ImageFormat.Png, stream, new Size(400, 100));
		// Export leaves the position at the end, so it is rewound before Bitmap reads the PNG.
		stream.Position = 0;
		return new Bitmap(stream);
	}
}
