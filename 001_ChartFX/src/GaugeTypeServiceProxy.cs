/*
 * Classifies items for IGaugeTypeService by calling the partner's IsIndicator, IsTitle and
 * IsRelatedToDigitalPanel methods through reflection and unboxing each bool result.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;

[TypeLabel("IGaugeTypeService")]
internal class GaugeTypeServiceProxy : ReflectionBinder, IGaugeTypeService {
	public GaugeTypeServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IGaugeTypeService Members

	bool IGaugeTypeService.IsIndicator(object item) {
		// Each call repeats the lookup by name, and a name the partner lacks throws
		// Exception("Binding") instead of answering false.
		var member=TargetType().GetMethod("IsIndicator");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IGaugeTypeService.IsTitle(object item) {
		var member=TargetType().GetMethod("IsTitle");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IGaugeTypeService.IsRelatedToDigitalPanel(object item) {
		var member=TargetType().GetMethod("IsRelatedToDigitalPanel");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	#endregion
}
