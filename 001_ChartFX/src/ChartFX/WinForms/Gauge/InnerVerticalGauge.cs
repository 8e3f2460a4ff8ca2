/*
 * Wraps a VerticalGauge as an inner gauge with the relative width-and-height size of linear inner
 * gauges. It also changes the angle the element is drawn at, depending on the host gauge's type.
 */
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// An inner gauge that encapsulates a <see cref="VerticalGauge"/>.
	/// </summary>
	[GaugeToolboxBitmap(typeof(InnerVerticalGauge))]
	public sealed class InnerVerticalGauge : InnerBaseLinearGauge
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerVerticalGauge"/> class.
		/// </summary>
		public InnerVerticalGauge() : base(new VerticalGauge())
		{}
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerVerticalGauge"/> class that encapsulates the
		/// specified inner gauge.
		/// </summary>
		/// <param name="innerGauge">The <see cref="VerticalGauge"/>.</param>
		public InnerVerticalGauge(VerticalGauge innerGauge) : base(innerGauge)
		{}
		#region Properties
		[LocalizedDescription("InnerVerticalGauge.VerticalGauge")]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public VerticalGauge VerticalGauge { get { return (VerticalGauge) GetInnerGauge(); } }
		/// <summary>
		/// Starts from Angle rather than from the base AppliedAngle. 90 degrees are added only when
		/// the host's exact type differs from the inner gauge's: inside a VerticalGauge host an
		/// angle of 30 stays 30, and inside any other host it becomes 120.
		/// </summary>
		protected override float AppliedAngle
		{
			get
			{
				float orgAngle = Angle;
				// We need to adapt the ROTATIONAL indicator angle as the gauge is rotate 90 degrees by the runtime.
				if (RelatedGauge.GetType() != GetInnerGauge().GetType())
					orgAngle += 90.0F;
				return orgAngle;
			}
		}
		#endregion
	}
}
