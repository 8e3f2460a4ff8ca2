/*
 * Shows a property's effective "Applied" value next to its set value. AppendValue reads an
 * instance property named "Applied" plus the display name, public or not. If that read throws
 * InvalidOperationException, directly or wrapped, it appends "(Applied: To Be Computed)". If the
 * applied value differs from the set value, it appends that value in the inner converter's text
 * form. ConvertFrom cuts that tag off before parsing.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;


internal abstract class AppliedStateConverterBase : ProviderTypeConverter
{
  public AppliedStateConverterBase(Type type) : base(type, false)
  {
  }
  protected override void AppendValue(ITypeDescriptorContext context, object value, StringBuilder description)
  {
    PropertyInfo prop = context.Instance.GetType().GetProperty(
      "Applied"+context.PropertyDescriptor.DisplayName
      , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    if (prop != null)
    {
      object applied=null;
      try
      {
        applied=prop.GetValue(context.Instance, new object[] {});
      } 
      catch (System.InvalidOperationException) 
      {
        description.Append(" (Applied: To Be Computed)");
      }
      catch (TargetInvocationException ex)
      {
        // Only an InvalidOperationException thrown inside the getter is treated as not yet
        // computed; any other failure is rethrown.
        if (!(ex.InnerException is System.InvalidOperationException))
          throw;
        description.Append(" (Applied: To Be Computed)");
      }
      // After a "To Be Computed" result, applied is still null, so nothing more is appended.
      if (applied != null && !applied.Equals(value))
        description.Append(" (Applied: "+GetInnerConverter(context).ConvertTo(applied, typeof(string))+")");
    }
  }

  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
  {
    if (value is string)
    {
      string str=((string) value);
      int index= str.IndexOf("(Applied:");
      // Index must be above zero, so text that starts with "(Applied:" is parsed whole; "1.5
      // (Applied: 2)" becomes "1.5 ".
      if (index > 0)
        value = str.Remove(index, str.Length-index);
    }
    // This goes straight to the inner converter, skipping ProviderTypeConverter's reset on blank
    // input.
    return GetInnerConverter(context).ConvertFrom(context, culture, value);
  }
}

internal class AppliedSingleConverter : AppliedStateConverterBase
{
  public AppliedSingleConverter() : base(typeof(SingleConverter))
  {
  }
}

internal class AppliedDoubleConverter : AppliedStateConverterBase
{
  public AppliedDoubleConverter() : base(typeof(DoubleConverter))
  {
  }
}
