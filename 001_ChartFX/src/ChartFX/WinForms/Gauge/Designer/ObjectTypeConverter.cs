/*
 * Converts property values of mixed type for the designer. Strings become an int, double or
 * DateTime when they parse. Values convert back to text, or to an InstanceDescriptor for code
 * generation. Parsing uses the framework's own converters with the caller's culture, and the
 * public static identity methods give the InstanceDescriptor path a typed call to emit.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ChartFX.WinForms.Gauge.Designer
{
	public class ObjectTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string)) return true;
			else return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// The order matters: "42" becomes an int, "4.5" fails as Int32 and becomes a double,
			// and text that parses as none of the three types is returned as the original string.
			if (value is string)
			{
				// Try to convert to Int32 first
				try
				{
					Int32Converter Int32Converter = new Int32Converter();
					return (int)Int32Converter.ConvertFrom(context, culture, value);
				}
				catch { }
				// Try to convert to double then
				try
				{
					DoubleConverter doubleConverter = new DoubleConverter();
					return (double)doubleConverter.ConvertFrom(context, culture, value);
				}
				catch { }
				// Try to convert to DateTime then
				try
				{
					DateTimeConverter dateTimeConverter = new DateTimeConverter();
					return (DateTime)dateTimeConverter.ConvertFrom(context, culture, value);
				}
				catch { }
				return value;
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string) ||
			    destinationType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// DateTime values go to DateTimeConverter whatever the destination type is.
			if (value is DateTime)
			{
				DateTimeConverter converter = new DateTimeConverter();
				return converter.ConvertTo(context, culture, value, destinationType);
			}
			else if (destinationType == typeof(string))
			{
				// Doubles go through DoubleConverter; everything else is formatted with
				// string.Format using the same culture.
				if (value is double)
				{
					DoubleConverter converter = new DoubleConverter();
					return converter.ConvertTo(context, culture, value, destinationType);
				}
				else return string.Format(culture, "{0}", value);

			}
			else if (destinationType == typeof(InstanceDescriptor))
			{
				if (value is int) return ToInstanceDescriptor("ToInt", value);
				if (value is double) return ToInstanceDescriptor("ToDouble", value);
				if (value is string)
				{
					System.Reflection.ConstructorInfo constructor = typeof(string).GetConstructor(new Type[] { typeof(char[]) });
					char[] chars = ((string) value).ToCharArray();
					return new InstanceDescriptor(constructor, new object[] { chars });
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		private InstanceDescriptor ToInstanceDescriptor(string methodName, object value)
		{
			// Looked up on the runtime type with FlattenHierarchy, so a derived converter still
			// finds these public static methods.
			System.Reflection.MethodInfo mi = GetType().GetMethod(methodName,
			                                                       System.Reflection.BindingFlags.Static |
			                                                       System.Reflection.BindingFlags.Public |
			                                                       System.Reflection.BindingFlags.FlattenHierarchy);
			return new InstanceDescriptor(mi, new object[] { value });
		}

		#region InstanceDescriptor Methods

		public static double ToDouble(double value)
		{
			return value;
		}

		public static int ToInt(int value)
		{
			return value;
		}
		#endregion
	}
}
