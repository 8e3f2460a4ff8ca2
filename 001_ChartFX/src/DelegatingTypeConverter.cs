/*
 * Forwards each overridden TypeConverter member, with the same arguments, to whichever converter
 * GetInnerConverter returns for the given context. This lets a subclass pick the real converter
 * per property or designer context. Members not overridden here keep the base TypeConverter
 * behaviour. GetInnerConverter is asked again on every call, so its answer may differ from one
 * call to the next.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

abstract class DelegatingTypeConverter: TypeConverter
{
  /// <summary>
  /// Must return a converter for every context passed in, including null; a null result makes each
  /// forwarding member throw NullReferenceException.
  /// </summary>
  protected abstract TypeConverter GetInnerConverter(ITypeDescriptorContext context);
  public override bool GetPropertiesSupported(ITypeDescriptorContext context)
  {
    return this.GetInnerConverter(context).GetPropertiesSupported(context);
  }
  public override bool IsValid(ITypeDescriptorContext context, object value)
  {
    return this.GetInnerConverter(context).IsValid(context, value);
  }
  public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
  {
    return this.GetInnerConverter(context).GetProperties(context, value, attributes);
  }
  public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
  {
    return this.GetInnerConverter(context).GetCreateInstanceSupported(context);
  }
  public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
  {
    return this.GetInnerConverter(context).CreateInstance(context, propertyValues);
  }
  public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
  {
    return this.GetInnerConverter(context).GetStandardValuesSupported(context);
  }
  public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
  {
    return this.GetInnerConverter(context).GetStandardValuesExclusive(context);
  }
  public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
  {
    return this.GetInnerConverter(context).GetStandardValues(context);
  }
  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
  {
    return this.GetInnerConverter(context).CanConvertFrom(context, sourceType);
  }
  public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
  {
    return this.GetInnerConverter(context).ConvertFrom(context, culture, value);
  }
  public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
  {
    return this.GetInnerConverter(context).CanConvertTo(context, destinationType);
  }
  public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
  {
    return this.GetInnerConverter(context).ConvertTo(context, culture, value, destinationType);
  }
  /// <summary>
  /// Protected so only subclasses, which supply GetInnerConverter, are constructed.
  /// </summary>
  protected DelegatingTypeConverter()
  {
  }
}
