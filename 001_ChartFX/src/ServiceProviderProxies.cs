/*
 * Proxies that implement the gauge designer service interfaces by forwarding each call through
 * reflection to the object returned by Target(), whose type comes from TargetType(). Each method
 * looks up a public method or property by name at every call, boxes its arguments in the declared
 * order, invokes it and casts the result to the interface's return type. A missing member raises
 * an Exception with the message "Binding", and a return value of another type raises
 * InvalidCastException. Errors thrown by the target arrive wrapped in TargetInvocationException.
 */
using ChartFX.WinForms.Gauge.Designer.Services;

using System;
using System.Reflection;

[TypeLabel("IGaugeServiceProviderContainer")]
internal class ServiceProviderContainerProxy : ReflectionBinder, IGaugeServiceProviderContainer
{
	public ServiceProviderContainerProxy(object value, Type valType)
		: base(value, valType)
	{
	}

	#region IGaugeServiceProviderContainer Members

	object IGaugeServiceProviderContainer.GetProvider()
	{
		// GetMethod by name alone raises AmbiguousMatchException if the target has several
		// overloads of that name.
		MethodInfo mi = TargetType().GetMethod("GetProvider");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return retObj;
	}

	#endregion
}

[TypeLabel("IGaugeServiceProvider")]
internal class ServiceProviderProxy : ReflectionBinder, IGaugeServiceProvider
{
	public ServiceProviderProxy(object value, Type valType)
		: base(value, valType)
	{
	}

	#region IGaugeServiceProvider Members

	Assembly IGaugeServiceProvider.CoreAssembly
	{
		get
		{
			// The property value is cast to Assembly, so any other type raises
			// InvalidCastException.
			return (Assembly)GetPropertyInfo("CoreAssembly").GetValue(Target(), null);
		}
	}

	object IGaugeServiceProvider.GetService(Type type)
	{
		MethodInfo mi = TargetType().GetMethod("GetService");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		// The requested Type is passed as the only argument, and whatever the target returns, null
		// included, is passed back unchanged.
		object[] args1 = { type };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return retObj;
	}

	object IGaugeServiceProvider.GetParametrizedService(Type type, object parameter)
	{
		MethodInfo mi = TargetType().GetMethod("GetParametrizedService");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		// The type and parameter are passed in this order, so the target method must take them in
		// the same order.
		object[] args1 = { type, parameter };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return retObj;
	}

	#endregion
}



[TypeLabel("IGaugeCoreService")]
internal class CoreServiceProxy : ReflectionBinder, IGaugeCoreService
{
	public CoreServiceProxy(object value, Type valType)
		: base(value, valType)
	{
	}

	#region IGaugeCoreService Members

	object IGaugeCoreService.MainIndicator
	{
		get
		{
			return GetPropertyInfo("MainIndicator").GetValue(Target(), null);
		}
	}

	double IGaugeCoreService.MainValue
	{
		get
		{
			// Unboxing needs an exact double, so a target property of another numeric type raises
			// InvalidCastException.
			return (double)GetPropertyInfo("MainValue").GetValue(Target(), null);
		}
		set
		{
			// The setter is forwarded through the same looked-up property as the getter.
			GetPropertyInfo("MainValue").SetValue(Target(), value, null);
		}
	}

	Type[] IGaugeCoreService.ValidIndicatorTypes
	{
		get
		{
			return (Type[])GetPropertyInfo("ValidIndicatorTypes").GetValue(Target(), null);
		}
	}

	int IGaugeCoreService.GetScaleCount()
	{
		MethodInfo mi = TargetType().GetMethod("GetScaleCount");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		// The result is unboxed as int, so the target method must return exactly int.
		return (int)retObj;
	}

	int IGaugeCoreService.GetScaleIndex(object scale)
	{
		MethodInfo mi = TargetType().GetMethod("GetScaleIndex");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scale };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (int)retObj;
	}

	int IGaugeCoreService.GetIndicatorCount(int scaleIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetIndicatorCount");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (int)retObj;
	}

	bool IGaugeCoreService.IsDraggableIndicator(object obj)
	{
		MethodInfo mi = TargetType().GetMethod("IsDraggableIndicator");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { obj };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (bool)retObj;
	}

	void IGaugeCoreService.GetIndicatorIndex(object indicatorObj, out int scaleIndex, out int indicatorIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetIndicatorIndex");
		if (mi == null) throw new Exception("Binding");
		// The out parameters get placeholder values of -1 because they must be assigned before use
		// and the argument array needs boxed ints.
		scaleIndex = -1;
		indicatorIndex = -1;
		object[] methodArgs;
		object[] args1 = { indicatorObj, scaleIndex, indicatorIndex };
		methodArgs = args1;
		// Invoke writes the target's out values back into the argument array, so the indexes are
		// read from methodArgs after the call, not from the locals.
		mi.Invoke(Target(), methodArgs);
		scaleIndex = (int)methodArgs[1];
		indicatorIndex = (int)methodArgs[2];
	}

	bool IGaugeCoreService.IsMainIndicator(int scaleIndex, int indicatorIndex)
	{
		MethodInfo mi = TargetType().GetMethod("IsMainIndicator");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex, indicatorIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (bool)retObj;
	}

	double IGaugeCoreService.GetValue(int scaleIndex, int indicatorIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetValue");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex, indicatorIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (double)retObj;
	}

	string IGaugeCoreService.FormatValue(int scaleIndex, int indicatorIndex)
	{
		MethodInfo mi = TargetType().GetMethod("FormatValue");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex, indicatorIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (string)retObj;
	}

	void IGaugeCoreService.CopyIndicatorProperties(object destination, object source)
	{
		MethodInfo mi = TargetType().GetMethod("CopyIndicatorProperties");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object[] args1 = { destination, source };
		methodArgs = args1;
		// The target's return value, if any, is discarded.
		mi.Invoke(Target(), methodArgs);
	}

	void IGaugeCoreService.AllowMainObjectRemoval(bool value, object indicatorObj)
	{
		MethodInfo mi = TargetType().GetMethod("AllowMainObjectRemoval");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		// Arguments go in the order value, indicatorObj, matching the interface signature.
		object[] args1 = { value, indicatorObj };
		methodArgs = args1;
		mi.Invoke(Target(), methodArgs);
	}

	bool IGaugeCoreService.IsIndicator(object obj)
	{
		MethodInfo mi = TargetType().GetMethod("IsIndicator");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { obj };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (bool)retObj;
	}

	#endregion
}

