using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.CalculatedValues;
using Xunit;

// The jobs the gauge library offers a program beside the monitor's radial gauges.
public class GaugeJobsTests
{
	private static Bitmap Paint(Control gauge)
	{
		Bitmap bitmap = new Bitmap(gauge.Width, gauge.Height);
		gauge.DrawToBitmap(bitmap, new Rectangle(Point.Empty, gauge.Size));
		return bitmap;
	}

	private static int CountDifferences(Bitmap first, Bitmap second)
	{
		int count = 0;
		for (int x = 0; x < first.Width; x++)
			for (int y = 0; y < first.Height; y++)
				if (first.GetPixel(x, y) != second.GetPixel(x, y))
					count++;
		return count;
	}

	private static int CountDifferences(Control gauge, Action change)
	{
		using (Bitmap before = Paint(gauge))
		{
			change();
			using (Bitmap after = Paint(gauge))
				return CountDifferences(before, after);
		}
	}

	// A radial gauge from 0 to 100 with a needle and a red section from 60 to 80.
	private static RadialGauge CreateRadialGauge(out Needle needle)
	{
		RadialGauge gauge = new RadialGauge();
		RadialScale scale = new RadialScale();
		needle = new Needle();
		Section section = new Section();
		section.Min = 60;
		section.Max = 80;
		section.Color = Color.Red;
		scale.Indicators.Add(needle);
		scale.Sections.Add(section);
		gauge.Scales.Add(scale);
		gauge.MainScale.Max = 100;
		return gauge;
	}

	// Shows the gauge on a form, so that it has a handle, a visible parent and a size.
	private static Form Show(Control gauge)
	{
		Form form = new Form();
		form.ClientSize = gauge.Size;
		form.StartPosition = FormStartPosition.Manual;
		form.Location = new Point(0, 0);
		form.Controls.Add(gauge);
		form.Show();
		Application.DoEvents();
		return form;
	}

	// --- Painting (the radial gauge: GaugeCoreTests, ResourceTests; the digital panel: ResourceTests, DigitalPanelTests) ---

	[Theory]
	[InlineData(typeof(HorizontalGauge))]
	[InlineData(typeof(VerticalGauge))]
	public void LinearGaugesDrawTheirFillerUpToTheValue(Type type)
	{
		using (LinearGauge gauge = (LinearGauge) Activator.CreateInstance(type))
		{
			gauge.MainScale.Max = 100;
			gauge.MainValue = 20;
			Assert.True(CountDifferences(gauge, () => gauge.MainValue = 80) > 100);
		}
	}

	private static int CountPixels(Bitmap bitmap, Color color)
	{
		int count = 0;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				count += bitmap.GetPixel(x, y).ToArgb() == color.ToArgb() ? 1 : 0;
		return count;
	}

	[Fact]
	public void ALinearStripIsDrawnInItsColour()
	{
		using (HorizontalGauge gauge = new HorizontalGauge())
		{
			gauge.MainScale.Stripes.Add(new LinearStrip(50, 90, Color.Blue));
			using (Bitmap bitmap = Paint(gauge))
				Assert.True(CountPixels(bitmap, Color.Blue) > 100);
		}
	}

	[Fact]
	public void AGradientStripIsDrawnFromItsColourToItsAlternateColour()
	{
		using (HorizontalGauge gauge = new HorizontalGauge())
		{
			LinearStrip strip = new LinearStrip(10, 90, Color.Blue);
			strip.FillType = StripFillType.Gradient;
			strip.AlternateColor = Color.Red;
			gauge.MainScale.Stripes.Add(strip);
			int blues = 0, reds = 0;
			using (Bitmap bitmap = Paint(gauge))
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
					{
						Color color = bitmap.GetPixel(x, y);
						blues += color.B > 200 && color.R < 60 ? 1 : 0;
						reds += color.R > 200 && color.B < 60 && color.G < 60 ? 1 : 0;
					}
			Assert.True(blues > 20 && reds > 20, "blues: " + blues + ", reds: " + reds);
		}
	}

