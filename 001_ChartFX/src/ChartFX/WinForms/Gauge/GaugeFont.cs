namespace ChartFX.WinForms.Gauge
{
  using SysaVo.ChartFX.Base;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Text;

  /// <summary>
  /// Specifies font settings used for drawing gauge texts.
  /// </summary>
  [TypeConverter(typeof(GaugeFontConverter))]
  public sealed class GaugeFont : ICloneable, IPersistable, IDisposable
  {
    private FontFamily fontFamily;
    private GaugeFontSize size;
    private FontStyle style;
    private Font font;
    private static FontFamily defaultFontFamily = FontFamily.GenericSansSerif;
    private const FontStyle styleDefault = FontStyle.Regular;
    private const GaugeFontSize sizeDefault = GaugeFontSize.Medium;
    private const int fixedSizeDefault = 12;

    /// <summary>
    /// Default instance of a GaugeFont.
    /// </summary>
    public static GaugeFont DefaultFont;

    static GaugeFont()
    {
      GaugeFont.DefaultFont = new GaugeFont();
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeFont"/> class that uses the specified 
    /// font family, size, and style.
    /// </summary>
    /// <param name="fontFamilyName">A valid Windows font family name.</param>
    /// <param name="size">How big the font should be.</param>
    /// <param name="style">Provides style attributes for a font.</param>
    public GaugeFont(string fontFamilyName, GaugeFontSize size, FontStyle style)
    {
      FontFamily ff = null;

      try
      {
        ff = new FontFamily(fontFamilyName);
      }
      catch (ArgumentException)
      {
        ff = defaultFontFamily;
      }

      this.Init(ff, size, style);
      this.fixedSize = fixedSizeDefault;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeFont"/> class that uses the specified 
    /// font family, size, and style.
    /// </summary>
    /// <param name="fontFamilyName">A valid Windows font family name.</param>
    /// <param name="fixedSize">How big the font should be.</param>
    /// <param name="style">Provides style attributes for a font.</param>
    public GaugeFont(string fontFamilyName, int fixedSize, FontStyle style)
    {
      FontFamily ff = null;

      try
      {
        ff = new FontFamily(fontFamilyName);
      }
      catch (ArgumentException)
      {
        ff = defaultFontFamily;
      }

      this.Init(ff, GaugeFontSize.Fixed, style);
      this.fixedSize = fixedSize;
    }

    /// <summary>
    /// Initializes a new GaugeFont based on a template GaugeFont and different size.
    /// </summary>
    /// <param name="font">The template GaugeFont that provides the 
    /// font family and style.</param>
    /// <param name="size">The size of the new GaugeFont.</param>
    public GaugeFont(GaugeFont font, GaugeFontSize size)
      : this(font == null ? null : font.FontFamily, size, font.Style)
    {
      this.fixedSize = fixedSizeDefault;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeFont"/> class that uses the specified 
    /// font family, size and style.
    /// </summary>
    /// <param name="fontFamily">An object that represents the font family 
    /// of the GaugeFont.</param>
    /// <param name="size">How big the font should be.</param>
    /// <param name="style">Provides style attributes for a font.</param>
    public GaugeFont(FontFamily fontFamily, GaugeFontSize size, FontStyle style)
    {
      this.Init(fontFamily, size, style);
      this.fixedSize = fixedSizeDefault;
    }

    internal GaugeFont()
      : this(GaugeFont.defaultFontFamily, sizeDefault, styleDefault)
    {
      this.fixedSize = fixedSizeDefault;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeFont"/> class that uses the specified 
    /// font family, size, and style.
    /// </summary>
    /// <param name="fontFamily">An object that represents the font family 
    /// of the GaugeFont.</param>
    /// <param name="sizeInPoint">How big the font should be.</param>
    /// <param name="style">Provides style attributes for a font.</param>
    public GaugeFont(FontFamily fontFamily, int sizeInPoint, FontStyle style)
    {
      this.Init(fontFamily, GaugeFontSize.Fixed, style);
      this.fixedSize = sizeInPoint;
    }

    private void Init(FontFamily fontFamily, GaugeFontSize size, FontStyle style)
    {
      if ((int)size <= 0)
        throw new ArgumentException("The size of the font should be greater than zero.");
      if (fontFamily == null)
        throw new ArgumentNullException("fontFamily");
      this.style = style;
      this.size = size;
      this.fontFamily = fontFamily;
    }


    void IPersistable.Serialize(bool bSaving, IPersistBase pers)
    {
      if (!bSaving) this.Dispose();

      string tmpFamilyStr = this.fontFamily.Name;
      pers.Serialize("FamilyName", ref tmpFamilyStr);
      if (!bSaving)
      {
        try
        {
          this.fontFamily = new FontFamily(tmpFamilyStr);
        }
        catch (ArgumentException)
        {
          this.fontFamily = defaultFontFamily;
        }
      }

      this.size = (GaugeFontSize)pers.Serialize("Size", this.size, sizeDefault);
      this.style = (FontStyle)pers.Serialize("FontStyle", this.style, styleDefault);
      pers.Serialize("FixedSize", ref this.fixedSize, fixedSizeDefault);
    }


    internal bool IsDefault
    {
      get { return this.fontFamily.Name == defaultFontFamily.Name && this.Size == sizeDefault && this.Style == styleDefault; }
    }

    /// <summary>
    /// Releases all resources used by the current instance.
    /// </summary>
    public void Dispose()
    {
      if (this.font != null)
      {
        this.font.Dispose();
        this.font = null;
      }
    }


    /// <summary>
    /// Returns a string that represents this <see cref="GaugeFont"/>.
    /// </summary>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();

      builder.Append(this.fontFamily.Name);
      builder.Append(", ");
      builder.Append(this.size.ToString());

      if (this.style != FontStyle.Regular || this.fixedSize != fixedSizeDefault)
      {
        builder.Append(", style=");

        bool needsSeparator = false;

        if (this.style == FontStyle.Regular)
        {
          builder.Append("Regular");
          needsSeparator = true;
        }

        if ((this.style & FontStyle.Bold) == FontStyle.Bold)
        {
          if (needsSeparator)
            builder.Append(", ");

          builder.Append("Bold");
          needsSeparator = true;
        }
        if ((this.style & FontStyle.Italic) == FontStyle.Italic)
        {
          if (needsSeparator)
            builder.Append(", ");
          
          builder.Append("Italic");
          needsSeparator = true;
        }
        if ((this.style & FontStyle.Strikeout) == FontStyle.Strikeout)
        {
          if (needsSeparator)
            builder.Append(", ");
          
          builder.Append("Strikeout");
          needsSeparator = true;
        }
        if ((this.style & FontStyle.Underline) == FontStyle.Underline)
        {
          if (needsSeparator)
            builder.Append(", ");
          
          builder.Append("Underline");
        }
      }

      if (this.fixedSize != fixedSizeDefault)
      {
        builder.Append(", ");
        builder.Append(this.fixedSize.ToString());
      }

      return builder.ToString();
    }

    /// <summary>
    /// Serves as a hash function for a particular type. <see cref="GetHashCode"/> is suitable for use in 
    /// hashing algorithms and data structures such as a hash table.
    /// </summary>
    public override int GetHashCode()
    {
      return this.fontFamily.GetHashCode();
    }

    /// <summary>
    /// Determines if the specified object is equal to this <see cref="GaugeFont"/>.
    /// </summary>
    /// <param name="obj">The object to test for equality.</param>
    public override bool Equals(object obj)
    {
      if (!(obj is GaugeFont))
        return false;
      else
        return this == (GaugeFont)obj;
    }


    /// <summary>
    /// Compares two <see cref="GaugeFont"/> structures. The result specifies whether the values 
    /// of the <see cref="Name"/> and <see cref="Size"/> properties are equal.
    /// </summary>
    public static bool operator ==(GaugeFont lhs, GaugeFont rhs)
    {
      if ((object)lhs == (object)rhs) return true;

      else if ((object)lhs == null || (object)rhs == null) return false;

      else
        return (lhs.FontFamily.Name == rhs.FontFamily.Name)
          && (lhs.Size == rhs.Size)
          && (lhs.Style == rhs.Style)
          && (lhs.Size != GaugeFontSize.Fixed || lhs.FixedSize == rhs.FixedSize);
    }

    /// <summary>
    /// Compares two <see cref="GaugeFont"/> structures. The result specifies whether the values 
    /// of the <see cref="Name"/> and <see cref="Size"/> properties are equal.
    /// </summary>
    public static bool operator !=(GaugeFont lhs, GaugeFont rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Creates a new <see cref="GaugeFont"/> that is a deep copy of the current instance.
    /// </summary>
    public object Clone()
    {
      GaugeFont copy = new GaugeFont(this.Name, this.Size, this.Style);
      copy.fixedSize = this.fixedSize;
      return copy;
    }


    /// <summary>
    /// Gets the FontFamily.
    /// </summary>
    [Browsable(false)]
    public FontFamily FontFamily
    {
      get { return this.fontFamily; }
    }

    /// <summary>
    /// Gets the name of the font family on which the font is based.
    /// </summary>
    [NotifyParentProperty(true)]
    [LocalizedDescription("GaugeFont.Name")]
    [Editor(typeof(System.Drawing.Design.FontNameEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
    public string Name
    {
      get { return this.FontFamily.Name; }
    }

    /// <summary>
    /// Gets a value indicating the size of this Font.
    /// </summary>
    [NotifyParentProperty(true)]
    [LocalizedDescription("GaugeFont.Size")]
    [TypeConverter(typeof(GaugeFontSizeConverter))]
    public GaugeFontSize Size
    {
      get { return this.size; }
    }

    private int fixedSize;

    /// <summary>
    /// Gets the fixed size of this font.
    /// </summary>
    [NotifyParentProperty(true)]
    [LocalizedDescription("GaugeFont.FixedSize")]
    public int FixedSize
    {
      get { return this.fixedSize; }
      set { this.fixedSize = value; this.Dispose(); }
    }

    /// <summary>
    /// Gets a value containing the style information for this Font.
    /// </summary>
    [Browsable(false)]
    public FontStyle Style
    {
      get { return this.style; }
    }

    /// <summary>
    /// Gets a value indicating whether this font is bold.
    /// </summary>
    [NotifyParentProperty(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [LocalizedDescription("GaugeFont.Bold")]
    public bool Bold
    {
      get { return (this.Style & FontStyle.Bold) == FontStyle.Bold; }
    }

    /// <summary>
    /// Gets a value indicating whether this font is italicized.
    /// </summary>
    [NotifyParentProperty(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [LocalizedDescription("GaugeFont.Italic")]
    public bool Italic
    {
      get { return (this.Style & FontStyle.Italic) == FontStyle.Italic; }
    }

    /// <summary>
    /// Gets a value indicating whether this font has an underline.
    /// </summary>
    [NotifyParentProperty(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [LocalizedDescription("GaugeFont.Underline")]
    public bool Underline
    {
      get { return (this.Style & FontStyle.Underline) == FontStyle.Underline; }
    }

    /// <summary>
    /// Gets a value indicating whether this font specifies a horizontal line through the font.
    /// </summary>
    [NotifyParentProperty(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [LocalizedDescription("GaugeFont.Strikeout")]
    public bool Strikeout
    {
      get { return (this.Style & FontStyle.Strikeout) == FontStyle.Strikeout; }
    }


    private FontStyle GetAvailableStyle()
    {
      FontStyle style = this.style;

      if (!this.fontFamily.IsStyleAvailable(style))
      {
        FontStyle[,] styleArray = new FontStyle[,] 
        {
            { FontStyle.Regular, FontStyle.Regular }, 
            { FontStyle.Bold, FontStyle.Regular }, 
            { FontStyle.Bold, FontStyle.Italic }, 
            { FontStyle.Regular, FontStyle.Italic } 
        };
        int index = 0;
        while (index < styleArray.GetLength(0))
        {
          FontStyle style2 = styleArray[index, 0];
          style2 |= styleArray[index, 1];
          if (this.fontFamily.IsStyleAvailable(style2))
          {
            style = style2;
            if ((((this.style & styleArray[index, 0]) == styleArray[index, 0]) || ((this.style & styleArray[index, 1]) == styleArray[index, 1])))
              return style2;
          }
          index++;
        }
      }
      return style;
    }

    /// <summary>
    /// Gets the GDI+ font used to draw this font.
    /// </summary>
    internal Font GdiFont
    {
      get
      {
        if (this.font == null)
        {
          if (this.Size != GaugeFontSize.Fixed)
          {
            this.font = new Font(this.fontFamily, ((int)this.Size) / 22f, this.GetAvailableStyle(), GraphicsUnit.World);
          }
          else
          {
            this.font = new Font(this.fontFamily, this.FixedSize, this.GetAvailableStyle(), GraphicsUnit.Pixel);
          }
        }
        return this.font;
      }
    }
  }
}
