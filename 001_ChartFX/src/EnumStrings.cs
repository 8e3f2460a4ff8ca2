/*
 * Converts gauge-related enums to and from text and checks enum values against fixed ranges.
 * ToText gives each listed member a name and throws InvalidEnumArgumentException for any other
 * value. Validate throws the same exception, with the numeric value in its message, when a value
 * is outside its accepted set, and returns silently otherwise. The Parse methods turn text back
 * into a member and throw FormatException on unknown text. All members are static and share no
 * state, so they can be called in any order.
 */
using ChartFX.WinForms.Gauge.Customization;
using System;
using System.ComponentModel;
using System.Drawing;

internal class EnumStrings
{
  /// <summary>
  /// Only the three listed members have text; any other value, including an integer cast to the
  /// enum, throws.
  /// </summary>
  public static string ToText(HitTestKind value)
  {
    switch (value)
    {
      case HitTestKind.Major:
        return "Major";
      case HitTestKind.Medium:
        return "Medium";
      case HitTestKind.Minor:
        return "Minor";
      default:
        throw new InvalidEnumArgumentException();
    }
  }

  /// <summary>
  /// Brush and Pen are the only members given text here; any other value throws.
  /// </summary>
  public static string ToText(DrawingToolKind value)
  {
    switch (value)
    {
      case DrawingToolKind.Brush:
        return "Brush";
      case DrawingToolKind.Pen:
        return "Pen";
      default:
        throw new InvalidEnumArgumentException();
    }
  }

  /// <summary>
  /// Each of the twelve listed stages returns its own member name spelled exactly as written.
  /// </summary>
  public static string ToText(ProcessStage value)
  {
    switch (value)
    {
      case ProcessStage.Drawing:
        return "Drawing";
      case ProcessStage.PreProcessingBeforeDrawing:
        return "PreProcessingBeforeDrawing";
      case ProcessStage.DrawingSvgOnly:
        return "DrawingSvgOnly";
      case ProcessStage.DrawingShadowOnly:
        return "DrawingShadowOnly";
      case ProcessStage.DrawingGdiOnly:
        return "DrawingGdiOnly";
      case ProcessStage.Updating:
        return "Updating";
      case ProcessStage.LoadSvg:
        return "LoadSvg";
      case ProcessStage.LoadPalette:
        return "LoadPalette";
      case ProcessStage.UpdateShadow:
        return "UpdateShadow";
      case ProcessStage.License:
        return "License";
      case ProcessStage.DecryptionLicense:
        return "DecryptionLicense";
      case ProcessStage.HitTesting:
        return "HitTesting";
      default:
        throw new InvalidEnumArgumentException();
    }
  }

  /// <summary>
  /// The text is not always the member name: Below returns "AboveScale" and Above returns
  /// "AboveTickmarks", so code that compares against these strings must use the returned text.
  /// </summary>
  public static string ToText(LayerOrder value)
  {
    switch (value)
    {
      case LayerOrder.AlwaysProcessed:
        return "AlwaysProcessed";
      case LayerOrder.Default:
        return "Default";
      case LayerOrder.Below:
        return "AboveScale";
      case LayerOrder.Tickmarks:
        return "Tickmarks";
      case LayerOrder.Above:
        return "AboveTickmarks";
      case LayerOrder.AboveIndicatorsAndTickmarks:
        return "AboveIndicatorsAndTickmarks";
      case LayerOrder.AboveIndicatorsAndTickmarksAndCap:
        return "AboveIndicatorsAndTickmarksAndCap";
      case LayerOrder.Glare:
        return "Glare";
      case LayerOrder.OutsideFrame:
        return "OutsideFrame";
      default:
        throw new InvalidEnumArgumentException();
    }
  }

  /// <summary>
  /// Covers Near, Center and Far; any other numeric value cast to StringAlignment throws.
  /// </summary>
  public static string ToText(StringAlignment value)
  {
    switch (value)
    {
      case StringAlignment.Near:
        return "Near";
      case StringAlignment.Center:
        return "Center";
      case StringAlignment.Far:
        return "Far";
      default:
        throw new InvalidEnumArgumentException();
    }
  }

