/*
 * Answers IsCustomValueFormat by invoking the partner method of that name on the item through
 * reflection; if the partner lacks it, an Exception("Binding") is thrown rather than false
 * returned.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;

[TypeLabel("IGaugeValueFormatService")]
internal class GaugeValueFormatServiceProxy : ReflectionBinder, IGaugeValueFormatService {
	public GaugeValueFormatServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IGaugeValueFormatService Members

	bool IGaugeValueFormatService.IsCustomValueFormat(object item) {
		var member=TargetType().GetMethod("IsCustomValueFormat");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	#endregion
}
