/*
 * Declares the internal enums shared across the component. Many of them give two or more names to
 * one value. Such names compare equal, a switch may carry a case label for only one of them, and
 * ToString on the value yields just one name. Enums marked Flags are meant to be OR-ed together,
 * and some of their named members are themselves unions of other bits.
 */
using System;

internal enum DisplayMode
{
    None = 0,
    Normal = 0,
    Compact = 1,
    Auto = 2,
}

internal enum DescriptorScope
{
    Instance = 0,
    Type = 1,
    Bindables = 2,
    ItemsOnly = 3,
}

/// <summary>
/// Values run from 0 to 8 with several names per level. Background, Strips and Transparent are all
/// 1, and Glare is 7. Ordering by the numeric value therefore puts Strips and Transparent on the
/// same level.
/// </summary>
[EnumNote]
internal enum LayerOrder
{
    AlwaysProcessed = 0,
    FullPass = 0,
    Default = 1,
    Background = 1,
    Behind = 1,
    Back = 1,
    Strips = 1,
    Transparent = 1,
    Below = 2,
    ScalesNotificationPass2 = 2,
    Tickmarks = 3,
    IndicatorsNotificationPass3 = 3,
    BehindNeedles = 3,
    Above = 4,
    AboveIndicatorsAndTickmarks = 5,
    AboveNeedles = 5,
    AboveIndicatorsAndTickmarksAndCap = 6,
    Glare = 7,
    OutsideFrame = 8,
}

internal enum ToggleMode
{
    Off = 0,
    On = 1,
}

internal enum MeasureUnit
{
    Relative = 0,
    Absolute = 1,
}

[Flags]
internal enum SideFlags
{
    None = 0,
    Left = 1,
    Right = 2,
    Both = 3,
}

internal enum InitializationState
{
    NotInitialized = 0,
    Initializing = 1,
    Initialized = 2,
}

/// <summary>
/// All is 3, which covers only Text and Graphics. Log (4) has to be OR-ed in separately, so All |
/// Log is 7.
/// </summary>
[Flags]
internal enum DumpOptions
{
    Text = 1,
    Graphics = 2,
    All = 3,
    Log = 4,
}

[EnumFlag]
internal enum PaletteKind
{
    None = -1,
    UnChanged = 0,
    Default = 1,
    OutsideBorder = 2,
    Border = 2,
    InsideBorder = 3,
    BorderInside = 3,
    Indicator = 4,
    Indicator2 = 4,
    MajorTickmark = 5,
    TickmarkMajor = 5,
    MediumTickmark = 6,
    TickmarkMedium = 6,
    MinorTickmark = 7,
    TickmarkMinor = 7,
    Scale = 8,
    ScaleBorder = 9,
    StripBorder = 10,
    Label = 11,
    CapColor = 12,
    RadialCap = 12,
    NumericalCharacter = 13,
    Cover = 14,
    Section1 = 15,
    Section2 = 16,
    Section3 = 17,
    AlternateSection1 = 18,
    AlternateSection2 = 19,
    AlternateSection3 = 20,
    NotDefined = 21,
    Indicator1 = 4,
    Indicator3 = 4,
    MarkSymbol = 11,
    DigitalAppearance = 13,
}

[EnumNote]
internal enum HitTestKind
{
    Major = 0,
    Medium = 1,
    Minor = 2,
}

internal enum InteractionMode
{
    None2 = 0,
    Draggable = 1,
    Clickable = 2,
    ChangeValueOnClick = 2,
}

internal enum DrawingState
{
    Idle = 0,
    Drawing = 1,
    Drawn = 2,
}

[Flags]
internal enum HitTestFlags
{
    None = 0,
    MajorMajor = 1,
    MajorMedium = 2,
    MajorMinor = 4,
    MediumMedium = 8,
    MediumMinor = 16,
    MinorMinor = 32,
}