  /// <summary>
  /// Covers all nine ContentAlignment members; a combination of their bits, or 0, throws.
  /// </summary>
  public static string ToText(ContentAlignment value)
  {
    switch (value)
    {
      case ContentAlignment.TopLeft:
        return "TopLeft";
      case ContentAlignment.TopCenter:
        return "TopCenter";
      case ContentAlignment.TopRight:
        return "TopRight";
      case ContentAlignment.MiddleLeft:
        return "MiddleLeft";
      case ContentAlignment.MiddleCenter:
        return "MiddleCenter";
      case ContentAlignment.MiddleRight:
        return "MiddleRight";
      case ContentAlignment.BottomLeft:
        return "BottomLeft";
      case ContentAlignment.BottomCenter:
        return "BottomCenter";
      case ContentAlignment.BottomRight:
        return "BottomRight";
      default:
        throw new InvalidEnumArgumentException();
    }
  }

  /// <summary>
  /// Each Validate checks an inclusive numeric range and returns silently when the value fits.
  /// SymmetricProjectionUsage accepts 0, 1 and 2, so a cast value of 3 throws with "The value (3)
  /// for SymmetricProjectionUsage is not valid."
  /// </summary>
  public static void Validate(SymmetricProjectionUsage value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for SymmetricProjectionUsage is not valid.");
  }

