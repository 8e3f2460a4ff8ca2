/*
 * Base for converters of two-value types. Subclasses name the two properties, give a fallback
 * type, and may change the component type, which is float by default. Text such as "a, b" has its
 * brackets removed and each part converted in the invariant culture; the result is built through
 * the public constructor that takes two component-type arguments. Converting back reads the two
 * properties by reflection and either formats them invariantly or wraps that constructor in an
 * InstanceDescriptor for designer code. In the grid, the two properties are listed first and the
 * value is rebuilt through CreateInstance.
 */
using System;
using System.ComponentModel;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Collections;
using System.Text;

internal abstract class PairValueConverter: ExpandableObjectConverter {	
	protected abstract string FirstPropertyName{get;}
	protected abstract string SecondPropertyName{get;}
	protected abstract Type ValueType { get; }

	/// <summary>
	/// Matches only a constructor whose two parameters are exactly ComponentValueType;
	/// GetConstructor returns null when there is none.
	/// </summary>
	private ConstructorInfo CtorInfo(Type typeInfo) {
		return typeInfo.GetConstructor(new Type[] { ComponentValueType, ComponentValueType });
	}

	private object CtorInvoke(object first, object second, Type typeInfo) {
		return CtorInfo(typeInfo).Invoke(new object[] { first, second });
	}

	/// <summary>
	/// A failure reading either property, including a missing property name, is rethrown as
	/// InvalidCastException with the original as inner exception.
	/// </summary>
	private void GetPropertyValues(object value, out object first, out object second) {
		try {
			first = value.GetType().GetProperty(this.FirstPropertyName).GetValue(value, null);
			second = value.GetType().GetProperty(this.SecondPropertyName).GetValue(value, null);
		}	
		catch(Exception ex) {
			throw(new InvalidCastException(String.Format("The object does not contain properties {0} and {1}", FirstPropertyName, SecondPropertyName), ex));
		}
	}

	/// <summary>
	/// IntervalConverter overrides this with double.
	/// </summary>
	protected virtual Type ComponentValueType { get { return typeof (float); } }
		
	public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
		return true;
	}

	public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) {
		// The type comes from the property being edited, not ValueType, so a context is required.
		// The dictionary values must already be of the component type for Invoke.
		return CtorInfo(context.PropertyDescriptor.PropertyType).Invoke(new object[] { propertyValues[this.FirstPropertyName], propertyValues[this.SecondPropertyName]});
	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes) {
		PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value.GetType(), attributes);
		string[] propNames = new string[] { this.FirstPropertyName ,this.SecondPropertyName };
		// The two named properties come first in that order, and any others follow sorted by name.
		return props.Sort(propNames);
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type t) {
		if (t == typeof(string))
			return true;

		return base.CanConvertFrom (context, t);
	}

	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
		if (destinationType == typeof(InstanceDescriptor) || destinationType == typeof(string)) {
			return true;
		}
		return base.CanConvertTo (context, destinationType);
	}

	/// <summary>
	/// Removes every square bracket and keeps all other characters, so "[1.5" becomes "1.5".
	/// </summary>
	private static string Parse(string s) { 
		StringBuilder sb = new StringBuilder(s);
		sb.Replace("[", string.Empty);
		sb.Replace("]", string.Empty);
		return sb.ToString();
	}
	
	public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value) {
		if (value is string) {
			Type typeInfo;
			// With a context, the property's declared type is built, which lets one converter
			// serve related types; without one, ValueType is used.
			if (context != null)
				typeInfo = context.PropertyDescriptor.PropertyType;
			else
				typeInfo = this.ValueType;

			string valueStr = ((string)value).Trim();
			// For example, "[1.5, 2]" splits into "[1.5" and " 2", which become 1.5 and 2. Tokens
			// after the second are ignored, so "1,2,3" gives 1 and 2.
			string[] tokens = valueStr.Split(',');
			object first = 0;
			object second = 0;
			TypeConverter converter = TypeDescriptor.GetConverter(this.ComponentValueType);
				
			if (tokens.Length >= 2) {
				try {
					first = converter.ConvertFromInvariantString(Parse(tokens[0]));
					second = converter.ConvertFromInvariantString(Parse(tokens[1]));
				} catch {
					throw new ArgumentException(String.Format("Cannot convert '{0}' to type {1}",  value, typeInfo));
				}
			} else if (valueStr.Length == 0 ) { // == string.Empty
				first = converter.ConvertFromInvariantString("0");
				second = converter.ConvertFromInvariantString("0");
			} else {
				throw new ArgumentException(String.Format("Cannot convert '{0}' to type {1}",  value, typeInfo));
			}

			return this.CtorInvoke(first, second, typeInfo);
		}
		
		return base.ConvertFrom(context, info, value);
	}

	public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType) {
		object first, second;

		// The properties are read before the destination type is checked, so a null value or one
		// lacking either property throws InvalidCastException even for types handed to the base.
		this.GetPropertyValues(value, out first, out second);
		
		if (destType == typeof(string)) {
			return PairValueConverter.FormatPair(first, second);
		} else if (destType == typeof(InstanceDescriptor)) {
			// Uses the runtime type's constructor, so generated code calls it with the two
			// property values.
			ConstructorInfo ci = this.CtorInfo(value.GetType());
			return new InstanceDescriptor(ci, new object[] { first, second });
		}
		
		return base.ConvertTo(context, culture, value, destType);
	}

	/// <summary>
	/// For example, 1.5f and 2f give "1.5, 2" in every culture, and ConvertFrom reads that text
	/// back.
	/// </summary>
	public static string FormatPair(object first, object second) { return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", first, second); }
}