[TypeLabel("IGaugeStripService")]
internal class StripServiceProxy : ReflectionBinder, IGaugeStripService
{
	public StripServiceProxy(object value, Type valType)
		: base(value, valType)
	{
	}

	#region IGaugeStripService Members

	int IGaugeStripService.GetStripCount(int scaleIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetStripCount");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (int)retObj;
	}

	int IGaugeStripService.AddNewStrip(int scaleIndex)
	{
		MethodInfo mi = TargetType().GetMethod("AddNewStrip");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		// The int returned by the target is passed straight back to the caller.
		object[] args1 = { scaleIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (int)retObj;
	}

	object IGaugeStripService.GetStrip(int scaleIndex, int stripIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetStrip");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex, stripIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return retObj;
	}

	void IGaugeStripService.GetStripIndex(object stripObj, out int scaleIndex, out int stripIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetStripIndex");
		if (mi == null) throw new Exception("Binding");
		// As with GetIndicatorIndex, the placeholders are replaced by the values the target writes
		// into positions 1 and 2 of the array.
		scaleIndex = -1;
		stripIndex = -1;
		object[] methodArgs;
		object[] args1 = { stripObj, scaleIndex, stripIndex };
		methodArgs = args1;
		mi.Invoke(Target(), methodArgs);
		scaleIndex = (int)methodArgs[1];
		stripIndex = (int)methodArgs[2];
	}

	float IGaugeStripService.GetStripThickness(int scaleIndex, int stripIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetStripThickness");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex, stripIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		// The result is unboxed as float, so a target that returns double raises
		// InvalidCastException.
		return (float)retObj;
	}

	void IGaugeStripService.SetStripThickness(float value, int stripIndex, int scaleIndex)
	{
		MethodInfo mi = TargetType().GetMethod("SetStripThickness");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		// Arguments are passed as value, stripIndex, scaleIndex, which differs from the
		// scaleIndex, stripIndex order of the getter, so the target must declare them in this same
		// order.
		object[] args1 = { value, stripIndex, scaleIndex };
		methodArgs = args1;
		mi.Invoke(Target(), methodArgs);
	}

	float IGaugeStripService.GetStripRadius(int scaleIndex, int stripIndex)
	{
		MethodInfo mi = TargetType().GetMethod("GetStripRadius");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { scaleIndex, stripIndex };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (float)retObj;
	}

	void IGaugeStripService.SetStripRadius(float value, int stripIndex, int scaleIndex)
	{
		MethodInfo mi = TargetType().GetMethod("SetStripRadius");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		// Uses the same value, stripIndex, scaleIndex order as SetStripThickness.
		object[] args1 = { value, stripIndex, scaleIndex };
		methodArgs = args1;
		mi.Invoke(Target(), methodArgs);
	}

	bool IGaugeStripService.IsGradientStrip(object obj)
	{
		MethodInfo mi = TargetType().GetMethod("IsGradientStrip");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { obj };
		methodArgs = args1;
		// The result is unboxed as bool; the same applies to IsSolidStrip and IsPatternStrip.
		retObj = mi.Invoke(Target(), methodArgs);
		return (bool)retObj;
	}

	bool IGaugeStripService.IsSolidStrip(object obj)
	{
		MethodInfo mi = TargetType().GetMethod("IsSolidStrip");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { obj };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (bool)retObj;
	}

	bool IGaugeStripService.IsPatternStrip(object obj)
	{
		MethodInfo mi = TargetType().GetMethod("IsPatternStrip");
		if (mi == null) throw new Exception("Binding");
		object[] methodArgs;
		object retObj;
		object[] args1 = { obj };
		methodArgs = args1;
		retObj = mi.Invoke(Target(), methodArgs);
		return (bool)retObj;
	}

	#endregion
}
