/*
 * Forwards IGaugeFontService to a partner object through reflection: the default font settings
 * come from properties of the same names, and font creation and per-scale lookups come from
 * methods of the same names. Sizes and created fonts travel as object, so the proxy neither
 * converts nor checks them and returns whatever the partner hands back, while FontStyle and
 * FontFamily results are cast to those types.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;
using System.Drawing;

[TypeLabel("IGaugeFontService")]
internal class GaugeFontServiceProxy : ReflectionBinder, IGaugeFontService {
	public GaugeFontServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IGaugeFontService Members

	object IGaugeFontService.DefaultFontSize {
		get { return GetPropertyInfo("DefaultFontSize").GetValue(Target(), new object[]{}); }
	}

	FontStyle IGaugeFontService.DefaultFontStyle {
		get { return (FontStyle)GetPropertyInfo("DefaultFontStyle").GetValue(Target(), new object[]{}); }
	}

	FontFamily IGaugeFontService.DefaultFontFamily {
		get { return (FontFamily)GetPropertyInfo("DefaultFontFamily").GetValue(Target(), new object[]{}); }
	}

	object IGaugeFontService.CreateFont(string family, object size, FontStyle style) {
		var member=TargetType().GetMethod("CreateFont");
		if(member==null) throw new Exception("Binding");

		object[] parameters={family, size, style};
		return member.Invoke(Target(), parameters);
	}

	object IGaugeFontService.CreateFixedSizeFont(string family, int size, FontStyle style) {
		var member=TargetType().GetMethod("CreateFixedSizeFont");
		if(member==null) throw new Exception("Binding");

		// Here the size is a boxed int, rather than the untyped object that CreateFont passes
		// along.
		object[] parameters={family, size, style};
		return member.Invoke(Target(), parameters);
	}

	FontFamily IGaugeFontService.GetFamily(object scale) {
		var member=TargetType().GetMethod("GetFamily");
		if(member==null) throw new Exception("Binding");

		object[] parameters={scale};
		// GetFamily, GetSize and GetStyle each take the scale object and return one part of its
		// font; only GetSize comes back uncast.
		return (FontFamily)member.Invoke(Target(), parameters);
	}

	object IGaugeFontService.GetSize(object scale) {
		var member=TargetType().GetMethod("GetSize");
		if(member==null) throw new Exception("Binding");

		object[] parameters={scale};
		return member.Invoke(Target(), parameters);
	}

	FontStyle IGaugeFontService.GetStyle(object scale) {
		var member=TargetType().GetMethod("GetStyle");
		if(member==null) throw new Exception("Binding");

		object[] parameters={scale};
		return (FontStyle)member.Invoke(Target(), parameters);
	}

	#endregion
}
