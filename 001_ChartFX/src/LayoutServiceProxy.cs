/*
 * Answers HasAnchoredPoint by invoking the partner method of that name on the item through
 * reflection and unboxing its bool result, throwing Exception("Binding") when the method is
 * absent.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;

[TypeLabel("ILayoutService")]
internal class LayoutServiceProxy : ReflectionBinder, ILayoutService {
	public LayoutServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region ILayoutService Members

	bool ILayoutService.HasAnchoredPoint(object item) {
		var member=TargetType().GetMethod("HasAnchoredPoint");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	#endregion
}
