using System;
using System.Drawing;
using System.Windows.Forms;
using ChartFX.WinForms.Gauge;

namespace GaugeExample
{
	// One gauge of each kind, each showing a value. Drag the radial gauge's needle with the mouse;
	// rest the mouse on a gauge for its tooltip.
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			RadialGauge radial = new RadialGauge();
			radial.Bounds = new Rectangle(10, 10, 220, 220);
			radial.MainScale.Max = 100;
			radial.MainValue = 40;
			Needle needle = (Needle) radial.MainIndicator;
			needle.Style = new NeedleStyle("ThickNeedle03");
			needle.Draggable = true;
			needle.Snap = 1;
			radial.ToolTip = "%v% CPU usage";

			HorizontalGauge horizontal = new HorizontalGauge();
			horizontal.Bounds = new Rectangle(240, 10, 280, 70);
			horizontal.MainScale.Max = 100;
			horizontal.MainValue = 65;
			horizontal.ToolTip = "%v%";

			VerticalGauge vertical = new VerticalGauge();
			vertical.Bounds = new Rectangle(530, 10, 70, 280);
			vertical.MainScale.Max = 100;
			vertical.MainValue = 30;
			vertical.ToolTip = "%v%";

			DigitalPanel digital = new DigitalPanel();
			digital.Bounds = new Rectangle(240, 100, 280, 70);
			digital.Value = 42;

			Form form = new Form();
			form.Text = "Gauges";
			form.ClientSize = new Size(610, 300);
			form.Controls.AddRange(new Control[] { radial, horizontal, vertical, digital });
			Application.Run(form);
		}
	}
}
