using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;
using Xunit;

public class ResourceTests
{
	[Fact]
	public void LibraryLoadsTheStylesTheProgramNames()
	{
		ResourceLibrary library = ResourceLibrary.Current;

		// The border's centre is half the width of its image (200 units); its scale radius comes from the style's table entry.
		MetaDataRadialBorder border = library.GetRadialBorderMetaData(new RadialBorderStyle("SemiCircularBorder07"));
		Assert.Equal(100f, border.YCenter);
		Assert.Equal(0.96f, border.MaxScaleRadius);

		MetaDataNeedle needle = library.GetNeedleMetaData(new NeedleStyle("ThickNeedle03"));
		Assert.Equal(new SizeF(12f, 90f), library.GetVectorialImage(needle.Image.Name).Size());
		Assert.Equal(new PointF(6f, 74f), needle.Center);

		// RainyDay's own colours; a part its mapping leaves out takes the colour of "default".
		PaletteSet palette = library.GetPalette(new Palette("RainyDay"));
		Assert.Equal(ColorTranslator.FromHtml("#6E7D8C").ToArgb(), palette.GetColor(PaletteKind.Border).ToArgb());
		Assert.Equal(ColorTranslator.FromHtml("#3C4650").ToArgb(), palette.GetColor(PaletteKind.NotDefined).ToArgb());

		DigitalMapping sevenSegments = library.GetDigitalMapping(DigitalMappingType.SevenSegments);
		Assert.Equal(new bool[] { true, true, true, true, true, true, false }, sevenSegments['0']);
	}

	[Fact]
	public void UnknownNamesAreRefused()
	{
		Assert.Throws<ArgumentException>(() => new NeedleStyle("NoSuchNeedle"));
		// No built-in group shares its data with a name outside the built-in patterns.
		Assert.Throws<InvalidOperationException>(() => ResourceLibrary.Current.GetVectorialImage("NoSuchNeedle"));
	}

	[Fact]
	public void EachThousandMarkerStyleTakesTheImageOfItsName()
	{
		Assert.Equal("ThousandMarkerItalic", ResourceLibrary.Current.GetThousandMarkerMetaData(ThousandMarkerStyle.Italic).Image.Name);
		Assert.Equal("ThousandMarkerNormal", ResourceLibrary.Current.GetThousandMarkerMetaData(ThousandMarkerStyle.Normal).Image.Name);
	}

	[Fact]
	public void ADefaultStyleIsTheFirstBuiltInOne()
	{
		Assert.Equal(NeedleStyle.Needle01, default(NeedleStyle));
		Assert.Equal(RadialBorderStyle.CircularBorder01, default(RadialBorderStyle));
		Assert.True(default(DigitalCharacterStyle) == DigitalCharacterStyle.SevenSegments01);
	}

	[Fact]
	public void AStyleBuiltFromLowerCaseOrPaddedTextEqualsTheStyleItNames()
	{
		Assert.True(MarkerStyle.Marker02.Equals(new MarkerStyle(" marker02 ")));
		Assert.Equal(MarkerStyle.Marker02.GetHashCode(), new MarkerStyle("marker02").GetHashCode());
		Assert.True(new TickmarkStyle("none") == TickmarkStyle.None);
	}

	[Fact]
	public void GaugeSetUpLikeTheProgramPaintsItsBorderSectionsAndNeedleAtTheValue()
	{
		// As Form_Main.Designer.cs sets up gaugeCPU.
		RadialGauge gauge = new RadialGauge();
		RadialScale scale = new RadialScale();
		Needle needle = new Needle();
		gauge.Border.Glare = false;
		gauge.Border.InsideEffects = false;
		gauge.Border.Style = new RadialBorderStyle("SemiCircularBorder07");
		gauge.Palette = new Palette("RainyDay");
		scale.AutoScaleInterval = null;
		scale.Bar.Color = scale.Color = Color.FromArgb(215, 225, 243);
		scale.MinAlwaysDisplayed = true;
		needle.Size = 0.9F;
		needle.Style = new NeedleStyle("ThickNeedle03");
		needle.UseRangeColor = RangeType.Default;
		scale.Indicators.AddRange(new Indicator[] { needle });
		Section green = new Section(), yellow = new Section(), red = new Section();
		green.Bar.Color = green.Color = Color.FromArgb(118, 200, 45);
		green.Max = 60D;
		yellow.Bar.Color = yellow.Color = Color.Yellow;
		yellow.Min = 60D;
		yellow.Max = 80D;
		red.Bar.Color = red.Color = Color.Red;
		red.Min = 80D;
		scale.Sections.AddRange(new Section[] { green, yellow, red });
		gauge.Scales.AddRange(new RadialScale[] { scale });
		gauge.Size = new Size(155, 54);
		gauge.MainScale.Max = 100;

		gauge.MainValue = 30;
		using (Bitmap low = Paint(gauge))
		{
			gauge.MainValue = 90;
			using (Bitmap high = Paint(gauge))
			{
				// The three sections draw in their colours.
				Assert.True(CountPixels(low, Color.FromArgb(118, 200, 45), 0, low.Width, 0, low.Height) > 0);
				Assert.True(CountPixels(low, Color.Red, 0, low.Width, 0, low.Height) > 0);
				// The rim takes RainyDay's outside border colour (colour 1), somewhere down the top of the middle column.
				Assert.True(CountPixels(low, ColorTranslator.FromHtml("#6E7D8C"), low.Width / 2 - 1, low.Width / 2 + 1, 0, 20) > 0);
				// The needle takes the palette's indicator colour (colour 3): left of the pivot at 30 of 100, right of it at 90.
				Color needleColor = ColorTranslator.FromHtml("#1E5A96");
				int middle = low.Width / 2;
				Assert.True(CountPixels(low, needleColor, 0, middle - 5, 0, low.Height) > CountPixels(low, needleColor, middle + 5, low.Width, 0, low.Height));
				Assert.True(CountPixels(high, needleColor, middle + 5, high.Width, 0, high.Height) > CountPixels(high, needleColor, 0, middle - 5, 0, high.Height));
			}
		}
	}

	[Fact]
	public void DigitalPanelLightsTheSegmentsItsMappingGivesEachDigit()
	{
		DigitalPanel panel = new DigitalPanel();
		panel.Size = new Size(300, 90);
		Color digitColor = ((IColorable)panel.Appearance).AppliedColor;
		panel.Value = 11;
		using (Bitmap ones = Paint(panel, new Size(600, 180)))
		{
			panel.Value = 88;
			using (Bitmap eights = Paint(panel, new Size(600, 180)))
			{
				// '1' lights 2 of the 14 segments, '8' lights 8 of them.
				int onePixels = CountPixels(ones, digitColor, 0, ones.Width, 0, ones.Height);
				Assert.True(onePixels > 0);
				Assert.True(CountPixels(eights, digitColor, 0, eights.Width, 0, eights.Height) > 2 * onePixels);
			}
		}
	}

	private static Bitmap Paint(BaseGauge gauge)
	{
		return Paint(gauge, new Size(310, 108));
	}

	private static Bitmap Paint(BaseGauge gauge, Size size)
	{
		MemoryStream stream = new MemoryStream();
		gauge.Export(ImageFormat.Png, stream, size);
		stream.Position = 0;
		return new Bitmap(stream);
	}

	private static int CountPixels(Bitmap bitmap, Color color, int left, int right, int top, int bottom)
	{
		int count = 0;
		for (int x = left; x < right; x++)
			for (int y = top; y < bottom; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
					count++;
		return count;
	}
}
