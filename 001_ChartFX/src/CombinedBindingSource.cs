/*
 * Merges the descriptors for the gauge's BeforeDataBinding references with those found by
 * reflection, listing the delayed references first.
 */
using System.Collections;
using ChartFX.WinForms.Gauge;

internal class CombinedBindingSource : BindingDescriptor
{
	private readonly BaseGauge gauge;
	private BindingDescriptor gaugeProps;
	private BindingDescriptor beforeDataBindingProps;

	public CombinedBindingSource(BaseGauge gauge)
	{
		this.gauge = gauge;
	}

	BoundPropertyDescriptor[] BindingDescriptor.GetAll()
	{
		// Both sources are created together on the first call, so checking one of them covers
		// both.
		if (this.beforeDataBindingProps == null)
		{
			this.beforeDataBindingProps = new DelayedReferenceSource(this.gauge);
			this.gaugeProps = new ReflectionBindingSource(this.gauge);
		}
		ArrayList list = new ArrayList();
		list.AddRange(this.beforeDataBindingProps.GetAll());
		list.AddRange(this.gaugeProps.GetAll());

		return (BoundPropertyDescriptor[])(list.ToArray(typeof(BoundPropertyDescriptor)));
	}
}
