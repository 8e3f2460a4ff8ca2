/*
 * A linear gauge, taller than wide at its default 70 by 280 pixels, whose default indicator is a
 * Filler.
 */
using System.ComponentModel;
using System.Drawing;

namespace ChartFX.WinForms.Gauge;

[GaugeToolboxBitmap(typeof(VerticalGauge))]
[LicenseProvider(typeof(RegistryLicenseProvider))]
public class VerticalGauge : LinearGauge
{
	public VerticalGauge()
	{
	}

	protected override Size DefaultSizeInPixels
	{
		get
		{
			return new Size(70, 280);
		}
	}

	internal override Indicator CreateDefaultIndicator()
	{
		return new Filler();
	}
}
