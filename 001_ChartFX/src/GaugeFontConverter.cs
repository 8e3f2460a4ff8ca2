/*
 * Converts gauge fonts for the designer and for serialization. GaugeFontConverter reads text such
 * as "name, size, style=Bold, pixels" into a font, rebuilds a font from values edited in the
 * property grid, and describes a font as a constructor call for generated code.
 * GaugeFontSizeConverter lets a size be typed or shown as a plain positive integer. Fonts are made
 * through the font service: it is fetched from the context instance through GaugeServiceProxy, or
 * is a new GaugeServiceProvider.GaugeFontService when no context is given, so defaults and
 * construction both come from that service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

internal class GaugeFontConverter : ExpandableObjectConverter
{    
  public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
  {
    PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
    // Name and Size come first in the grid, and the remaining properties follow after them.
    string[] sortProperties=new string[]{"Name", "Size"};
    return properties.Sort(sortProperties); 
  }
  
  public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
  {
    return true;
  }
  
  /// <summary>
  /// Missing Name or Size falls back to the service's default family name and size. Each style flag
  /// that is present and true is ORed into a style that starts at zero (Regular), so Bold and
  /// Italic both set give Bold | Italic.
  /// </summary>
  public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
  {
    GaugeServiceProxy gfs = new GaugeServiceProxy(context.Instance);
    
    ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService service = (ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService) gfs.GetService(typeof(ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService));

    object name = propertyValues["Name"];
    object size = propertyValues["Size"];
    object isBold = propertyValues["Bold"];
    object isItalic = propertyValues["Italic"];
    object isStrikeout = propertyValues["Strikeout"];
    object isUnderline = propertyValues["Underline"];
    if (name==null)
      name = service.DefaultFontFamily.Name;
    if (size == null)
      size = service.DefaultFontSize;
    FontStyle fontStyle = new FontStyle();
    if (isBold != null && (bool) isBold)
      fontStyle|=FontStyle.Bold;
    if (isItalic != null && (bool) isItalic)
      fontStyle|=FontStyle.Italic;
    if (isStrikeout != null && (bool) isStrikeout)
      fontStyle|=FontStyle.Strikeout;
    if (isUnderline != null && (bool) isUnderline)
      fontStyle|=FontStyle.Underline;
    return service.CreateFont((string) name, size, fontStyle);
  }

  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
  {
    if (sourceType == typeof(string))
      return true;
    return base.CanConvertFrom(context, sourceType);
  }

  /// <summary>
  /// Text is parsed by up to four growing patterns. The first one that matches decides which parts
  /// are read, and any part not in the text keeps the service's default.
  /// </summary>
  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
  {
    if (value.GetType() == typeof(string)) 
    {
      ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService service;
      if (context != null) 
      {
        GaugeServiceProxy gfs = new GaugeServiceProxy(context.Instance);          
        service = (ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService) gfs.GetService(typeof(ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService));
      }
      else
        service =new GaugeServiceProvider.GaugeFontService();
      // Each pass appends one more pattern to the previous ones, so pass 0 reads a name, pass 1 a
      // name and size, pass 2 adds a style, and pass 3 adds a pixel count. Because [^,] cannot
      // cross a comma and the pattern is anchored at the end, the number of commas picks the pass
      // that can match: "Arial" matches pass 0, and "Arial, Fixed, style=Bold, 14" matches only
      // pass 3.
      string[] rePatterns= 
      {													       
             "^([^,]*)",             // The first value: the font name
             "\\s*,\\s*([^,]*)",     // Comma + optional spaces + second value: the font size
             "\\s*,\\s*style=([^=,]*)",   // Comma + optional spaces + the font style
             "\\s*,([^,A-Z]*)",	   // Comma + numeric size in pixels without suffix
             };

      StringBuilder currentPattern = new StringBuilder(); 
      object font=null;
      int capturedgroup=0;
      foreach (string rePattern in rePatterns) 
      {     
        // Removes the previous end anchor before extending, so '$' stays only at the very end.
        currentPattern.Replace("$", string.Empty);
        currentPattern.Append(rePattern);
        currentPattern.Append("$");
        Regex re = new Regex(currentPattern.ToString(), RegexOptions.IgnoreCase | RegexOptions.Compiled);            
        Match m = re.Match((string) value);            
        // Groups.Count is group 0 plus one group per appended pattern, so it is n + 2 on pass n.
        if (m.Success && m.Groups.Count == capturedgroup + 2) 
        {
          string name=m.Groups[1].Value;
          object size=service.DefaultFontSize;
          FontStyle fontStyle=service.DefaultFontStyle;
          // Pixel size used for a Fixed size when the text gives no fourth value.
          int sizeInPixels=12;
          if (m.Groups.Count >=3)
          {                            
            // Size and style are parsed by enum name with converters for the types of the
            // service's defaults.
            TypeConverter con=new EnumConverter(service.DefaultFontSize.GetType());
            size= con.ConvertFrom(m.Groups[2].Value);
          }
          if (m.Groups.Count >=4)
          {                            
            TypeConverter con=new EnumConverter(service.DefaultFontStyle.GetType());
            fontStyle= (FontStyle) con.ConvertFrom(m.Groups[3].Value);                            
          }   
          // The pixel pattern excludes letters (case-insensitively), so only digits and spaces
          // after the last comma reach int.Parse, which accepts surrounding spaces.
          if (m.Groups.Count >=5) 
            sizeInPixels = int.Parse(m.Groups[4].Value);
          // A size named Fixed makes a font measured in pixels; any other size is passed to
          // CreateFont as the enum value.
          if (size.ToString() == "Fixed")
            font = service.CreateFixedSizeFont(name, sizeInPixels, fontStyle);
          else
            font = service.CreateFont(name, size, fontStyle);
          break; // Found it! -> break				
        }								
        capturedgroup++;
      }

      // Reached when no pass matched: for example "Arial, 10, Bold" has two commas but no
      // "style=", and it has too few commas for pass 3.
      if (font != null)
        return font;
      throw new System.FormatException(string.Format("Impossible to convert \"{0}\" to GaugeFont",value));
    }
    return base.ConvertFrom(context, culture, value);
  }

  public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
  {
    if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
      return true;
    return base.CanConvertTo(context, destinationType);
  }

  /// <summary>
  /// Code generation gets a call to the font type's own constructor taking (string, size type,
  /// FontStyle), with family name, size and style read back through the service.
  /// </summary>
  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
  {
    if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
    {
      ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService service;
      if (context != null) 
      {
        GaugeServiceProxy gfs = new GaugeServiceProxy(context.Instance);          
        service = (ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService) gfs.GetService(typeof(ChartFX.WinForms.Gauge.Designer.Services.IGaugeFontService));
      } 
      else
        service = new GaugeServiceProvider.GaugeFontService();
      object[] args ={  
                       service.GetFamily(value).Name, 
                       service.GetSize(value),
                       service.GetStyle(value)
                     };
      Type[] types ={
                      typeof(string),
                      service.DefaultFontSize.GetType(),
                      typeof(FontStyle)
                    };
      ConstructorInfo constructor = value.GetType().GetConstructor(types);
      return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, args);
    }
    return base.ConvertTo(context, culture, value, destType);
  }
}

internal class GaugeFontSizeConverter : EnumConverter
{
  /// <summary>
  /// Size converter that also treats integer text as a size, so values outside the named members
  /// can be entered and shown.
  /// </summary>
  public GaugeFontSizeConverter() : base(typeof(ChartFX.WinForms.Gauge.GaugeFontSize))
  {
  }

  public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
  {
    return true;
  }

  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
  {
    TypeConverter converter = IntConverter;
    if (converter.CanConvertFrom(sourceType))
      return true;
    return base.CanConvertFrom(context, sourceType);
  }

  /// <summary>
  /// Any positive integer becomes a size, named or not: "17" gives (GaugeFontSize)17. Zero,
  /// negatives and non-numeric text fall through, with the integer converter's exception swallowed,
  /// to parsing by enum name.
  /// </summary>
  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
  {
    TypeConverter converter = IntConverter;
    try
    {
      int size = (int) converter.ConvertFrom(value);
      if (size > 0)
        return (ChartFX.WinForms.Gauge.GaugeFontSize) size;
    }
    catch
    {
    }
    return base.ConvertFrom(context, culture, value);
  }

  private static TypeConverter IntConverter
  {
    get { return TypeDescriptor.GetConverter(typeof(int)); }
  }

  /// <summary>
  /// A named member is written by its name and any other value as its integer, so 17 round-trips
  /// through ConvertFrom as "17".
  /// </summary>
  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
  {
    if (destType == typeof(string))
    {
      ChartFX.WinForms.Gauge.GaugeFontSize size = (ChartFX.WinForms.Gauge.GaugeFontSize) value;
      foreach (ChartFX.WinForms.Gauge.GaugeFontSize named in Enum.GetValues(typeof(ChartFX.WinForms.Gauge.GaugeFontSize)))
        if (size == named)
          return base.ConvertTo(context, culture, value, destType);
      return IntConverter.ConvertTo(context, culture, (int) size, destType);
    }
    return base.ConvertTo(context, culture, value, destType);
  }
}
