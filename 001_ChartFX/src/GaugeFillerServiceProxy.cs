/*
 * Answers IGaugeFillerService questions by invoking the partner's IsFiller and
 * IsCustomOriginFiller methods by name, passing the item unchanged and unboxing the bool reply; a
 * missing method raises Exception("Binding") before anything runs on the partner.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;

[TypeLabel("IGaugeFillerService")]
internal class GaugeFillerServiceProxy : ReflectionBinder, IGaugeFillerService {
	public GaugeFillerServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IGaugeFillerService Members

	bool IGaugeFillerService.IsFiller(object item) {
		var member=TargetType().GetMethod("IsFiller");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IGaugeFillerService.IsCustomOriginFiller(object item) {
		var member=TargetType().GetMethod("IsCustomOriginFiller");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	#endregion
}