	[Fact]
	public void AGradientStripOnARadialGaugeRunsWithoutASeam()
	{
		using (RadialGauge gauge = new RadialGauge())
		{
			gauge.Size = new Size(300, 300);
			gauge.MainScale.Max = 100;
			RadialStrip strip = new RadialStrip(20, 60);
			strip.FillType = StripFillType.Gradient;
			strip.Color = Color.Blue;
			strip.AlternateColor = Color.Yellow;
			gauge.MainScale.Stripes.Add(strip);
			int seams = 0, blues = 0, yellows = 0;
			using (Bitmap bitmap = Paint(gauge))
				for (int x = 2; x < bitmap.Width - 2; x++)
					for (int y = 2; y < bitmap.Height - 2; y++)
					{
						Color color = bitmap.GetPixel(x, y);
						bool blue = color.B > 200 && color.R < 60 && color.G < 60;
						blues += blue ? 1 : 0;
						yellows += color.R > 200 && color.G > 200 && color.B < 60 ? 1 : 0;
						for (int dx = -2; blue && dx <= 2; dx++)
							for (int dy = -2; dy <= 2; dy++)
							{
								Color near = bitmap.GetPixel(x + dx, y + dy);
								seams += near.R > 200 && near.G > 200 && near.B < 60 ? 1 : 0;
							}
					}
			Assert.True(blues > 20 && yellows > 20 && seams == 0, "blues: " + blues + ", yellows: " + yellows + ", seams: " + seams);
		}
	}

