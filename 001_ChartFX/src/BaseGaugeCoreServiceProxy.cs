/*
 * Implements IBaseGaugeCoreService by forwarding every member by name to an object reached through
 * ReflectionBinder, so callers get a typed interface while the work runs on an object known only
 * at run time. Property getters fetch a PropertyInfo of the same name through GetPropertyInfo,
 * read it from Target() and cast the boxed result to the interface's type. Methods look up a
 * public method of the same name on TargetType(), pack the arguments into an object array in
 * declaration order, invoke it on Target() and cast any return value. Nothing is cached here, so
 * each access repeats its lookup.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;
using System.IO;

[TypeLabel("IBaseGaugeCoreService")]
internal class BaseGaugeCoreServiceProxy : ReflectionBinder, IBaseGaugeCoreService {
	/// <summary>
	/// The partner object and its type go straight to ReflectionBinder; the members below reach
	/// them only through Target(), TargetType() and GetPropertyInfo.
	/// </summary>
	public BaseGaugeCoreServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IBaseGaugeCoreService Members

	Color IBaseGaugeCoreService.BackColor {
		// The empty object array is the index argument, so this fits only a non-indexed property;
		// the cast unboxes the Color and throws InvalidCastException if the partner's property
		// holds another type.
		get { return (Color)GetPropertyInfo("BackColor").GetValue(Target(), new object[]{}); }
	}

	Color IBaseGaugeCoreService.InsideBorderColor {
		get { return (Color)GetPropertyInfo("InsideBorderColor").GetValue(Target(), new object[]{}); }
	}

	bool IBaseGaugeCoreService.IsBorderVisible {
		get { return (bool)GetPropertyInfo("IsBorderVisible").GetValue(Target(), new object[]{}); }
	}

	PointF IBaseGaugeCoreService.DefaultAnnotationLocation {
		get { return (PointF)GetPropertyInfo("DefaultAnnotationLocation").GetValue(Target(), new object[]{}); }
	}

	Size IBaseGaugeCoreService.Size {
		get { return (Size)GetPropertyInfo("Size").GetValue(Target(), new object[]{}); }
	}

	bool IBaseGaugeCoreService.AcceptNeedle {
		get { return (bool)GetPropertyInfo("AcceptNeedle").GetValue(Target(), new object[]{}); }
	}

	string IBaseGaugeCoreService.BaseGaugeRootNamespace {
		// A cast to a reference type lets a null value come back as null, unlike the value-type
		// casts above, which cannot unbox null.
		get { return (string)GetPropertyInfo("BaseGaugeRootNamespace").GetValue(Target(), new object[]{}); }
	}

	IComponent IBaseGaugeCoreService.Component {
		get { return (IComponent)GetPropertyInfo("Component").GetValue(Target(), new object[]{}); }
	}

	IComponent IBaseGaugeCoreService.RootComponent {
		get { return (IComponent)GetPropertyInfo("RootComponent").GetValue(Target(), new object[]{}); }
	}

	CultureInfo IBaseGaugeCoreService.Culture {
		get { return (CultureInfo)GetPropertyInfo("Culture").GetValue(Target(), new object[]{}); }
	}

	bool IBaseGaugeCoreService.IsWinForms {
		get { return (bool)GetPropertyInfo("IsWinForms").GetValue(Target(), new object[]{}); }
	}

	bool IBaseGaugeCoreService.IsWebForms {
		get { return (bool)GetPropertyInfo("IsWebForms").GetValue(Target(), new object[]{}); }
	}

	bool IBaseGaugeCoreService.IsDesignTime {
		get { return (bool)GetPropertyInfo("IsDesignTime").GetValue(Target(), new object[]{}); }
	}

	bool IBaseGaugeCoreService.IsReportingServices {
		get { return (bool)GetPropertyInfo("IsReportingServices").GetValue(Target(), new object[]{}); }
	}

	void IBaseGaugeCoreService.ExportToPng(Stream stream, Size size) {
		// Type.GetMethod(string) matches public methods by name alone, so it throws
		// AmbiguousMatchException if the partner has several overloads of that name; no match
		// gives null, which becomes a plain Exception with the message "Binding" before anything
		// runs.
		var member=TargetType().GetMethod("ExportToPng");
		if(member==null) throw new Exception("Binding");

		// The stream and the boxed Size go in the order the partner's parameters expect; the proxy
		// neither positions nor disposes the stream.
		object[] parameters={stream, size};
		// An exception thrown inside the partner's method reaches the caller wrapped in a
		// TargetInvocationException.
		member.Invoke(Target(), parameters);
	}

	bool IBaseGaugeCoreService.HasPosition(object item) {
		var member=TargetType().GetMethod("HasPosition");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		// The unboxing cast requires the partner to return a bool; any other return type throws
		// InvalidCastException.
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IBaseGaugeCoreService.HasCustomPosition(object item) {
		var member=TargetType().GetMethod("HasCustomPosition");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IBaseGaugeCoreService.IsChildOfInnerGauge(object item) {
		var member=TargetType().GetMethod("IsChildOfInnerGauge");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IBaseGaugeCoreService.IsTypeBaseGauge(Type componentType) {
		var member=TargetType().GetMethod("IsTypeBaseGauge");
		if(member==null) throw new Exception("Binding");

		object[] parameters={componentType};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IBaseGaugeCoreService.IsBaseColorable(object item) {
		var member=TargetType().GetMethod("IsBaseColorable");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IBaseGaugeCoreService.IsBorder(object item) {
		var member=TargetType().GetMethod("IsBorder");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		return (bool)member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.ExportTemplate(object page, Stream stream) {
		var member=TargetType().GetMethod("ExportTemplate");
		if(member==null) throw new Exception("Binding");

		object[] parameters={page, stream};
		member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.ImportTemplate(object page, Stream stream) {
		var member=TargetType().GetMethod("ImportTemplate");
		if(member==null) throw new Exception("Binding");

		object[] parameters={page, stream};
		member.Invoke(Target(), parameters);
	}

	string IBaseGaugeCoreService.EvaluateMacros(string text, object axisItem) {
		var member=TargetType().GetMethod("EvaluateMacros");
		if(member==null) throw new Exception("Binding");

		object[] parameters={text, axisItem};
		return (string)member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.IncrementCollectionEditorCounter() {
		var member=TargetType().GetMethod("IncrementCollectionEditorCounter");
		if(member==null) throw new Exception("Binding");

		// An empty array matches a parameterless method; the proxy keeps no count of its own, so
		// only the partner sees these increments and decrements.
		object[] parameters={};
		member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.DecrementCollectionEditorCounter() {
		var member=TargetType().GetMethod("DecrementCollectionEditorCounter");
		if(member==null) throw new Exception("Binding");

		object[] parameters={};
		member.Invoke(Target(), parameters);
	}

	object IBaseGaugeCoreService.CreateInnerGauge(Type type) {
		var member=TargetType().GetMethod("CreateInnerGauge");
		if(member==null) throw new Exception("Binding");

		object[] parameters={type};
		// The new object comes back untyped, exactly as the partner produced it.
		return member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.CopySpacer(string propertyValue) {
		var member=TargetType().GetMethod("CopySpacer");
		if(member==null) throw new Exception("Binding");

		object[] parameters={propertyValue};
		member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.AddDataBinding(object bindingContainer, string propertyName, object dataSource, string dataMember) {
		var member=TargetType().GetMethod("AddDataBinding");
		if(member==null) throw new Exception("Binding");

		object[] parameters={bindingContainer, propertyName, dataSource, dataMember};
		member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.GetDataBinding(object bindingContainer, string propertyName, out object dataSource, out string dataMember) {
		var member=TargetType().GetMethod("GetDataBinding");
		if(member==null) throw new Exception("Binding");

		// C# will not read an out parameter before it is assigned, and the array needs a value in
		// each slot, so both outputs get placeholders first.
		dataSource=-1;
		dataMember=string.Empty;
		object[] parameters={bindingContainer, propertyName, dataSource, dataMember};
		member.Invoke(Target(), parameters);
		// Invoke writes out and ref results back into the same array, so the outputs are read from
		// slots 2 and 3; the locals still hold the placeholders until these two lines run.
		dataSource=parameters[2];
		dataMember=(string)parameters[3];
	}

	string IBaseGaugeCoreService.GetDataBindingExpression(object bindingContainer, string propertyName) {
		var member=TargetType().GetMethod("GetDataBindingExpression");
		if(member==null) throw new Exception("Binding");

		object[] parameters={bindingContainer, propertyName};
		return (string)member.Invoke(Target(), parameters);
	}

	void IBaseGaugeCoreService.AddBindingExpression(object bindingContainer, string propertyName, string expression) {
		var member=TargetType().GetMethod("AddBindingExpression");
		if(member==null) throw new Exception("Binding");

		object[] parameters={bindingContainer, propertyName, expression};
		member.Invoke(Target(), parameters);
	}

	#endregion
}
