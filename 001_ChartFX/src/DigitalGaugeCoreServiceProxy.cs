/*
 * Exposes IDigitalGaugeCoreService by reading the partner's Value and FormattedValue properties
 * through reflection; Value is returned boxed and uncast, while FormattedValue is cast to string,
 * so a null passes through.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;

[TypeLabel("IDigitalGaugeCoreService")]
internal class DigitalGaugeCoreServiceProxy : ReflectionBinder, IDigitalGaugeCoreService {
	public DigitalGaugeCoreServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IDigitalGaugeCoreService Members

	object IDigitalGaugeCoreService.Value {
		get { return GetPropertyInfo("Value").GetValue(Target(), new object[]{}); }
	}

	string IDigitalGaugeCoreService.FormattedValue {
		get { return (string)GetPropertyInfo("FormattedValue").GetValue(Target(), new object[]{}); }
	}

	#endregion
}
