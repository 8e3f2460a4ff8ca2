/*
 * Type converters that shape how gauge objects appear and change in a Windows Forms property grid,
 * and how they are written out as designer code. Most of them call the base converter's
 * GetProperties first, then build a GaugeServiceProxy around the edited object. They ask gauge
 * services about that object's current state and collect property names for
 * AngleMath.FilterProperties, so the grid follows the object's mode. Others give fixed display
 * text, limit or replace enum and indicator choices, parse durations and numbers, or build
 * InstanceDescriptor objects for code serialization.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms.Design;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Designer.Services;

/// <summary>
/// Base converter for expandable gauge properties: it gives a string display and supports instance
/// creation, and its GetProperties drops state-dependent entries that subclasses build on.
/// </summary>
internal class GaugePropertyConverter : ExpandableObjectConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if(destinationType == typeof(string))
			return true;

		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		// A value whose ToString returns its full type name shows only the short type Name, while
		// any other ToString text is shown as is.
		if(destinationType == typeof(string))
			if(value.ToString() == value.GetType().FullName)
				return value.GetType().Name;
			else
				return value.ToString();

		return base.ConvertTo(context, culture, value, destinationType);
	}

	public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		// The proxy is built from context.Instance when the grid supplies a context, and from the
		// value itself otherwise.
		GaugeServiceProxy services = new GaugeServiceProxy(((context != null) ? context.Instance : value));
		StringCollection hidden = new StringCollection();

		IBaseGaugeCoreService baseCoreService = (IBaseGaugeCoreService)services.GetService(typeof(IBaseGaugeCoreService));
		// PositionCustom is hidden only when the service exists, the object has a position, and
		// that position is not custom.
		if ((baseCoreService != null) && baseCoreService.HasPosition(value) && !baseCoreService.HasCustomPosition(value))  
		{
			hidden.Add("PositionCustom");
		}

		IGaugeCoreService coreService = (IGaugeCoreService)services.GetService(typeof(IGaugeCoreService));

		// ColorTransparency stays only when the core service is found and reports the object as an
		// indicator; if the service is missing, the name is added too.
		if ((coreService == null) || !coreService.IsIndicator(value))
		{
			hidden.Add("ColorTransparency");
		}
		// All names collected above go to a single FilterProperties call along with the base
		// collection.
		return AngleMath.FilterProperties(properties, hidden);
	}                                                                                   
}

internal class AnchorPropertyConverter : GaugePropertyConverter
{                                                                                                                                          
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		// Unlike the base class, this proxy is always built from the value and not from
		// context.Instance.
		GaugeServiceProxy services = new GaugeServiceProxy(value);
		ILayoutService serv = (ILayoutService)services.GetService(typeof(ILayoutService));    
		StringCollection hidden = new StringCollection();

		// AnchorPoint is shown only when the layout service reports an anchored point on this
		// object.
		if (!serv.HasAnchoredPoint(value))  
		{
			hidden.Add("AnchorPoint");
		}                                                 
		return AngleMath.FilterProperties(properties, hidden);
	}
}

/// <summary>
/// Adds InstanceDescriptor output on top of the base string display, so the designer serializer can
/// write these objects as constructor calls.
/// </summary>
internal class ConstructorDescriptorConverter : GaugePropertyConverter
{              
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
		{
			Type type = value.GetType();
			ConstructorInfo member;
			Type[] parameterTypes = new Type[0];
			// Looks up the public parameterless constructor; the emitted code creates the object
			// with no arguments.
			member = type.GetConstructor(parameterTypes);
			ConstructorInfo constructor = member;
			object[] arguments = new object[0];
			// Passing false for isComplete tells the serializer that the constructor call does not
			// fully describe the object, so it also writes the property values.
			return new InstanceDescriptor(constructor, arguments, false);
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}

internal class ColorPropertyConverter : ConstructorDescriptorConverter
{          
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		// Runs the inherited filtering, then hands the "Color" name to FilterProperties.
		return AngleMath.FilterProperties(properties, "Color");
	}
}

internal class GaugeElementPropertyConverter : GaugePropertyConverter
{
	public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	/// <summary>
	/// Builds the property list for a gauge element by walking the base descriptors one by one,
	/// dropping or keeping each in a fixed order of tests.
	/// </summary>
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		GaugeServiceProxy services = new GaugeServiceProxy(value);
		IBaseGaugeCoreService baseCoreService = (IBaseGaugeCoreService)services.GetService(typeof (IBaseGaugeCoreService));
            
		// These names are removed in every case, after the non-browsable check.
		StringCollection hiddenProperties = new StringCollection();
		hiddenProperties.AddRange(
			new string[] {    
				"AutoScroll", "AutoScrollMargin", "AutoScrollMinSize", "Margin", "Padding"
				}
			);

		// Descriptors in these categories are kept without the declaring-type test, but only when
		// the object is not a child of an inner gauge.
		StringCollection typeCategories = new StringCollection();
		string[] hideCategories = new string[] 
		{
			"Layout", "Accessibility", "Data", "Design"
		};
		typeCategories.AddRange(hideCategories);

		// Names removed only for objects that are children of an inner gauge.
		StringCollection innerGaugeBlackList = new StringCollection();
		string[] exclusionList = new string[] 
		{
			"Antialiasing", "BackColor", "ToolTip", "Shadow", "InnerGauges"		
		};
		innerGaugeBlackList.AddRange(exclusionList);

		// When the object is not a child of an inner gauge, names in this list are added straight
		// to the result, before any category or declaring-type test.
		StringCollection userControlBlackList = new StringCollection();
		string[] userControlExclusionList = new string[] 
		{
			"BackColor", "BackgroundImage", "BackgroundImageLayout", "TabIndex", "TabStop", "Visible"
		};
		userControlBlackList.AddRange(userControlExclusionList);

		// Stays false when the service is missing, so only the hiddenProperties list and the later
		// tests apply.
		bool hideChildPropertiesOfInnerGauge = false;
		if (baseCoreService != null)
		{
			hideChildPropertiesOfInnerGauge = baseCoreService.IsChildOfInnerGauge(value);
		}

		ArrayList list = new ArrayList();
		// Test order matters. For example, "BackColor" on an inner-gauge child is dropped at the
		// inner-gauge test, while on any other object it is kept by the user-control list.
		foreach (PropertyDescriptor descriptor in properties)
		{
			if (!descriptor.IsBrowsable) 
			{
				continue;
			}
			if (hiddenProperties.Contains(descriptor.DisplayName))
			{
				continue;
			}
			if (hideChildPropertiesOfInnerGauge && innerGaugeBlackList.Contains(descriptor.DisplayName))
			{
				continue;
			}                  
			if(!hideChildPropertiesOfInnerGauge && userControlBlackList.Contains(descriptor.DisplayName))
			{
				list.Add(descriptor);
			}
			else if (!hideChildPropertiesOfInnerGauge && typeCategories.Contains(descriptor.Category))
			{
				list.Add(descriptor);
			}
			else if (descriptor.ComponentType.IsSubclassOf(typeof(ControlDesigner)))
			{
				list.Add(descriptor); 
			}
			else
			{
				PropertyInfo info = null;
				try
				{
					// A property name declared more than once in the type's hierarchy raises
					// AmbiguousMatchException; that case is handled like a missing property and
					// kept.
					info = value.GetType().GetProperty(descriptor.DisplayName);
				}
				catch (AmbiguousMatchException)
				{
					info = null;
				}
				// The remaining descriptor is kept when no CLR property matches, when the service
				// is missing, or when the property's declaring type is reported as a base gauge
				// type.
				if (((info == null) || (baseCoreService == null)) || baseCoreService.IsTypeBaseGauge(info.DeclaringType))
				{
					list.Add(descriptor);
				}
			}
		}

		// Builds a new collection from the kept descriptors, in the order they were visited.
		return new PropertyDescriptorCollection((PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor)));

	}
}

internal class FontPropertyConverter : GaugeElementPropertyConverter
{                                                    
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{                                    
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		// Element filtering runs first, then the "Font" name is handed to FilterProperties.
		return AngleMath.FilterProperties(properties, "Font");
	}
}

internal class StripPropertyConverter : ConstructorDescriptorConverter
{                                  
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);           
		GaugeServiceProxy services = new GaugeServiceProxy(value);  
		IGaugeStripService stripService = (IGaugeStripService)services.GetService(typeof(IGaugeStripService));
		StringCollection hidden = new StringCollection();
		// When the strip service is missing, no names are added, so none of the three checks below
		// applies.
		if (stripService != null)
		{
			// UseFullRangeForGradient is kept only for gradient strips, AlternateColor is hidden
			// for solid strips, and Pattern is kept only for pattern strips.
			if (!stripService.IsGradientStrip(value))
			{
				hidden.Add("UseFullRangeForGradient");
			}  
			if (stripService.IsSolidStrip(value))
			{
				hidden.Add("AlternateColor");
			}
			if (!stripService.IsPatternStrip(value))
			{
				hidden.Add("Pattern");
			}	
		}
		return AngleMath.FilterProperties(properties, hidden);
	}
}

internal class LabelOrientationConverter : EnumConverter
{
	public LabelOrientationConverter() : base(typeof(LabelOrientation))
	{
	}

	/// <summary>
	/// Narrows the enum choices for elements tied to a linear gauge; all other cases get the full
	/// enum list from the base.
	/// </summary>
	public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		if (context != null) 
		{
			IElement element = context.Instance as IElement;
			// IsAssignableFrom also accepts any subclass of LinearGauge.
			if ((element != null) && typeof(LinearGauge).IsAssignableFrom(element.RelatedGauge.GetType()))
			{
				ArrayList values = new ArrayList();
				foreach (LabelOrientation v in Enum.GetValues(typeof(LabelOrientation)))
				{
					string name = Enum.GetName(typeof(LabelOrientation), v);
					// Every value whose name equals "Tangent", ignoring case, is left out; the
					// rest keep their enum order.
					if (String.Compare(name, "Tangent", true) != 0)
						values.Add(v);
				}
				return new TypeConverter.StandardValuesCollection(values);
			}
		}
		return base.GetStandardValues(context);
	}
}   

internal class ImagePropertyConverter : ConstructorDescriptorConverter
{
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		GaugeServiceProxy services = new GaugeServiceProxy(value);
		IImageService imageService = (IImageService)services.GetService(typeof(IImageService));
		StringCollection hidden = new StringCollection();
		if (imageService != null) 
		{
			if (!imageService.IsCustomSize(value))
			{
				hidden.Add("Size");
			}
			if (imageService.IsStretch(value))
			{
				hidden.Add("Layout");
			}
		}                                               
		return AngleMath.FilterProperties(properties, hidden);
	}
}

/// <summary>
/// Shows content values as fixed text, refuses typed string input and offers no expansion in the
/// grid.
/// </summary>
internal class ContentConverter : TypeConverter
{
	public override bool GetPropertiesSupported(ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if (sourceType == typeof(string))
		{
			return false;
		}
		return base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(string)) 
		{
			if (value == null)
			{
				// Only two display texts exist: "(Empty)" for null and "(Content)" for anything
				// else.
				return "(Empty)";
			}
			return "(Content)";
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}   

/// <summary>
/// Lets the user switch the main indicator to another type by picking a type name from a fixed
/// drop-down.
/// </summary>
internal class IndicatorTypeConverter : ConstructorDescriptorConverter
{
	public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
	{
		return this.IsMainIndicatorProperty(context);
	}

	/// <summary>
	/// True only when the edited property's name contains "Main"; any exception while reading the
	/// context, such as a null PropertyDescriptor, is swallowed and gives false.
	/// </summary>
	private bool IsMainIndicatorProperty(ITypeDescriptorContext context)
	{
		try
		{
			if ((context != null) && (context.Instance != null) && (context.PropertyDescriptor.Name.IndexOf("Main") >= 0)) 
			{
				return true;
			}
		}
		catch
		{
		}
		return false;
	}

	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		// An exclusive list means the grid offers only the listed names and no free text.
		return true;
	}

	public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		GaugeServiceProxy layoutServices = new GaugeServiceProxy(context.Instance);
		IGaugeCoreService gaugeCoreService = (IGaugeCoreService)layoutServices.GetService(typeof(IGaugeCoreService));
		StringCollection stringCollection = new StringCollection();
		// Lists each valid indicator type by its short Name, in the order the service returns
		// them.
		foreach (Type type in gaugeCoreService.ValidIndicatorTypes) 
		{
			stringCollection.Add(type.Name);
		}
		return new TypeConverter.StandardValuesCollection(stringCollection);
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if ((sourceType == typeof(string)) && this.IsMainIndicatorProperty(context))  
		{
			return true;
		}
		return base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		if ((value.GetType() == typeof(string)) && this.IsMainIndicatorProperty(context))
		{
			GaugeServiceProxy layoutServices = new GaugeServiceProxy(context.Instance);
			IGaugeCoreService gaugeCoreService= (IGaugeCoreService)layoutServices.GetService(typeof(IGaugeCoreService));
			// The current main indicator is read before the new one is built, so its settings can
			// be copied across.
			object instance = gaugeCoreService.MainIndicator;
			foreach (Type type in gaugeCoreService.ValidIndicatorTypes)
			{
				if (type.Name == (string)value)
				{
					// Each candidate type needs a public parameterless constructor, which is
					// called through reflection.
					ConstructorInfo constructorInfo = type.GetConstructor(new Type[0]);
					object newIndicator = constructorInfo.Invoke(new object[0]);
					// Settings are copied from the old indicator to the new one, and the new
					// object becomes the converted value.
					gaugeCoreService.CopyIndicatorProperties(instance, newIndicator);
					return newIndicator;
				}
			}        
		}
		// A name that matches no valid type, or a property that is not a main-indicator property,
		// falls through to the base conversion.
		return base.ConvertFrom(context, culture, value);
	}            

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{               
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		GaugeServiceProxy services = new GaugeServiceProxy(value);
		IBaseGaugeCoreService serv = (IBaseGaugeCoreService)services.GetService(typeof(IBaseGaugeCoreService));
		// DraggableCursor is considered only when the base service reports WinForms, and it is
		// hidden for indicators that cannot be dragged.
		if (serv.IsWinForms) {
			IGaugeCoreService coreService = (IGaugeCoreService)services.GetService(typeof(IGaugeCoreService));
			if (!coreService.IsDraggableIndicator(value))
			{
				properties = AngleMath.FilterProperties(properties, "DraggableCursor");
			}
		}

		IGaugeFillerService fillerServ = (IGaugeFillerService)services.GetService(typeof(IGaugeFillerService)); 

		// OriginCustom is hidden only for fillers whose origin is not custom; when the filler
		// service is missing, it stays.
		if (fillerServ != null) { 
			if (fillerServ.IsFiller(value) && !fillerServ.IsCustomOriginFiller(value))
			{ 
				properties = AngleMath.FilterProperties(properties, "OriginCustom");
			} 
		}

		return properties;

	}
}     

internal class ValueFormatConverter : ExpandableObjectConverter
{                                     
	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
		GaugeServiceProxy services = new GaugeServiceProxy(context.Instance);
		IGaugeValueFormatService formatService = (IGaugeValueFormatService)services.GetService(typeof(IGaugeValueFormatService));
		// Exactly one of the two settings is hidden: a custom format hides Decimals, any other
		// format hides FormatCustom.
		if (!formatService.IsCustomValueFormat(value))
		{
			properties = AngleMath.FilterProperties(properties, "FormatCustom");
		}
		else
		{
			properties = AngleMath.FilterProperties(properties, "Decimals");
		}
		return properties;
	}  
}   

/// <summary>
/// Shows every value as the fixed text "(Mapping)".
/// </summary>
internal class MappingConverter : TypeConverter
{                                                                               
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if(destinationType == typeof(string))
			return true;
			
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(string))
		{
			return "(Mapping)";
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}

}    

/// <summary>
/// Reads and writes durations as seconds text with an "s" suffix, and serializes them through
/// TimeSpan's five-integer constructor.
/// </summary>
internal class TimeSpanDurationConverter : System.ComponentModel.TimeSpanConverter
{
	private static TimeSpan GetTimeSpanFromSeconds(double seconds)
	{
		// The int cast truncates toward zero, so 1.2345 seconds becomes 1234 milliseconds.
		int milliseconds = (int)(seconds * 1000.0);
		return new TimeSpan(0, 0, 0, 0, milliseconds);
	}
      
	public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
	{
		if (sourceType == typeof(string))
		{
			return true;
		}
		return base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		if (value is string)
		{
			// Captures the text up to the first "s", for example "1.5s" gives "1.5". Text with no
			// "s" fails to match and is parsed as a plain number below.
			Regex regex = new Regex(@"\s*([^s]*)s\s*", RegexOptions.Singleline | RegexOptions.IgnoreCase);

			System.Text.RegularExpressions.Match match = regex.Match((string) value);
			try
			{
				if (match.Success)
				{
					// Numbers are parsed with the invariant culture, so the decimal separator is
					// always a period whatever the grid culture.
					double matchedSeconds = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
					return GetTimeSpanFromSeconds(matchedSeconds);
				}
				double seconds = double.Parse((string)value, CultureInfo.InvariantCulture);
				return GetTimeSpanFromSeconds(seconds);
			}
			catch 
			{
			}
		}

		return base.ConvertFrom(context, culture, value);
	}

	public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
	{
		if ((destinationType == typeof(string)) || (destinationType == typeof(InstanceDescriptor)))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	} 

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		TimeSpan span = (TimeSpan)value;

		if (destinationType == typeof(string))
		{
			// Whole seconds come from Floor of TotalSeconds, so minutes are folded in: 90.25s
			// gives 90, and 250 ms is padded to "250" and trimmed to "25", giving "90.25s".
			// Likewise 50 ms gives "050", trimmed to "05".
			string text = string.Format("{0}{1}s", Math.Floor(span.TotalSeconds), ((span.Milliseconds == 0) ? "" : "." + span.Milliseconds.ToString("000").TrimEnd('0')));
			return text;
		}
		else if (destinationType == typeof(InstanceDescriptor))
		{
			Type type = span.GetType();                
			ConstructorInfo member;
			Type[] parameterTypes = new Type[5];   
			parameterTypes[0] = typeof(int);  
			parameterTypes[1] = typeof(int);  
			parameterTypes[2] = typeof(int);  
			parameterTypes[3] = typeof(int);  
			parameterTypes[4] = typeof(int);
			            
			// Finds TimeSpan's constructor that takes days, hours, minutes, seconds and
			// milliseconds. Ticks below one millisecond are not carried into the generated code.
			member = type.GetConstructor(parameterTypes);
			object[] arguments = new object[5];  
			arguments[0] = span.Days;  
			arguments[1] = span.Hours;  
			arguments[2] = span.Minutes;  
			arguments[3] = span.Seconds;  
			arguments[4] = span.Milliseconds;

			return new InstanceDescriptor(member, arguments);
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
      
}                                                  

internal class NumericalValueConverter : ExpandableObjectConverter
{
	// Fields
	private const string TypeMemberName = "Type";
	/// <summary>
	/// All source-type checks go to a plain DoubleConverter, while the conversion itself is done by
	/// NumericalValue.Parse.
	/// </summary>
	private readonly DoubleConverter converter;

	// Methods
	public NumericalValueConverter()
	{
		converter = new DoubleConverter();
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		return converter.CanConvertFrom(context, sourceType); 
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		if (value == null)
			return null;

		// Objects that are already a Value pass through unchanged; everything else is parsed with
		// the caller's culture.
		if (value is Value)
			return (Value)value;

		return NumericalValue.Parse(value, culture);
	}

	public override bool GetPropertiesSupported(ITypeDescriptorContext context)
	{
		// Returning false stops the grid from expanding the value, even though the class derives
		// from ExpandableObjectConverter.
		return false;
	}

	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if ((destinationType == typeof(InstanceDescriptor)) || (destinationType == typeof(string)))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(InstanceDescriptor))
		{
			Type type = value.GetType();
			ConstructorInfo member;
			Type[] parameterTypes = new Type[1];
			parameterTypes[0] = typeof(double);
			// The generated code calls the type's single-double constructor. Its argument is read
			// by reflection from the object's CurrentValue property.
			member = type.GetConstructor(parameterTypes);
			PropertyInfo currentValueProperty = value.GetType().GetProperty("CurrentValue");
			ConstructorInfo constructor = member;
			object[] arguments = new object[1];
			arguments[0] = currentValueProperty.GetValue(value, new object[0]);

			return new InstanceDescriptor(constructor, arguments);
		}
		else if (destinationType == typeof(string))                                                                  
		{
			// A calculated value that is not a NumericalValue shows its short type name; any other
			// value is formatted with the supplied culture.
			if (!(value is NumericalValue) && (value is ChartFX.WinForms.Gauge.CalculatedValues.CalculatedValue))
			{
				return value.GetType().Name;
			}
			return string.Format(culture, "{0}", new object[] { value });
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