/// <summary>
/// Several names share one bit; AutoFit and AppliedRadius are both 4. AssignedScales is 15, the low
/// four bits 1 | 2 | 4 | 8. All is 31, which also includes the 16 bit shared by
/// OptimizedInvalidation and its aliases.
/// </summary>
[Flags]
[EnumFlag]
internal enum RenderFlags
{
    [ChartFX.WinForms.Gauge.EnumFlag(true)]
    None = 0,
    DoubleBuffer = 1,
    AppliedStartAndSweepAngle = 2,
    ScalesAndBorder = 2,
    AppliedRadius = 4,
    AutoFit = 4,
    BorderClipping = 8,
    UseMasks = 8,
    OptimizedInvalidation = 16,
    OptimizeInvalidation = 16,
    InvalidateRegions = 16,
    AssignedScales = 15,
    [ChartFX.WinForms.Gauge.EnumFlag(true)]
    All = 31,
}

internal enum ExtremityProjection
{
    None = 0,
    Regular = 1,
    Default = 1,
    Symmetry = 2,
}

[EnumNote]
internal enum CounterKind
{
    Frames = 0,
    Paints = 1,
}

internal enum ClipKind
{
    NoClip = 0,
    Inside = 1,
    Outside = 2,
    Replace = 3,
}

internal enum AutoScaleResult
{
    Unchanged = 0,
    Changed = 1,
}

internal enum TriState
{
    Undefined = 0,
    No = 1,
    Yes = 2,
}

internal enum RectangleAlignment
{
    Inside = 0,
    Centered = 1,
}

internal enum ResolutionStage
{
    Pending = 0,
    Resolving = 1,
    Resolved = 2,
}

/// <summary>
/// The members are the single bits 1, 2, 4 and 16, with 8 left out. The enum has no Flags
/// attribute, so a combination such as Layout | Paint (3) prints as a plain number.
/// </summary>
internal enum RefreshScope
{
    Layout = 1,
    Paint = 2,
    Data = 4,
    Cache = 16,
}

internal enum SortDirection
{
    Ascending = 0,
    Descending = 1,
}

/// <summary>
/// Start, Center and End are 9, 10 and 12. Each is the 8 bit (None and IgnoredByMetaData) plus one
/// of 1, 2 or 4, so a (value &amp; 8) test is true for all three and for None.
/// </summary>
[Flags]
internal enum AngleRegion
{
    Start = 9,
    Center = 10,
    End = 12,
    IgnoredByMetaData = 8,
    None = 8,
    Original = 16,
}

/// <summary>
/// Data is 6, which is BaseRange | Values, and All is 7, which adds Template.
/// </summary>
[Flags]
internal enum ContentFlags
{
    Template = 1,
    BaseRange = 2,
    Values = 4,
    Data = 6,
    All = 7,
}

internal enum SerializationState
{
    Idle = 0,
    Saving = 1,
    Loading = 2,
}

/// <summary>
/// Color, ColorSpot and SemipermanentColor are aliases of Fill, Mask and Gradient, so they set the
/// same bits rather than new ones.
/// </summary>
[Flags]
internal enum ElementFlags
{
    None = 0,
    Fill = 1,
    Stroke = 2,
    Gradient = 4,
    Mask = 8,
    Styled = 16,
    Color = Fill,
    ColorSpot = Mask,
    SemipermanentColor = Gradient,
}

internal enum CoordinateSpace
{
    Local = 0,
    Global = 1,
}

internal enum FillDirection
{
    None = 0,
    Default = 0,
    Forward = 1,
    Backward = 2,
    Near = 3,
    Far = 4,
}

internal enum StepComputationMode
{
    Strict = 0,
    Relaxed = 1,
}

internal enum AngleLimits
{
    ZeroTo360 = 0,
    CounterClockwise = 1,
    Clockwise = 2,
}

internal enum PaletteStyles
{
    Auto = 0,
    Always = 1,
    Tickmark = 1,
}

