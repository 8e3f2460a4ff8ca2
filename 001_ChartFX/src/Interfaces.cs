/*
 * Declares the internal contracts the gauge engine is built from: render targets, contexts, draw
 * targets, graphics visitors and clip scopes, element and style accessors, diagnostics timers and
 * counters, persistence and resource binding, and character rendering. Several extend IDisposable,
 * so their instances can be released with a using block. Some chain together. IGaugeSurface builds
 * on BitmapRenderTarget, which IRenderFactory turns into an IRenderContext, whose GetSettings
 * yields an IBorderLayout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

/// <summary>
/// GetIndex and SetIndex let a persisted item keep its position. GetItemType and GetPersistable
/// supply the type and the object to serialize.
/// </summary>
internal interface IPersistableItem
{
    Type GetItemType();
    int GetIndex();
    void SetIndex(int index);
    SysaVo.ChartFX.Base.IPersistable GetPersistable();
}

internal interface IStripStyle
{
    float GetStartValue();
    float GetEndValue();
    ChartFX.WinForms.Gauge.BarBorder GetBorder();
    Color GetFillColor();
    Color GetSecondaryColor();
    HatchStyle GetHatchStyle();
    ChartFX.WinForms.Gauge.StripFillType GetFillType();
    double GetMinValue();
    double GetMaxValue();
    bool IsVisible();
}

internal interface INamedValue
{
    object GetValue();
    string GetName();
    ObjectKey GetDataType();
}

/// <summary>
/// Instances come from ICharacterFilter.CreateRenderer. Because the interface extends IDisposable,
/// the object returned by CreateRenderer can be wrapped in a using block.
/// </summary>
internal interface ICharacterRenderer : IDisposable
{
    ElementNode RenderUnsupported(char character);
    ElementNode BuildDigit(char character);
    float Appearance { get; }
}

/// <summary>
/// IGaugeSurface extends this interface, so any gauge surface can be passed to
/// IRenderFactory.CreateRenderContext.
/// </summary>
internal interface BitmapRenderTarget
{
    Size ContentSize();
    Size SurfaceSize();
    int HeaderHeight();
}

internal interface ILayoutSink
{
    void AddTick(TickLayout layout);
    void AddStepTick(TickLayout layout);
}

internal delegate void IndexedRenderHandler(object sender, IndexedRenderEventArgs e);

internal interface ILabelSource
{
    ChartFX.WinForms.Gauge.Primitives.ILabeledElement GetLabel();
    float GetLabelAngle();
}

internal interface IStateCheck
{
    bool IsEnabled();
}

internal interface IShapeDumper
{
    void DumpGradient(DumpContext context);
}

internal interface IEdgeStyle
{
    bool IsStart();
    bool IsEnd();
    string GetStartText();
    string GetEndText();
    string GetTitle();
    int GetPosition();
}

/// <summary>
/// The flags argument is passed by ref, so an implementation can change the caller's LicenseFlags
/// value while formatting.
/// </summary>
internal interface IFormatProvider2
{
    string FormatValue(Type type, string format, ref LicenseFlags flags);
}

internal interface ILeafElement
{
    float GetWidth();
    void SetWidth(float width);
    PolarPoint GetOutline();
    void SetOutline(PolarPoint outline);
    PointF GetOffset();
    void SetOffset(PointF offset);
}

/// <summary>
/// Methods come in forward and inverse pairs: TransformPoint and InverseTransformPoint, ScaleSize
/// and InverseScaleSize, MeasureWidth and MeasureInverseWidth, MeasureHeight and
/// MeasureInverseHeight. GetSettings links the context to its IBorderLayout.
/// </summary>
internal interface IRenderContext : IDisposable
{
    IBorderLayout GetSettings();
    Size GetViewSize();
    PointF TransformPoint(PointF point);
    PointF InverseTransformPoint(PointF point);
    float MeasureInverseHeight(float value);
    float MeasureInverseWidth(float value);
    SizeF ScaleSize(SizeF size);
    float MeasureHeight(float value);
    float MeasureWidth(float value);
    SizeF InverseScaleSize(SizeF size);
    RectangleF GetBounds();
    RectangleF GetClipBounds();
    RectangleF GetDisplayBounds();
    Matrix GetTransform();
    PointF GetOrigin();
    ChartFX.WinForms.Gauge.Customization.Orientation GetOrientation();
    float GetScale();
}

/// <summary>
/// Timers and counters are looked up by the TimerKind and CounterKind enums, so adding a kind there
/// is how a new timer or counter becomes reachable.
/// </summary>
internal interface IDiagnosticsProvider
{
    string Instance();
    IDisposableGauge GetTimer(TimerKind kind);
    ICounter GetCounter(CounterKind kind);
}

/// <summary>
/// As an INamedItem a counter also reports IsValid, GetName and CurrentAverage.
/// </summary>
internal interface ICounter : INamedItem
{
    void CreateCounterData();
    void Increment2();
}

internal interface IDrawTarget
{
    void MoveTo(PointF point);
    void DrawPoint(PointF point, float size, Color color);
    void DrawRectangle(Color color, float width, RectangleF rectangle);
    void DrawShapes(Color color, float width, ChildShape[] shapes);
    void DrawPaths(Color color, float width, GraphicsPath[] paths);
    void DrawRectangle(Color color, float width, RectangleF rectangle, RectangleAlignment alignment);
    void FillPath(Color color, GraphicsPath path);
    void FillPaths(Color color, GraphicsPath[] paths);
    void FillRectangle(Color color, RectangleF rectangle);
    void FillRectangle(Color color, RectangleF rectangle, RectangleAlignment alignment);
    void Draw(IPaintable paintable);
    void DrawAngleRange(AllowableAngleResolver.AngleRange range, Color color);
    void DrawNode(ElementNode node, DrawingContext context, PolarPoint position, LayerOrder order);
}

internal interface BindingDescriptor
{
    BoundPropertyDescriptor[] GetAll();
}

/// <summary>
/// IsEnabled and SetEnabled form a get/set pair. Flags uses the ElementFlags bits, where Color,
/// ColorSpot and SemipermanentColor alias Fill, Mask and Gradient.
/// </summary>
internal interface IBlendable : IDisposable
{
    Color GetTint();
    ChartFX.WinForms.Gauge.VectorialEngine.AdobeBlendingMode GetBlendingMode();
    bool IsEnabled();
    void SetEnabled(bool enabled);
    ElementFlags Flags { get; }
    OutlineStyle Outline { get; }
    Opacity Opacity { get; }
    string BrushName { get; }
    ChartFX.WinForms.Gauge.VectorialEngine.MaskTypes Mask { get; }
    string Name { get; }
}

internal interface AutoStepConfig
{
    float GetLength();
    float GetMajorMinLength();
    float GetMajorMaxLength();
    int GetStepCount();
    float BestMajorStep { get; }
    float SecondToBestMajorStep { get; }
}

internal interface IPaintable : IDisposable
{
    bool IsVisible();
    Rectangle GetBounds();
    void Paint(SysaVo.ChartFX.Base.IGraphicsEx graphics);
    void RecordPath(ElementNode node, GraphicsPath path, Matrix transform);
    void CommitNode(ElementNode node);
}

internal interface IPaintScope : IDisposable
{
    void BeginScope(int index, bool clip);
    void EndScope();
}

internal interface IStreamProvider
{
    Stream Open(string path, Encoding encoding);
    bool Exists(string path);
    string GetBasePath();
}

/// <summary>
/// Push and Pop take container nodes and return a bool, while Draw takes DrawingContext leaves. All
/// three receive the clip scope and the TreeWalker that CreateTraversal returns for a
/// RenderStateCache.
/// </summary>
internal interface IGraphicsVisitor
{
    void Draw(DrawingContext leaf, IClipScope clip, TreeWalker walker);
    bool Push(ElementNode container, IClipScope clip, TreeWalker walker);
    bool Pop(ElementNode container, IClipScope clip, TreeWalker walker);
    TreeWalker CreateTraversal(RenderStateCache cache);
}

/// <summary>
/// Exposes the transform both as the Transform property and through GetTransform. SetClip, GetClip
/// and ResetClip manage the clip region of the owning GraphicNode.
/// </summary>
internal interface IClipScope : IDisposable
{
    GraphicNode Owner { get; }
    Matrix Transform { get; }
    Matrix GetTransform();
    bool IsClipped { get; }
    void ResetClip();
    bool IsVisibleClip { get; }
    void SetClip(Region region);
    Region GetClip();
}

internal interface IBorderPalette : ChartFX.WinForms.Gauge.Primitives.IColorable
{
    Color[] IsVisible();
    ChartFX.WinForms.Gauge.VectorialEngine.MaskTypes[] GetMetaData();
}

internal interface INamedItem
{
    bool IsValid();
    string GetName();
    float CurrentAverage();
}

/// <summary>
/// Two AddBinding overloads exist, with and without an explicit source object. RemoveBinding takes
/// one of the INamedValue entries that GetNamedValues returns.
/// </summary>
internal interface IResourceStore
{
    INamedValue[] GetNamedValues();
    void RemoveBinding(INamedValue value);
    void AddBinding(BoundPropertyDescriptor descriptor, object source, string member);
    void AddBinding(BoundPropertyDescriptor descriptor, string member);
    BindingDescriptor GetPalettes();
}

internal interface IRadialMetrics
{
    float GetStartAngle();
    float GetSweepAngle();
    ChartFX.WinForms.Gauge.RadialScale GetScale();
}

internal interface ITextStyle
{
    Color GetColor();
    string GetText();
    StringAlignment GetAlignment();
    StringAlignment GetLineAlignment();
    ChartFX.WinForms.Gauge.GaugeFont GetFont();
    SizeF GetParentSize();
}

/// <summary>
/// GetParent returns another IBorderLayout, so layouts can be nested, each pointing to its parent.
/// </summary>
internal interface IBorderLayout
{
    bool IsVisible();
    ChartFX.WinForms.Gauge.Customization.IMetaDataBorder GetMetaData();
    GdiCacheRegistry GetBorder();
    IBorderLayout GetParent();
    SizeF GetSize();
    ChartFX.WinForms.Gauge.Customization.Orientation GetOrientation();
}

/// <summary>
/// Despite its name, this interface does not extend IDisposable. It is an INamedItem with Activate,
/// Stop and Deactivate, and IDiagnosticsProvider.GetTimer returns it.
/// </summary>
internal interface IDisposableGauge : INamedItem
{
    void Activate();
    void Stop();
    void Deactivate();
}

internal delegate void InvalidateHandler(object sender, RenderPassEventArgs e);

/// <summary>
/// GetCharacterSet returns CharacterSets flags, so a filter may allow any OR of the digit,
/// lower-case and upper-case classes.
/// </summary>
internal interface ICharacterFilter
{
    bool IsAllowed(char character);
    ChartFX.WinForms.Gauge.CharacterSets GetCharacterSet();
    ICharacterRenderer CreateRenderer();
}

internal interface IFillerMetrics
{
    float GetStartValue();
    float GetEndValue();
    float GetThickness();
    bool IsInclusive();
    bool IsReversed();
    ChartFX.WinForms.Gauge.Customization.FillerCoverage GetCoverage();
    FillDirection GetOrigin();
    bool IsCustom();
}

internal delegate void NodeUpdateHandler(object sender, RenderEventArgs e);

/// <summary>
/// Combines IBlendable with IPersistable, so one object supplies blending state, serialization, a
/// hit-test switch and an outline path.
/// </summary>
internal interface IPersistentAnnotation : IBlendable, SysaVo.ChartFX.Base.IPersistable
{
    bool IsHitTestable();
    GraphicsPath GetOutlinePath();
}

internal interface IRenderFactory
{
    IRenderContext CreateRenderContext(BitmapRenderTarget target);
}
