using System;

internal enum DisplayMode
{
    Normal = 0,
    Compact = 1,
}

internal enum DescriptorScope
{
    Instance = 0,
    Type = 1,
}

[EnumNote]
internal enum LayerOrder
{
    Background = 0,
    Behind = 1,
    Below = 2,
    Level = 3,
    Above = 4,
    Front = 5,
    Foreground = 6,
    Top = 7,
    Overlay = 8,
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

[Flags]
internal enum DumpOptions
{
    Text = 1,
    Graphics = 2,
    All = 3,
}

[EnumFlag]
internal enum PaletteKind
{
    None = -1,
    Background = 0,
    Border = 1,
    Indicator = 2,
    Indicator2 = 3,
    Indicator3 = 4,
    Scale = 5,
    Tickmark = 6,
    Label = 7,
    Filler = 8,
    Section = 9,
    Strip = 10,
    Cap = 11,
    Title = 12,
    Annotation = 13,
    Digital = 14,
    DigitalBackground = 15,
    Shadow = 16,
    Highlight = 17,
    Custom = 18,
    Count = 19,
}

[EnumNote]
internal enum HitTestKind
{
    None = 0,
    Element = 1,
    SubElement = 2,
}

internal enum InteractionMode
{
    None2 = 0,
    Draggable = 1,
    Clickable = 2,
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
    Border = 1,
    Scale = 2,
    Indicator = 4,
    Label = 8,
    Annotation = 16,
    Cap = 32,
}

[Flags]
[EnumFlag]
internal enum RenderFlags
{
    [ChartFX.WinForms.Gauge.EnumFlag(true)]
    None = 0,
    Borders = 1,
    Scales = 2,
    Indicators = 4,
    Labels = 16,
    Annotations = 32,
    [ChartFX.WinForms.Gauge.EnumFlag(true)]
    All = 55,
}

internal enum ExtremityProjection
{
    Start = 0,
    End = 1,
}

[EnumNote]
internal enum CounterKind
{
    Frames = 0,
    Paints = 1,
}

internal enum ClipKind
{
    Intersect = 1,
    Exclude = 2,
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

[Flags]
internal enum AngleRegion
{
    None = 0,
    Start = 1,
    Middle = 2,
    End = 4,
    MiddleAndEnd = 6,
    All = 7,
}

[Flags]
internal enum ContentFlags
{
    Text = 1,
    Image = 2,
    Shape = 4,
    Default = 1,
    All = 7,
    Any = 7,
}

internal enum SerializationState
{
    Idle = 0,
    Saving = 1,
    Loading = 2,
}

[Flags]
internal enum ElementFlags
{
    None = 0,
    Visible = 1,
    Selected = 2,
    Dirty = 4,
    Hidden = 8,
    Locked = 16,
}

internal enum CoordinateSpace
{
    Local = 0,
    Global = 1,
}

internal enum FillDirection
{
    Forward = 1,
    Backward = 2,
}

internal enum StepComputationMode
{
    Automatic = 0,
    Manual = 1,
}

internal enum AngleLimits
{
    Clamped = 0,
    Unclamped = 1,
}

internal enum PaletteStyles
{
    Default = 0,
    Custom = 1,
}

internal enum PropertyKind
{
    KindA = 0,
    KindB = 1,
    KindC = 2,
    KindD = 3,
}

internal enum ResourceKind
{
    Palette = 0,
    Image = 1,
    MetaData = 2,
    DigitalMapping = 3,
}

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
}

internal enum RoundingMode
{
    Down = 0,
    Up = 1,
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
}

internal enum ExportTarget
{
    Screen = 0,
    Printer = 1,
}
