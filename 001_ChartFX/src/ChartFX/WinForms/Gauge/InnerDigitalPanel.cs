/*
 * Wraps a DigitalPanel as an inner gauge with the relative width-and-height size of linear inner
 * gauges. The parameterless constructor creates a new panel; the other wraps the panel it is
 * given. Designers serialize the wrapped panel's contents in place.
 */
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// An inner gauge that encapsulates a <see cref="DigitalPanel"/>.
	/// </summary>
	[GaugeToolboxBitmap(typeof(InnerDigitalPanel))]
	public sealed class InnerDigitalPanel : InnerBaseLinearGauge
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerDigitalPanel"/> class.
		/// </summary>
		public InnerDigitalPanel()
			: base(new DigitalPanel())
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerDigitalPanel"/> class.
		/// </summary>
		public InnerDigitalPanel(DigitalPanel innerGauge)
			: base(innerGauge)
		{}
		/// <summary>
		/// The cast relies on the wrapped gauge being the DigitalPanel passed to a constructor.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Layout)]
		[LocalizedDescription("InnerDigitalPanel.DigitalPanel")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public DigitalPanel DigitalPanel { get { return (DigitalPanel) GetInnerGauge(); } }
	}
}
