/*
 * Makes a gauge linear by supplying linear scales and a linear scale collection to the base
 * gauge's on-demand factories. It exposes Border, Scales and MainScale as typed views over base
 * members. Reading Scales can create the collection, and reading MainScale can promote or create a
 * main scale, as GetMainScale does.
 */
using ChartFX.WinForms.Gauge.Designer;
using System.ComponentModel;

namespace ChartFX.WinForms.Gauge;

[LicenseProvider(typeof(RegistryLicenseProvider))]
public abstract class LinearGauge : Gauge
{
	protected LinearGauge()
	{
	}

	internal override Scale CreateScale()
	{
		return new LinearScale();
	}

	internal override ScaleCollection CreateScaleCollection()
	{
		return new LinearScaleCollection(this);
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[EldevexCategory(EldevexCategoryType.Appearance)]
	public LinearBorder Border
	{
		get
		{
			return (LinearBorder)base.GetBorder();
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[LocalizedDescription("LinearGauge.Scales")]
	[EldevexCategory(EldevexCategoryType.Behavior)]
	public LinearScaleCollection Scales
	{
		get
		{
			// The cast holds because CreateScaleCollection above always returns a
			// LinearScaleCollection.
			return (LinearScaleCollection)base.EnsureScaleCollection();
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[LocalizedDescription("LinearGauge.MainScale")]
	[EldevexCategory(EldevexCategoryType.Behavior)]
	public LinearScale MainScale
	{
		get
		{
			return (LinearScale)this.GetMainScale();
		}
	}
}
