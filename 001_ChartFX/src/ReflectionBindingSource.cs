/*
 * Lists every bindable property reachable from a gauge as a delayed reference. Properties come
 * from TypeDescriptor filtered by AngleMath.IsBindableProperty. An inner gauge contributes its own
 * properties. A Gauge contributes main-indicator and main-scale references, then for each scale
 * its indicators, sections and strips, and the scale itself. GetAll repeats this for every inner
 * gauge and binds every descriptor to the outer gauge, so resolution starts there and follows the
 * inner-gauge index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

internal class ReflectionBindingSource : BindingDescriptor
{
	private readonly BaseGauge gauge;
	public ReflectionBindingSource(BaseGauge gauge)
	{
		this.gauge = gauge;
	}

	public static PropertyDescriptor[] GetDescriptors(Type type)
	{
		ArrayList list = new ArrayList();

		PropertyDescriptorCollection descriptors = 
			TypeDescriptor.GetProperties(type);
		foreach (PropertyDescriptor pd in descriptors)
			if (AngleMath.IsBindableProperty(pd))
				list.Add(pd);
		return ((PropertyDescriptor[])(list.ToArray(typeof(PropertyDescriptor))));
	}

	private static ArrayList GetProperties(Scale scale)
	{
		ArrayList list = new ArrayList();
		int count;
		Type type;
		int i;

		// Element kinds are walked in the fixed order Indicator, Section, Strip, so the default
		// branch cannot be reached with this array.
		foreach (DelayedReferenceType referenceType in new DelayedReferenceType[] { DelayedReferenceType.Indicator, DelayedReferenceType.Section, DelayedReferenceType.Strip })
		{		 
			switch (referenceType)
			{
				case DelayedReferenceType.Indicator:
					count = scale.Indicators.Count;
					type = typeof(Indicator);
					break;
				case DelayedReferenceType.Section:
					count = scale.Sections.Count;
					type = typeof(Section);
					break;
				case DelayedReferenceType.Strip:
					count = scale.GetStripes().Count;
					type = typeof(Strip);
					break;
				default:
					throw new ArgumentException(referenceType + " is not a valid type for a scale element");
			}			

			// The scale index is its position in its own gauge's scale collection. The cast
			// requires RelatedGauge to be a Gauge.
			int id = ((Gauge)scale.RelatedGauge).EnsureScaleCollection().IndexOfItem(scale);
			// This yields count times the property count. For example, three indicators with four
			// bindable properties give twelve references.
			for (i = 0; i < count; i++)
			{
				foreach (PropertyDescriptor pd in GetDescriptors(type))
					list.Add(new DirectDelayedReference(referenceType, pd.Name, id, i, ReflectionBindingSource.GetInnerGaugeIndex(scale)));
			}
		}
		return list;
	}

	/// <summary>
	/// Returns -1 for an outer gauge, otherwise the wrapper's position in the outer gauge's
	/// InnerGauges, which is the index TryResolve uses to pick the inner gauge.
	/// </summary>
	private static int GetInnerGaugeIndex(IElement element)
	{
		BaseGauge gauge = element.RelatedGauge;
		if (gauge.OuterGauge == null)
			return -1;
		return gauge.OuterGauge.InnerGauges.IndexOf(gauge.RelatedInnerGauge);
	}

	private static ArrayList GetProperties(BaseGauge gauge)
	{
		ArrayList list = new ArrayList();

		// Properties of the outer gauge itself are not listed here;
		// BindingOperations.GetDescriptors adds them separately for the Bindables scope.
		if (gauge.OuterGauge != null) // Is inner gauge
		{
			foreach (PropertyDescriptor pd in ReflectionBindingSource.GetDescriptors(gauge.GetType()))
				list.Add(new DirectDelayedReference(DelayedReferenceType.Gauge, pd.Name, -1, -1, ReflectionBindingSource.GetInnerGaugeIndex(gauge)));
		}


		// Main references are generated even when no main scale or indicator exists; such
		// references later resolve to null.
		if (gauge is Gauge)
		{
			foreach (PropertyDescriptor pd in ReflectionBindingSource.GetDescriptors(typeof(Indicator)))
				list.Add(new MainDelayedReference(DelayedReferenceType.Indicator, pd.Name, ReflectionBindingSource.GetInnerGaugeIndex(gauge)));

			foreach (PropertyDescriptor pd in ReflectionBindingSource.GetDescriptors(typeof(Scale)))
				list.Add(new MainDelayedReference(DelayedReferenceType.Scale, pd.Name, ReflectionBindingSource.GetInnerGaugeIndex(gauge)));

			foreach (Scale scale in (gauge as Gauge).EnsureScaleCollection())
			{
				list.AddRange(ReflectionBindingSource.GetProperties(scale));
				foreach (PropertyDescriptor pd in ReflectionBindingSource.GetDescriptors(typeof(Scale)))
					list.Add(new DirectDelayedReference(DelayedReferenceType.Scale, pd.Name, (gauge as Gauge).EnsureScaleCollection().IndexOfItem(scale), -1, ReflectionBindingSource.GetInnerGaugeIndex(scale)));
			}
		}


		return list;
	}

	BoundPropertyDescriptor[] BindingDescriptor.GetAll()
	{
		ArrayList list = new ArrayList();

		foreach (BaseDelayedReference reference in ReflectionBindingSource.GetProperties(this.gauge))
			list.Add(new BoundPropertyDescriptor(reference, this.gauge));


		// Each descriptor gets this.gauge rather than the inner gauge, because the reference's
		// inner-gauge index is resolved relative to the outer gauge.
		foreach (InnerBaseGauge innerGauge in this.gauge.InnerGauges)
			foreach (BaseDelayedReference reference in ReflectionBindingSource.GetProperties(innerGauge.GetInnerGauge()))
				list.Add(new BoundPropertyDescriptor(reference, this.gauge));
		return (BoundPropertyDescriptor[])(list.ToArray(typeof(BoundPropertyDescriptor)));
	}
}
