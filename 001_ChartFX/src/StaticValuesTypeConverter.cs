/*
 * Converts values of types that expose their choices as public static properties, carry a Name
 * property and have a constructor taking one string. Strings become values through that
 * constructor and values become strings through Name. Designer serialization gets an
 * InstanceDescriptor that calls the same constructor with the name. The standard list holds the
 * current value of each public static property.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

abstract class StaticValuesTypeConverter : TypeConverter
{
  /// <summary>
  /// Used by ConvertFrom only when no context supplies the property type.
  /// </summary>
  readonly Type _c;

  protected StaticValuesTypeConverter(Type type)
  {
    _c = type;
  }

  public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
  {
    // Standard values need the context's property type, so none are offered without a context.
    return context != null;
  }

  public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
  {
    // Not exclusive, so a property grid also accepts names typed outside the list.
    return false;
  }

  public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
  {
    if (context != null)
    {
      ArrayList list = new ArrayList();
      foreach (PropertyInfo pi in context.PropertyDescriptor.PropertyType.GetProperties(BindingFlags.Static | BindingFlags.Public))
        list.Add(pi.GetValue(null, new object[0]));
      return new StandardValuesCollection(list);
    }
    else return base.GetStandardValues(context);
  }

  public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
  {
    if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor)) return true;
    return base.CanConvertTo(context, destinationType);
  }

  string ConvertToString(object value)
  {
    PropertyInfo pi = value.GetType().GetProperty("Name");
    return (string)pi.GetValue(value, new object[0]);
  }

  public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
  {
    if (destinationType == typeof(string)) return ConvertToString(value);
    else if (destinationType == typeof(InstanceDescriptor))
    {
      ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });
      return new InstanceDescriptor(ctor, new object[] { ConvertToString(value) });
    }
    return base.ConvertTo(context, culture, value, destinationType);
  }

  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
  {
    if (sourceType == typeof(string)) return true;
    return base.CanConvertFrom(context, sourceType);
  }

  public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
  {
    // A null value throws at GetType; any string is handed to the type's one-string constructor,
    // which decides whether it is valid, so "Foo" becomes new T("Foo").
    if (value.GetType() == typeof(string))
    {
      Type type;
      if (context != null) type = context.PropertyDescriptor.PropertyType;
      else type = _c;
      ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(string) });
      return ctor.Invoke(new object[] { value });
    }
    return base.ConvertFrom(context, culture, value);
  }
}
