/*
 * A linear gauge, wider than tall at its default 280 by 70 pixels, whose default indicator is a
 * Filler.
 */
using System.ComponentModel;
using System.Drawing;

namespace ChartFX.WinForms.Gauge;

[LicenseProvider(typeof(RegistryLicenseProvider))]
[GaugeToolboxBitmap(typeof(HorizontalGauge))]
public class HorizontalGauge : LinearGauge
{
	public HorizontalGauge()
	{
	}

	protected override Size DefaultSizeInPixels
	{
		get
		{
			return new Size(280, 70);
		}
	}

	internal override Indicator CreateDefaultIndicator()
	{
		return new Filler();
	}
}
