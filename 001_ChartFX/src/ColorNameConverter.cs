using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal class ColorNameConverter : ColorConverter
{
  /// <summary>
  /// Constant used to represent an empty color
  /// </summary>
  private const string EmptyColor= "Empty";
  
  /// <summary>
  /// Given a color, this method finds out which color name it is
  /// </summary>
  /// <param name="color">The color to convert</param>
  /// <returns>The color name</returns>
  private Color ColorToName(Color color)
  {
    foreach(PropertyInfo pi in typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public))
    { 
      Color c=(Color) pi.GetValue(null, new object[]{});
      if (c.R==color.R && c.B==color.B && c.G==color.G && c.A==color.A)
        return c; // found the name of the color
    }
    return color; // couldn't find a name, just return it
  }

  private Color Name2Color(string name)
  {
    foreach(PropertyInfo pi in typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public))
    { 
      if (pi.Name == name.Trim())
        return (Color) pi.GetValue(null, new object[]{});
    }
    throw new System.FormatException(string.Format("\"{0}\" is not a known color.", name));
  }
  
  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
  {   
    if (sourceType == typeof(string))
      return true;       
    return base.CanConvertFrom(context, sourceType);
  }
  
  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
  {  
    if (value is string)
      if (((string) value).ToLower().Trim()==EmptyColor.ToLower().Trim())
        return Color.Empty;
      else
        try 
        {                
          Color color=Name2Color((string) value);
          return color;
        } 
        catch 
        {
          //The color is not a named color we'll try then as a HTML color
        }
    return base.ConvertFrom(context, culture, value);
  }
  
  public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
  {
    if (destinationType == typeof(string)) 
      return true;
    return base.CanConvertTo(context, destinationType);
  }
  
  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
  {        
    if (destinationType == typeof(string)) 
      if ((Color) value == Color.Empty)
        return EmptyColor;
      else 
      {
        ColorConverter converter2 = new ColorConverter();
        return converter2.ConvertTo(context, culture, ColorToName((Color) value), destinationType);
      }
    return base.ConvertTo(context, culture, value, destinationType);       
  }
}

internal class ColorStateConverter : SuffixedStateConverter
{
  public ColorStateConverter() : base(typeof(ColorNameConverter))
  {
  }
}