  /// <summary>
  /// Ranges that start at 1, as here and for GaugeFontSize and LayoutTarget, reject 0, which is the
  /// default value of an enum field that was never assigned.
  /// </summary>
  public static void Validate(ChartFX.WinForms.Gauge.Customization.Orientation value)
  {
    if ((int) value < 1 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for Orientation is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.GaugeFontSize value)
  {
    // Accepts the six values 1 through 6.
    if ((int) value < 1 || (int) value > 6)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for GaugeFontSize is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.ImageSizeMode value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for ImageSizeMode is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.StripFillType value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for StripFillType is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.ValueFormatType value)
  {
    // Accepts the five values 0 through 4.
    if ((int) value < 0 || (int) value > 4)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for ValueFormatType is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.FileFormat value)
  {
    if ((int) value < 0 || (int) value > 3)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for FileFormat is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.Position value)
  {
    if ((int) value < 0 || (int) value > 3)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for Position is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.RadialCapVerticalPosition value)
  {
    if ((int) value < 0 || (int) value > 1)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for RadialCapVerticalPosition is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.AnnotationVerticalPosition value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for AnnotationVerticalPosition is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.IndicatorVerticalPosition value)
  {
    if ((int) value < 0 || (int) value > 1)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for IndicatorVerticalPosition is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.ShadowEffect value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for ShadowEffect is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.RangeType value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for RangeType is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.LabelOrientation value)
  {
    if ((int) value < 0 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for LabelOrientation is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.FillerOrigin value)
  {
    if ((int) value < 0 || (int) value > 1)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for FillerOrigin is not valid.");
  }

  public static void Validate(ChartFX.WinForms.Gauge.LayoutTarget value)
  {
    if ((int) value < 1 || (int) value > 2)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for LayoutTarget is not valid.");
  }

  public static void Validate(StringAlignment value)
  {
    // The comparison works on the enum values, so it accepts Near, Center and Far, which are 0 to
    // 2.
    if (value < StringAlignment.Near || value > StringAlignment.Far)
      throw new InvalidEnumArgumentException("The value (" + (int)value + ") for StringAlignment is not valid.");
  }

  public static void Validate(ContentAlignment value)
  {
    // ContentAlignment members are single bits: TopLeft is 1, TopCenter 2, TopRight 4, and so on
    // up to BottomRight at 1024. A range test alone cannot cover them, so this test lets 1 and 2
    // pass directly and sends every other value to the switch, where only the seven remaining
    // members break out. For example, 3 is above TopCenter, matches no case and throws, and 0 is
    // below TopLeft and throws the same way.
    if (value < ContentAlignment.TopLeft || value > ContentAlignment.TopCenter)
    {
      switch (value)
      {
        case ContentAlignment.TopRight:
          break;
        case ContentAlignment.MiddleLeft:
          break;
        case ContentAlignment.MiddleCenter:
          break;
        case ContentAlignment.MiddleRight:
          break;
        case ContentAlignment.BottomLeft:
          break;
        case ContentAlignment.BottomCenter:
          break;
        case ContentAlignment.BottomRight:
          break;
        default:
          throw new InvalidEnumArgumentException("The value (" + (int)value + ") for ContentAlignment is not valid.");
      }
    }
  }

  /// <summary>
  /// Matching ignores case and surrounding whitespace, so " Scale " and "SCALE" both return
  /// PaletteKind.Scale. A null value is not checked, and calling ToLower on it throws
  /// NullReferenceException.
  /// </summary>
  public static PaletteKind ParsePaletteMappingTarget(string value)
  {
    switch (value.ToLower().Trim())
    {
      case "default":
        return PaletteKind.Default;
      case "outsideborder":
        return PaletteKind.OutsideBorder;
      case "insideborder":
        return PaletteKind.InsideBorder;
      case "indicator":
        // The text is "indicator", but the result is the member named Indicator2.
        return PaletteKind.Indicator2;
      case "majortickmark":
        return PaletteKind.MajorTickmark;
      case "mediumtickmark":
        return PaletteKind.MediumTickmark;
      case "minortickmark":
        return PaletteKind.MinorTickmark;
      case "scale":
        return PaletteKind.Scale;
      case "scaleborder":
        return PaletteKind.ScaleBorder;
      case "stripborder":
        return PaletteKind.StripBorder;
      case "label":
        return PaletteKind.Label;
      case "capcolor":
        return PaletteKind.CapColor;
      case "numericalcharacter":
        return PaletteKind.NumericalCharacter;
      case "cover":
        return PaletteKind.Cover;
      case "section1":
        return PaletteKind.Section1;
      case "section2":
        return PaletteKind.Section2;
      case "section3":
        return PaletteKind.Section3;
      case "alternatesection1":
        return PaletteKind.AlternateSection1;
      case "alternatesection2":
        return PaletteKind.AlternateSection2;
      case "alternatesection3":
        return PaletteKind.AlternateSection3;
      case "notdefined":
        return PaletteKind.NotDefined;
    }
    // The message names the target as PaletteMappingTarget and quotes the input as passed, before
    // trimming or lowercasing.
    throw new FormatException(string.Format("Impossible to convert \"{0}\" to \"PaletteMappingTarget\".", value));
  }

  /// <summary>
  /// Only one flag name is recognized per call, so a comma-joined list such as "DoubleBuffer,
  /// AppliedRadius" throws. "all" returns the All member as the enum defines it, not a combination
  /// built here.
  /// </summary>
  public static RenderFlags ParsePerformanceSettings(string value)
  {
    switch (value.ToLower().Trim())
    {
      case "none":
        return RenderFlags.None;
      case "doublebuffer":
        return RenderFlags.DoubleBuffer;
      case "appliedstartandsweepangle":
        return RenderFlags.AppliedStartAndSweepAngle;
      case "appliedradius":
        return RenderFlags.AppliedRadius;
      case "borderclipping":
        return RenderFlags.BorderClipping;
      case "optimizedinvalidation":
        return RenderFlags.OptimizedInvalidation;
      case "all":
        return RenderFlags.All;
    }
    // The message calls the target PerformanceSettings, although the result type is RenderFlags.
    throw new FormatException(string.Format("Impossible to convert \"{0}\" to \"PerformanceSettings\".", value));
  }

  /// <summary>
  /// Parses the texts that ToText(StringAlignment) produces, so " far " returns Far.
  /// </summary>
  public static StringAlignment ParseStringAlignment(string value)
  {
    switch (value.ToLower().Trim())
    {
      case "near":
        return StringAlignment.Near;
      case "center":
        return StringAlignment.Center;
      case "far":
        return StringAlignment.Far;
    }
    throw new FormatException(string.Format("Impossible to convert \"{0}\" to \"StringAlignment\".", value));
  }

  /// <summary>
  /// Parses the nine names that ToText(ContentAlignment) produces, and every result passes
  /// Validate(ContentAlignment).
  /// </summary>
  public static ContentAlignment ParseContentAlignment(string value)
  {
    switch (value.ToLower().Trim())
    {
      case "topleft":
        return ContentAlignment.TopLeft;
      case "topcenter":
        return ContentAlignment.TopCenter;
      case "topright":
        return ContentAlignment.TopRight;
      case "middleleft":
        return ContentAlignment.MiddleLeft;
      case "middlecenter":
        return ContentAlignment.MiddleCenter;
      case "middleright":
        return ContentAlignment.MiddleRight;
      case "bottomleft":
        return ContentAlignment.BottomLeft;
      case "bottomcenter":
        return ContentAlignment.BottomCenter;
      case "bottomright":
        return ContentAlignment.BottomRight;
    }
    throw new FormatException(string.Format("Impossible to convert \"{0}\" to \"ContentAlignment\".", value));
  }
}