	[Fact]
	public void APlainShadowKeepsNearTheNeedle()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			gauge.MainValue = 30;
			Assert.InRange(CountDifferences(gauge, () => gauge.Shadow = ShadowEffect.Plain), 20, 600);
		}
	}

	[Fact]
	public void AnInnerRadialGaugeIsDrawnOnEveryPaintAtItsValue()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			InnerRadialGauge inner = new InnerRadialGauge();
			inner.Size = 1;
			gauge.InnerGauges.Add(inner);
			inner.RadialGauge.MainScale.Max = 100;
			Paint(gauge).Dispose();
			Assert.True(CountDifferences(gauge, () => inner.RadialGauge.MainValue = 80) > 20);
		}
	}

	[Fact]
	public void AHorizontalGaugeDrawsAnInnerDigitalPanel()
	{
		using (HorizontalGauge gauge = new HorizontalGauge())
		{
			InnerDigitalPanel inner = new InnerDigitalPanel();
			inner.Size = new SizeF(0.5f, 0.2f);
			gauge.InnerGauges.Add(inner);
			Assert.True(CountDifferences(gauge, () => inner.DigitalPanel.Value = 88) > 20);
		}
	}

	[Fact]
	public void ARadialGaugeDrawsAnInnerVerticalGaugeOfTheDefaultSizeAtItsValue()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			InnerVerticalGauge inner = new InnerVerticalGauge();
			gauge.InnerGauges.Add(inner);
			inner.VerticalGauge.MainScale.Max = 100;
			Paint(gauge).Dispose();
			Assert.True(CountDifferences(gauge, () => inner.VerticalGauge.MainValue = 80) > 20);
		}
	}

	// The rectangle of the pixels an inner horizontal gauge at the alignment changes on a radial gauge.
	private static Rectangle InnerGaugeBounds(ContentAlignment alignment)
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		using (Bitmap before = Paint(gauge))
		{
			InnerHorizontalGauge inner = new InnerHorizontalGauge();
			inner.Layout.Alignment = alignment;
			gauge.InnerGauges.Add(inner);
			Paint(gauge).Dispose();
			Rectangle bounds = Rectangle.Empty;
			using (Bitmap after = Paint(gauge))
				for (int x = 0; x < after.Width; x++)
					for (int y = 0; y < after.Height; y++)
						if (after.GetPixel(x, y) != before.GetPixel(x, y))
							bounds = bounds.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(bounds, new Rectangle(x, y, 1, 1));
			return bounds;
		}
	}

	[Fact]
	public void AnInnerGaugeAtTheTopLeftCornerLiesWholeInThatCorner()
	{
		Rectangle centred = InnerGaugeBounds(ContentAlignment.MiddleCenter);
		Rectangle corner = InnerGaugeBounds(ContentAlignment.TopLeft);
		Assert.InRange(corner.Width, centred.Width - 4, centred.Width);
		Assert.Equal(Point.Empty, corner.Location);
	}

	[Fact]
	public void ALinkedInnerGaugeFollowsTheHostsMainValue()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			InnerRadialGauge inner = new InnerRadialGauge();
			gauge.InnerGauges.Add(inner);
			inner.LinkToMainValue = true;
			Paint(gauge).Dispose();
			gauge.MainValue = 70;
			Assert.Equal(70, Convert.ToDouble(inner.RadialGauge.MainValue));
		}
	}

	// --- Value and range events ---

	[Fact]
	public void ValueChangesRaiseValueChangedAndCrossingASectionEntersAndLeavesIt()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			List<string> events = new List<string>();
			gauge.ValueChanged += (sender, e) => events.Add("changed " + e.Indicator.Value);
			gauge.RangeEntered += (sender, e) => events.Add("entered " + e.Range.MaxValue + " at " + e.Indicator.Value);
			gauge.RangeLeft += (sender, e) => events.Add("left " + e.Range.MaxValue + " at " + e.Indicator.Value);
			gauge.MainValue = 50;
			gauge.MainValue = 70;
			gauge.MainValue = 90;
			Assert.Equal(new[] { "changed 50", "changed 70", "entered 80 at 70", "changed 90", "left 80 at 90" }, events);
		}
	}

	// --- Mouse and tooltips ---

	private const int WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, MK_LBUTTON = 1;

	// Hands the control a mouse message as the window system would, with the pointer really there.
	private static void SendMouse(Control control, int message, int buttons, int x, int y)
	{
		Application.DoEvents();
		Cursor.Position = control.PointToScreen(new Point(x, y));
		Message m = Message.Create(control.Handle, message, (IntPtr) buttons, (IntPtr) ((y << 16) | x));
		typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { m });
	}

	[Fact]
	public void ADraggableNeedleFollowsTheMouseToANewValueRoundedToItsSnap()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		using (Form form = Show(gauge))
		{
			needle.Style = new NeedleStyle("ThickNeedle03");
			needle.Draggable = true;
			needle.Snap = 5;
			gauge.MainValue = 50;
			List<string> events = new List<string>();
			gauge.DraggingStarted += (sender, e) => events.Add("started " + e.Indicator.Value);
			gauge.DraggingStopped += (sender, e) => events.Add("stopped " + e.Indicator.Value);
			// At 50 the needle of the symmetric default scale points straight up from the centre.
			SendMouse(gauge, WM_MOUSEMOVE, 0, 100, 70);
			SendMouse(gauge, WM_LBUTTONDOWN, MK_LBUTTON, 100, 70);
			SendMouse(gauge, WM_MOUSEMOVE, MK_LBUTTON, 160, 100);
			SendMouse(gauge, WM_LBUTTONUP, 0, 160, 100);
			double value = Convert.ToDouble(gauge.MainValue);
			Assert.InRange(value, 70, 95);
			Assert.Equal(0, value % 5);
			Assert.Equal(new[] { "started 50", "stopped " + gauge.MainValue }, events);
		}
	}

	[Fact]
	public void TheTooltipShowsTheValueInTheProgramsText()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		using (Form form = Show(gauge))
		{
			gauge.ToolTip = "%v% CPU usage";
			gauge.MainValue = 42;
			SendMouse(gauge, WM_MOUSEMOVE, 0, 100, 160);
			DateTime end = DateTime.Now.AddSeconds(1);
			while (DateTime.Now < end)
				Application.DoEvents();
			object controller = typeof(BaseGauge).GetField("toolTipController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gauge);
			ToolTip toolTip = (ToolTip) controller.GetType().GetField("toolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
			Assert.Equal("42% CPU usage", toolTip.GetToolTip(gauge));
		}
	}

	// --- Animation and calculated values ---

	[Fact]
	public void AnAnimatedNeedleReachesItsTargetValue()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		using (Form form = Show(gauge))
		{
			needle.AnimationSpan = TimeSpan.FromMilliseconds(300);
			List<string> events = new List<string>();
			gauge.RangeEntered += (sender, e) => events.Add("entered " + needle.ValueDisplayed);
			gauge.MainValue = 70;
			Assert.Equal(0, needle.ValueDisplayed);
			DateTime end = DateTime.Now.AddSeconds(1);
			while (DateTime.Now < end)
				Application.DoEvents();
			Assert.Equal(70, needle.ValueDisplayed);
			Assert.Equal(new[] { "entered 70" }, events);
		}
	}

	[Fact]
	public void CalculatedValuesFollowTheirSource()
	{
		Needle source;
		using (RadialGauge gauge = CreateRadialGauge(out source))
		{
			Needle max = new Needle(), min = new Needle(), average = new Needle(), link = new Needle();
			gauge.MainScale.Indicators.AddRange(new Indicator[] { max, min, average, link });
			source.Value = 10;
			max.Value = new CalculatedValueMax(source);
			min.Value = new CalculatedValueMin(source);
			average.Value = new CalculatedValueAverage(source);
			link.Value = new CalculatedValueLink(source);
			source.Value = 40;
			source.Value = 10;
			Assert.Equal(40, max.ValueDisplayed);
			Assert.Equal(10, min.ValueDisplayed);
			Assert.Equal(20, average.ValueDisplayed);
			Assert.Equal(10, link.ValueDisplayed);
		}
	}

	// --- Export and import ---

	[Theory]
	[InlineData(FileFormat.Xml)]
	[InlineData(FileFormat.Binary)]
	public void AnExportedGaugeIsImportedWithItsScalesIndicatorsValuesAndTitles(FileFormat format)
	{
		Needle needle;
		MemoryStream stream = new MemoryStream();
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			gauge.MainScale.Min = 5;
			gauge.MainScale.Max = 200;
			gauge.MainValue = 42;
			gauge.MainScale.Indicators.Add(new Marker());
			gauge.MainScale.Indicators[1].Value = 70L;
			gauge.MainScale.Tickmarks.Format.FormatCustom = "0.0";
			gauge.Scales.Add(new RadialScale());
			gauge.Titles.Add(new Title("Speed"));
			gauge.Export(format, stream);
		}
		using (RadialGauge back = new RadialGauge())
		{
			back.Import(format, new MemoryStream(stream.ToArray()));
			Assert.Equal(2, back.Scales.Count);
			Scale scale = back.Scales[0];
			Assert.Equal(5, scale.Min);
			Assert.Equal(200, scale.Max);
			Assert.Equal(Color.Red.ToArgb(), scale.Sections[0].Color.ToArgb());
			Assert.IsType<Needle>(scale.Indicators[0]);
			Assert.IsType<Marker>(scale.Indicators[1]);
			Assert.Equal(42, Convert.ToDouble(back.MainValue));
			Assert.Equal(70, Convert.ToDouble(scale.Indicators[1].Value));
			Assert.Equal("0.0", scale.Tickmarks.Format.FormatCustom);
			Assert.Equal("Speed", back.Titles[0].Text);
		}
	}

	[Theory]
	[InlineData(FileFormat.Xml)]
	[InlineData(FileFormat.Binary)]
	public void ABitmapImageIsImportedWithItsPicture(FileFormat format)
	{
		Needle needle;
		MemoryStream stream = new MemoryStream();
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			Bitmap green = new Bitmap(30, 30);
			using (Graphics graphics = Graphics.FromImage(green))
				graphics.Clear(Color.Lime);
			BitmapImage image = new BitmapImage();
			image.Image = green;
			gauge.Images.Add(image);
			gauge.Export(format, stream);
		}
		using (RadialGauge back = new RadialGauge())
		{
			back.Import(format, new MemoryStream(stream.ToArray()));
			using (Bitmap bitmap = Paint(back))
				Assert.InRange(CountPixels(bitmap, Color.Lime), 300, 900);
		}
	}

	[Fact]
	public void ExportToAnImageFormatGivesThePictureOfTheGauge()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			gauge.MainValue = 70;
			gauge.Size = new Size(150, 150);
			MemoryStream stream = new MemoryStream();
			gauge.Export(ImageFormat.Png, stream, gauge.Size);
			using (Bitmap image = new Bitmap(new MemoryStream(stream.ToArray())))
			using (Bitmap painted = Paint(gauge))
			{
				Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
				Assert.Equal(gauge.Size, image.Size);
				// The image leaves the background transparent; where it is drawn, it is the gauge as painted on screen.
				int drawn = 0, different = 0;
				for (int x = 0; x < image.Width; x++)
					for (int y = 0; y < image.Height; y++)
						if (image.GetPixel(x, y).A == 255)
						{
							drawn++;
							if (image.GetPixel(x, y) != painted.GetPixel(x, y))
								different++;
						}
				Assert.True(drawn > 150 * 150 / 10, "drawn: " + drawn);
				Assert.True(different < drawn / 20, "different: " + different + " of " + drawn);
			}
		}
	}

	// --- Titles, images and the licence ---

	private const string BlueSquare = "<svg width=\"30\" height=\"30\"><rect style=\"fill:#0000FF;opacity:1\" x=\"0\" y=\"0\" width=\"30\" height=\"30\"/></svg>";

	[Fact]
	public void TitlesAndImagesAreDrawnAtTheirSize()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		using (Bitmap green = new Bitmap(30, 30))
		{
			using (Graphics graphics = Graphics.FromImage(green))
				graphics.Clear(Color.Lime);
			Assert.True(CountDifferences(gauge, () => gauge.Titles.Add(new Title("Speed"))) > 20);
			VectorImage blue = new VectorImage();
			blue.Content = Encoding.UTF8.GetBytes(BlueSquare);
			blue.Layout.Alignment = ContentAlignment.BottomRight;
			gauge.Images.Add(new GaugeImage(green));
			gauge.Images.Add(blue);
			// Both squares are 30 pixels wide (their physical size), the green one in the middle (partly covered by the
			// needle and the licence text), the blue one in the corner.
			using (Bitmap bitmap = Paint(gauge))
			{
				int greens = 0, blues = 0;
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
					{
						greens += bitmap.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb() ? 1 : 0;
						blues += bitmap.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb() ? 1 : 0;
					}
				Assert.InRange(greens, 300, 900);
				Assert.InRange(blues, 300, 900);
			}
		}
	}

	[Fact]
	public void WithoutALicenceTheErrorTextIsDrawnOverTheGauge()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		using (Bitmap bitmap = new Bitmap(gauge.Width, gauge.Height))
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			Assert.NotEqual(0, gauge.License.ErrorCode());
			gauge.BackColor = Color.White;
			Bitmap beforeOverlay = null;
			gauge.CustomPaint += (sender, e) => beforeOverlay = (Bitmap) bitmap.Clone();
			gauge.PaintToGraphics(new SysaVo.ChartFX.Base.GraphicsEx(graphics));
			// The overlay writes black text across the middle of a light gauge and leaves the rest.
			int changed = 0, outside = 0;
			float darkest = 1f;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y) != beforeOverlay.GetPixel(x, y))
					{
						changed++;
						outside += y < bitmap.Height / 4 || y > bitmap.Height * 3 / 4 ? 1 : 0;
						darkest = Math.Min(darkest, bitmap.GetPixel(x, y).GetBrightness());
					}
			beforeOverlay.Dispose();
			Assert.True(changed > 300, "changed: " + changed);
			Assert.Equal(0, outside);
			Assert.True(darkest < 0.2f, "darkest: " + darkest);
		}
	}

	// --- Rules the jobs rest on ---

	[Fact]
	public void TemplatesNameTheValueOfTheMainOrOfAnIndexedIndicator()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			Marker marker = new Marker();
			gauge.MainScale.Indicators.Add(marker);
			marker.Value = 2.5;
			needle.Format.Decimals = 2;
			gauge.MainValue = 7;
			// An index past the end stands for the last scale or indicator.
			Title title = new Title("%v / %v[0,1] / %v[9,9]");
			gauge.Titles.Add(title);
			Assert.Equal("7.00 / 2.5 / 2.5", title.DisplayedText);
		}
	}

	[Fact]
	public void AFormatFollowsTheCultureItIsGiven()
	{
		Needle needle;
		using (RadialGauge gauge = CreateRadialGauge(out needle))
		{
			needle.Format.Culture = new System.Globalization.CultureInfo("de-DE");
			needle.Format.Decimals = 1;
			gauge.MainValue = 7.5;
			Title title = new Title("%v");
			gauge.Titles.Add(title);
			Assert.Equal("7,5", title.DisplayedText);
		}
	}

	[Fact]
	public void ScalesRefuseIndicatorsOfAnotherKindAndValuesMustBeNumbers()
	{
		Assert.Throws<ArgumentException>(() => new RadialScale().Indicators.Add(new Filler()));
		Needle needle = new Needle();
		Assert.Throws<ArgumentNullException>(() => needle.Value = null);
		Assert.Throws<FormatException>(() => needle.Value = "not a number");
	}

	[Fact]
	public void ACalculatedValueHasOneTargetAndNoneOfItsOwnSource()
	{
		Needle source = new Needle(), target = new Needle(), other = new Needle();
		CalculatedValueLink link = new CalculatedValueLink(source);
		Assert.Throws<ArgumentException>(() => source.Value = link);
		target.Value = link;
		Assert.Throws<ArgumentException>(() => other.Value = link);
		Assert.Throws<ArgumentException>(() => new CalculatedValueAverage(source, 0, 0));
	}
}
