/*
 * Converts a translucent RGB colour to HSV and back, and expects the alpha to stay the same and
 * each channel to stay within one step.
 */
using System.Drawing;
using Xunit;

public class ColorRulesTests
{
	[Fact]
	public void HsvRoundTripKeepsTheRgbColor()
	{
		Color color = Color.FromArgb(200, 30, 120, 210);
		Color back = new HsvColor(color).ToColor;
		Assert.Equal(color.A, back.A);
		Assert.InRange(back.R, 29, 31);
		Assert.InRange(back.G, 119, 121);
		Assert.InRange(back.B, 209, 211);
	}
}
