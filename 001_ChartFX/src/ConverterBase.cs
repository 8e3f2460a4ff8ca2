/*
 * Wraps a fixed TypeConverter so that a data-bound property shows "(DataBound)" as its text and
 * editing it removes the binding. GetInnerConverter hands the wrapped converter to the base class,
 * which does the real conversion. ConvertTo asks the element's related gauge's BindingManager for
 * a binding keyed by the element and the property name. ConvertFrom converts first and then clears
 * that binding. The three subclasses only choose which converter is wrapped.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

internal abstract class DataBoundConverterBase : DelegatingTypeConverter
{
  const string c_DataBound = "(DataBound)";
  private readonly TypeConverter m_Converter=null;
  public DataBoundConverterBase(TypeConverter converter)
  {
    m_Converter = converter;
  }
  protected override TypeConverter GetInnerConverter(ITypeDescriptorContext context)
  {
    return m_Converter;
  }
  #region TypeConverter
  public override object ConvertTo(ITypeDescriptorContext context
    , System.Globalization.CultureInfo culture
    , object value
    , Type destType)
  {
    if (context != null)
      if (destType == typeof(string))
      {
        // The context instance must be an IElement; any other instance makes this cast throw.
        ChartFX.WinForms.Gauge.Primitives.IElement instance = (ChartFX.WinForms.Gauge.Primitives.IElement) context.Instance;
        if (instance.RelatedGauge != null)
        {
          ObjectKey di = instance.RelatedGauge.BindingManager.GetBinding(instance, context.PropertyDescriptor.Name);
          // A non-null binding means the property is bound, so its own value is hidden behind the
          // marker text.
          if (di != null)
            return c_DataBound;
        }
      }
    return base.ConvertTo(context, culture, value, destType);
  }

  public override object ConvertFrom(ITypeDescriptorContext context
    , System.Globalization.CultureInfo culture
    , object value)
  {
    // Conversion runs before the binding is cleared, so a value that fails to convert throws here
    // and leaves the binding in place.
    object ret=base.ConvertFrom(context, culture, value);
    if (context != null)
    {
      ChartFX.WinForms.Gauge.Primitives.IElement instance = (ChartFX.WinForms.Gauge.Primitives.IElement) context.Instance;
      if (instance.RelatedGauge != null)
        instance.RelatedGauge.BindingManager.ClearBinding(instance, context.PropertyDescriptor.Name);
    }
    return ret;
  }
  #endregion
}

internal class DataBoundObjectConverter : DataBoundConverterBase
{
  public DataBoundObjectConverter() : base(new ChartFX.WinForms.Gauge.Designer.ObjectTypeConverter())
  {
  }
}

internal class DataBoundDoubleConverter : DataBoundConverterBase
{
  public DataBoundDoubleConverter() : base(new DoubleConverter())
  {
  }
}

internal class DataBoundNumericConverter : DataBoundConverterBase
{
  /// <summary>
  /// The wrapped DoubleStateConverter also adds and strips the state suffixes defined in
  /// SuffixedStateConverter.
  /// </summary>
  public DataBoundNumericConverter() : base(new DoubleStateConverter())
  {
  }
}