/// <summary>
/// KindA to KindD and Fundamental to User pair up by value 0 to 3; for example, KindB and Extended
/// are both 1.
/// </summary>
internal enum PropertyKind
{
    KindA = 0,
    KindB = 1,
    KindC = 2,
    KindD = 3,
    Fundamental = 0,
    Extended = 1,
    Custom = 2,
    User = 3,
}

internal enum ResourceKind
{
    Palette = 0,
    PaletteColors = 0,
    PaletteMapping = 1,
    Image = 2,
    VectorialImage = 2,
    MetaData = 3,
    DigitalMapping = 4,
}

/// <summary>
/// The Level members are multiples of LevelUnit, which is 1048576 and equal to Flag20. Level3 is 3
/// × 1048576 = 3145728, so it overlaps two bit positions and equals Level1 | Level2. Only the
/// Levels that are powers of two, such as Level2, Level4 and Level8, occupy a single bit.
/// </summary>
internal enum LicenseFlags
{
    Flag0 = 1,
    Flag1 = 2,
    Flag2 = 4,
    Flag3 = 8,
    Flag4 = 16,
    Flag5 = 32,
    Flag6 = 64,
    Flag7 = 128,
    Flag8 = 256,
    Flag9 = 512,
    Flag10 = 1024,
    Flag11 = 2048,
    Flag12 = 4096,
    Flag13 = 8192,
    Flag14 = 16384,
    Flag15 = 32768,
    Flag16 = 65536,
    Flag17 = 131072,
    Flag18 = 262144,
    Flag19 = 524288,
    Flag20 = 1048576,
    Flag30 = 1073741824,
    Flag24 = 16777216,
    Flag25 = 33554432,
    Flag27 = 134217728,
    Flag28 = 268435456,
    Flag29 = 536870912,
    HighFlag = 1073741824,
    LevelUnit = 1048576,
    Level1 = 1048576,
    Level2 = 2097152,
    Level3 = 3145728,
    Level4 = 4194304,
    Level5 = 5242880,
    Level6 = 6291456,
    Level7 = 7340032,
    Level8 = 8388608,
    Level9 = 9437184,
    Level10 = 10485760,
    Level11 = 11534336,
    Level12 = 12582912,
    a = Flag0,
    b = Flag1,
    c = Flag2,
    d = Flag3,
    e = Flag4,
    f = Flag5,
    g = Flag6,
    h = Flag7,
    i = Flag8,
    j = Flag9,
    k = Flag10,
    l = Flag11,
    m = Flag12,
    n = Flag13,
    o = Flag14,
    p = Flag15,
    q = Flag16,
    r = Flag17,
    s = Flag18,
    t = Flag19,
    u = Flag20,
    v = Flag24,
    w = Flag25,
    x = Flag27,
    y = Flag28,
    aa = Flag29,
    ao = Flag30,
    Caller = 2097152,
    AutoCreate = 4194304,
    ae = Level2,
    al = Level3,
    am = Level4,
    an = Level5,
    AutoIgnore = Level6,
    TEXTMALFORMED = Level7,
    DataConvert = Level8,
    SHA = Level9,
    VerifyHash = Level10,
    VerifyException = Level11,
}

internal enum RoundingMode
{
    Default = 0,
    MaxValue = 1,
}

[EnumNote]
internal enum TimerKind
{
    Total = 0,
    Layout = 1,
    Render = 2,
    Borders = 3,
    Scales = 4,
    Indicators = 5,
    Labels = 6,
    Tickmarks = 7,
    Annotations = 8,
    Caps = 9,
    Fillers = 10,
    Export = 11,
}

internal enum LicenseMode
{
    None = 0,
    Runtime = 1,
    Design = 2,
    Evaluation = 3,
    a = None,
    b = Runtime,
    c = Design,
    d = Evaluation,
}

internal enum ExportTarget
{
    Screen = 0,
    Printer = 1,
}
