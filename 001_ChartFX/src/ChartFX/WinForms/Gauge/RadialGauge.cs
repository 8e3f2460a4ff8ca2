using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Summary description for RadialGauge.
	/// </summary>
	[LicenseProvider(typeof(RegistryLicenseProvider))]
	[GaugeToolboxBitmap(typeof(RadialGauge))]
	public class RadialGauge : Gauge
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the RadialGauge class.
		/// </summary>
		public RadialGauge() : base()
		{
		}
		#endregion

		#region Methods and Properties
		#region Creation Methods

		/// <summary>
		/// Returns a new rendering system factory for this gauge.
		/// </summary>
		internal override IRenderFactory CreateRenderingSystemFactory()
		{
			return new RadialLayoutFactory(GetBorder());
		}
		/// <summary>
		/// CreateScale
		/// </summary>
		/// <returns></returns>
		internal override Scale CreateScale()
		{
			return new RadialScale();
		}
		internal override ScaleCollection CreateScaleCollection()
		{
			return new RadialScaleCollection(this);
		}
		internal override Indicator CreateDefaultIndicator()
		{
			return new Needle();
		}
		#endregion
		#region IDE Serialization

		/// <summary>
		/// Returns the default size in pixels used in the control.
		/// </summary>
		protected override Size DefaultSizeInPixels
		{
			get
			{
				return new Size(200,200);
			}
		}
		#endregion

		#region Border
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("RadialGauge.Border")]
		public RadialBorder Border
		{
			get { return (RadialBorder)GetBorder(); }
		}
		/// <summary>
		/// Creates a new border object.
		/// </summary>
		/// <returns></returns>
		protected internal override Border CreateBorder()
		{
			return new RadialBorder(this);
		}
		#endregion
		#region Scales

		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("RadialGauge.Scales")]
		public RadialScaleCollection Scales
		{
			get
			{
				return (RadialScaleCollection)EnsureScaleCollection();
			}
		}
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("RadialGauge.MainScale")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RadialScale MainScale
		{
			get
			{
                return (RadialScale)GetMainScale();
			}
		}
		#endregion

		#endregion
	}
}
