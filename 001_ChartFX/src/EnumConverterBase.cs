/*
 * Converts property values to and from text, adding state tags that the designer shows.
 * ProviderTypeConverter gets a fresh inner converter through a factory on each call: an
 * EnumConverter for enums, or else a new instance of the given converter type. When it formats to
 * text with a context, a subclass's AppendValue adds text after the inner result, and blank input
 * resets the property. SuffixedStateConverter adds " (Linked)", " (Palette)" or " (Auto)" when the
 * instance reports that state, and removes those tags when parsing. The small subclasses only
 * choose the inner converter type and whether it is an enum.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Text;

internal abstract class ProviderTypeConverter : DelegatingTypeConverter
{
  private readonly ConverterFactory m_Factory;

  protected abstract void AppendValue(ITypeDescriptorContext context, object value, StringBuilder description);

  protected ProviderTypeConverter(Type type, bool isEnum)
  {
    if (isEnum)
      m_Factory = new EnumConverterFactory(type);
    else
      m_Factory = new ConstructorConverterFactory(type);
  }

  protected override TypeConverter GetInnerConverter(ITypeDescriptorContext context)
  {
    return m_Factory.GetConverter(context);
  }

  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
  {
    if (destType == typeof(string) && context != null)
    {
      StringBuilder description = new StringBuilder();
      // The inner result is cast to string, so the inner converter must return a string for a
      // string target.
      description.Append((string) GetInnerConverter(context).ConvertTo(context, culture, value, destType));
      AppendValue(context, value, description);
      return description.ToString();
    }
    // With no context, or for a non-string target, the inner converter's result is returned
    // unchanged, with no suffix.
    return GetInnerConverter(context).ConvertTo(context, culture, value, destType);
  }

  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
  {
    if (context != null)
      if (value == null || (value is string && ((string) value).Trim() == string.Empty))
      {
        // Blank or null input resets the property, and the value read back after the reset is
        // returned as the result.
        context.PropertyDescriptor.ResetValue(context.Instance);
        return context.PropertyDescriptor.GetValue(context.Instance);
      }
    return base.ConvertFrom(context, culture, value);
  }

  private abstract class ConverterFactory
  {
    public abstract TypeConverter GetConverter(ITypeDescriptorContext context);
  }

  private class ConstructorConverterFactory : ConverterFactory
  {
    private readonly Type m_Type;

    public ConstructorConverterFactory(Type type)
    {
      m_Type = type;
    }

    public override TypeConverter GetConverter(ITypeDescriptorContext context)
    {
      // The converter type needs a public parameterless constructor; otherwise constructor is null
      // and Invoke throws.
      ConstructorInfo constructor = m_Type.GetConstructor(new Type[] {});
      return (TypeConverter) constructor.Invoke(new object[] {});
    }
  }

  private class EnumConverterFactory : ConverterFactory
  {
    private readonly Type m_Type;

    public EnumConverterFactory(Type type)
    {
      m_Type = type;
    }

    public override TypeConverter GetConverter(ITypeDescriptorContext context)
    {
      Type type;
      // The enum comes from the property's own type when a context exists, so the constructor's
      // type is used only without one.
      if (context != null)
        type = context.PropertyDescriptor.PropertyType;
      else
        type = m_Type;
      return new EnumConverter(type);
    }
  }
}

/// <summary>
/// Read by SuffixedStateConverter.GetDisplayMode to choose whether a state tag is appended or
/// replaces the value text.
/// </summary>
internal sealed class ValueModeAttribute : Attribute
{
  private readonly DisplayMode mode;
  public ValueModeAttribute(DisplayMode mode)
  {
    this.mode = mode;
  }

  public DisplayMode GetMode()
  {
    return mode;
  }
}

internal abstract class SuffixedStateConverter : ProviderTypeConverter
{
  protected SuffixedStateConverter(Type type) : this(type, false)
  {
  }
  /// <summary>
  /// Order matters: the first suffix whose Is method returns true is used, so "Linked" wins over
  /// "Palette" and "Auto".
  /// </summary>
  readonly string[] s_Suffix= {"Linked", "Palette", "Auto"};
  protected SuffixedStateConverter(Type type, bool isEnum) : base(type, isEnum)
  {
  }

  /// <summary>
  /// Only the first ValueModeAttribute is used; with no context or no attribute the mode is None.
  /// </summary>
  private DisplayMode GetDisplayMode(ITypeDescriptorContext context)
  {
    DisplayMode mode = DisplayMode.None;
    if (context != null)
      foreach (Attribute attribute in context.PropertyDescriptor.Attributes)
        if (attribute.GetType() == typeof(ValueModeAttribute))
        {
          ValueModeAttribute vma = (ValueModeAttribute) attribute;
          mode = vma.GetMode();
          break;
        }
    return mode;
  }

  private enum StateResult
  {
    Unknown, Yes, No
  }
  private StateResult GetMethodState(ITypeDescriptorContext context, object value, string prefix)
  {
    // The name is built as, for example, "Is" + "Auto" + "Color" = "IsAutoColor". The method must
    // be public and take no arguments, and its result is cast to bool. If it is missing, the
    // result is Unknown.
    MethodInfo st = context.Instance.GetType().GetMethod(string.Format("Is{0}{1}", prefix, context.PropertyDescriptor.DisplayName));
    if (st != null)
      if ((bool) st.Invoke(context.Instance, new object[] {}))
        return StateResult.Yes;
      else
        return StateResult.No;
    else
      return StateResult.Unknown;
  }

  protected override void AppendValue(ITypeDescriptorContext context, object value, StringBuilder description)
  {
    object owner = AngleMath.GetAppearanceContainer(context.Instance);

    PropertyInfo ownerPropInfo = null;
    try
    {
      // Ambiguous property names on the owner end the call with no suffix added.
      ownerPropInfo = owner.GetType().GetProperty(context.PropertyDescriptor.DisplayName);
    }
    catch(System.Reflection.AmbiguousMatchException)
    {
      return;
    }
    object ownerValue = ownerPropInfo.GetValue(owner, new object[]{});
    // A tag is shown only when the property's value equals the owner's value of the same name.
    if (!object.Equals(ownerValue, value))
      return;
    DisplayMode mode = GetDisplayMode(context);
    StateResult ms;
    foreach (string suffix in s_Suffix)
    {
      ms = GetMethodState(context, value, suffix);
      if (ms != StateResult.Unknown)
        if (ms == StateResult.Yes)
        {
          // Mode None gives "Red (Auto)". Any other mode clears the text and leaves just "(Auto)".
          if (mode == DisplayMode.None)
            description.Append(GetSuffix(suffix));
          else
          {
            description.Length=0;
            description.Append(GetSuffix(suffix).Trim());
          }
          break;
        }
    }
  }
  private static string GetSuffix(string suffix)
  {
    return string.Format(" ({0})", suffix);
  }
  /// <summary>
  /// Parsing strips each tag before converting: "Red (Auto)" becomes "Red ", and "(Auto)" alone
  /// becomes empty. With a context, that empty text makes the base ConvertFrom reset the property.
  /// </summary>
  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
  {
    if (value is string)
    {
      StringBuilder sb= new StringBuilder((string) value);
      foreach (string suffix in s_Suffix)
        sb.Replace(GetSuffix(suffix).Trim(), string.Empty);
      value=sb.ToString();
    }
    return base.ConvertFrom(context, culture, value);
  }
}

internal class GaugeFontStateConverter : SuffixedStateConverter
{
  public GaugeFontStateConverter() : base(typeof(GaugeFontConverter))
  {
  }
}

internal abstract class EnumStateConverterBase : SuffixedStateConverter
{
  protected EnumStateConverterBase(Type type) : base(type, true)
  {
  }
}

internal class PositionConverter : EnumStateConverterBase
{
  public PositionConverter() : base(typeof(ChartFX.WinForms.Gauge.Position))
  {
  }
}

internal class ValueFormatConverter2 : EnumStateConverterBase
{
  public ValueFormatConverter2() : base(typeof(ChartFX.WinForms.Gauge.ValueFormatType))
  {
  }
}

internal class StateKindConverter : SuffixedStateConverter
{
  public StateKindConverter() : base(typeof(TickmarkStyleConverter))
  {
  }
}

internal class ScaleKindConverter : SuffixedStateConverter
{
  public ScaleKindConverter() : base(typeof(LabelOrientationConverter))
  {
  }
}

internal class IndicatorKindConverter : SuffixedStateConverter
{
  public IndicatorKindConverter() : base(typeof(PaletteConverter))
  {
  }
}

internal class BooleanStateConverter : SuffixedStateConverter
{
  public BooleanStateConverter() : base(typeof(BooleanConverter))
  {
  }
}

internal class IntegerStateConverter : SuffixedStateConverter
{
  public IntegerStateConverter() : base(typeof(Int32Converter))
  {
  }
}

internal class DoubleStateConverter : SuffixedStateConverter
{
  public DoubleStateConverter() : base(typeof(DoubleConverter))
  {
  }
}

internal class SingleStateConverter : SuffixedStateConverter
{
  public SingleStateConverter() : base(typeof(SingleConverter))
  {
  }
}

internal class CultureStateConverter : SuffixedStateConverter
{
  public CultureStateConverter() : base(typeof(CultureInfoConverter))
  {
  }
}

internal class ValueCodeConverter : SuffixedStateConverter
{
  public ValueCodeConverter() : base(typeof(StringConverter))
  {
  }

  public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
  {
    return true;
  }

  public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
  {
    return false;
  }

  public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
  {
    // These are the standard .NET numeric format codes; the list is not exclusive, so other codes
    // can still be typed.
    return new TypeConverter.StandardValuesCollection(new string[] {"C", "E", "P", "N", "F"});
  }

}
