/*
 * Wraps a HorizontalGauge as an inner gauge with the relative width-and-height size of linear
 * inner gauges. The parameterless constructor creates a new gauge; the other wraps the gauge it is
 * given.
 */
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// An inner gauge that encapsulates an <see cref="HorizontalGauge"/>.
	/// </summary>
	[GaugeToolboxBitmap(typeof(InnerHorizontalGauge))]
	public sealed class InnerHorizontalGauge : InnerBaseLinearGauge
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerHorizontalGauge"/> class.
		/// </summary>
		public InnerHorizontalGauge() : base(new HorizontalGauge())
		{}
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerHorizontalGauge"/> class that encapsulates the
		/// specified inner gauge.
		/// </summary>
		/// <param name="innerGauge">The <see cref="HorizontalGauge"/>.</param>
		public InnerHorizontalGauge(HorizontalGauge innerGauge) : base(innerGauge)
		{}
		#region Properties
		/// <summary>
		/// Returns the wrapped gauge cast to HorizontalGauge; designers serialize its contents in
		/// place rather than as a reference.
		/// </summary>
		[LocalizedDescription("InnerHorizontalGauge.HorizontalGauge")]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HorizontalGauge HorizontalGauge { get { return (HorizontalGauge) GetInnerGauge(); } }
		#endregion
	}
}
