/*
 * Wraps each reference in the gauge's BeforeDataBinding collection, in order, in a new
 * BoundPropertyDescriptor tied to that gauge. A new array of new descriptors is built on every
 * call.
 */
using System.Collections;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;

internal class DelayedReferenceSource : BindingDescriptor
{
	private readonly BaseGauge gauge;
	public DelayedReferenceSource(BaseGauge gauge)
	{
		this.gauge = gauge;
	}
	BoundPropertyDescriptor[] BindingDescriptor.GetAll()
	{
		DelayedReferenceCollection references = this.gauge.BeforeDataBinding;
		ArrayList list = new ArrayList();
		for (int i = 0; i < references.Count; i++)
		{
			BaseDelayedReference reference = references[i];
			list.Add(new BoundPropertyDescriptor(reference, this.gauge));
		}

		return (BoundPropertyDescriptor[])(list.ToArray(typeof(BoundPropertyDescriptor)));
	}
}
