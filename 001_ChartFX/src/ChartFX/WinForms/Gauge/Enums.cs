/*
 * Declares the public enums and event delegates of the gauge API. Most enums carry EnumTag. The
 * two marked Flags combine bitwise, and in each of them All equals the OR of every other member.
 */
using System;

namespace ChartFX.WinForms.Gauge
{
    [EnumTag]
    public enum AnnotationVerticalPosition
    {
        BehindIndicators = 0,
        AboveIndicators = 1,
        OutsideBorder = 2,
    }

    [Flags]
    public enum AntialiasingModes
    {
        None = 0,
        Text = 1,
        Graphic = 2,
        All = 3,
    }

    [Flags]
    public enum CharacterSets
    {
        None = 0,
        DigitCharacter = 1,
        NonDigitLowerCaseCharacter = 2,
        NonDigitUpperCaseCharacter = 4,
        /// <summary>
        /// All is 7, the OR of the three character classes (1 | 2 | 4), so it also tests true
        /// against any single class mask.
        /// </summary>
        All = 7,
    }

    public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);

    /// <summary>
    /// Numbering starts at 1, so a default zero value of this type matches none of the named
    /// members.
    /// </summary>
    public enum DigitalMappingType
    {
        SevenSegments = 1,
        FourteenSegments = 2,
        Led = 3,
    }

    [EnumTag]
    public enum FileFormat
    {
        Xml = 0,
        Binary = 1,
        BinaryTemplate = 2,
        XmlTemplate = 3,
    }

    [EnumTag]
    public enum FillerOrigin
    {
        OriginAtMin = 0,
        CustomOrigin = 1,
    }

    [EnumTag]
    public enum GaugeFontSize
    {
        Smallest = 1,
        Smaller = 2,
        Medium = 3,
        Larger = 4,
        Largest = 5,
        Fixed = 6,
    }

    public delegate void GetTipEventHandler(object sender, GetTipEventArgs e);

    [EnumTag]
    public enum ImageSizeMode
    {
        Normal = 0,
        Stretch = 1,
        Custom = 2,
    }

    public delegate void IndicatorEventHandler(object sender, IndicatorEventArgs e);

    [EnumTag]
    public enum IndicatorVerticalPosition
    {
        AboveTickmarks = 0,
        BehindTickmarks = 1,
    }

    [EnumTag]
    public enum LabelOrientation
    {
        Horizontal = 0,
        Tangent = 1,
        Perpendicular = 2,
    }

    [EnumTag]
    public enum LayoutTarget
    {
        AnchorPoint = 1,
        Border = 2,
    }

    [EnumTag]
    public enum Position
    {
        Top = 0,
        Bottom = 1,
        Center = 2,
        Custom = 3,
    }

    [EnumTag]
    public enum RadialCapVerticalPosition
    {
        AboveNeedles = 0,
        BehindNeedles = 1,
    }

    public delegate void RangeEventHandler(object sender, RangeEventArgs e);

    [EnumTag]
    public enum RangeType
    {
        /// <summary>
        /// None and Default share the value 0, so they compare equal and a stored zero reads back
        /// as either name. ToString returns only one of them.
        /// </summary>
        None = 0,
        Default = 0,
        Section = 1,
        Strip = 2,
    }

    [EnumTag]
    public enum ShadowEffect
    {
        None = 0,
        Plain = 1,
        /// <summary>
        /// Bottom shares the value 1 with Plain, so code testing for Plain also matches Bottom. The
        /// enum therefore has only three distinct values.
        /// </summary>
        Bottom = 1,
        Realistic = 2,
    }

    [EnumTag]
    public enum StripFillType
    {
        Solid = 0,
        Gradient = 1,
        Pattern = 2,
    }

    [EnumTag]
    public enum ValueFormatType
    {
        Numeric = 0,
        Currency = 1,
        Scientific = 2,
        Percentage = 3,
        Custom = 4,
    }
}
