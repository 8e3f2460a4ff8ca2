/*
 * Sits between a gauge surface model and the render context the parent factory builds from it.
 * Layout, transform and measure queries are forwarded to that inner context and are also exposed
 * under alias names. It listens to the model's changed event and raises its own size-changed event
 * only when the client size differs from the last one seen. SetModel moves the listener to a new
 * model and rebuilds the inner context. Several public names reach a differently named inner
 * member, while each explicit IRenderContext member except MeasureHeight reaches the inner member
 * of the same name.
 */
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;

class GaugeRenderer2: IRenderContext, IRenderFactory
{
  IGaugeSurface m_widgetModel;
  /// <summary>
  /// Client size at the last change notification; it stays Size.Empty until then, which makes the
  /// first notification always reach subscribers.
  /// </summary>
  Size m_renderedSize;
  IRenderContext m_dynamicView;
  IRenderFactory m_parentView;
  /// <summary>
  /// May be null, in which case GetAntialiasing reports all modes on.
  /// </summary>
  readonly IHasAntialiasing m_antialiasingProvider;
  /// <summary>
  /// Size-change subscribers, added and removed under the instance lock that
  /// MethodImplOptions.Synchronized takes.
  /// </summary>
  EventHandler viewChanged;

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void AddSizeChangedHandler(EventHandler value)
  {
    viewChanged += value;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void RemoveSizeChangedHandler(EventHandler value)
  {
    viewChanged -= value;
  }

  public GaugeRenderer2(IRenderFactory parentView, IGaugeSurface model)
    : this(parentView, model, null, null)
  {
  }

  public GaugeRenderer2(IRenderFactory parentView, IGaugeSurface model, LicenseBase license, IHasAntialiasing antialiasingProvider)
  {
    m_widgetModel = model;
    this.m_parentView = parentView;
    m_antialiasingProvider = antialiasingProvider;
    m_widgetModel.AddChangedHandler(m_widgetModel_layoutChanged);
    UpdateDynamicView();
  }

  public void Dispose()
  {
    // Detaches from the current model, which after SetModel is not the one given to the
    // constructor, and disposes the inner context.
    m_widgetModel.RemoveChangedHandler(m_widgetModel_layoutChanged);
    if (m_dynamicView != null) m_dynamicView.Dispose();
  }

  public IRenderContext CreateRenderContext(BitmapRenderTarget parentView)
  {
    return m_parentView.CreateRenderContext(parentView);
  }

  void UpdateDynamicView()
  {
    // The previous inner context is disposed before its replacement is made from the current
    // model.
    if (m_dynamicView != null) m_dynamicView.Dispose();
    m_dynamicView = m_parentView.CreateRenderContext(GetOrientation());
  }

  /// <summary>
  /// Returns the model itself, not an orientation; GetOrientation2 gives the orientation.
  /// </summary>
  public IGaugeSurface GetOrientation()
  {
    return m_widgetModel;
  }

  /// <summary>
  /// The surface the gauge is drawn on.
  /// </summary>
  public IGaugeSurface GetRenderTarget()
  {
    return m_widgetModel;
  }

  /// <summary>
  /// The size of the surface left to the gauge below the licence notice.
  /// </summary>
  public Size GetClientSize()
  {
    return m_widgetModel.ContentSize();
  }

  public ChartFX.WinForms.Gauge.Customization.Orientation Orientation
  {
    get { return GetOrientation2(); }
  }

  public void SetModel(IGaugeSurface widgetModelNew)
  {
    // The listener moves before the inner context is rebuilt. The event is raised only if the new
    // model reports IsActive, and even then only when its size differs.
    m_widgetModel.RemoveChangedHandler(m_widgetModel_layoutChanged);
    m_widgetModel = widgetModelNew;
    m_widgetModel.AddChangedHandler(m_widgetModel_layoutChanged);
    UpdateDynamicView();
    if (m_widgetModel.IsActive()) OnViewChanged(EventArgs.Empty);
  }

  public AntialiasingModes GetAntialiasing()
  {
    if (m_antialiasingProvider == null) return AntialiasingModes.All;
    else return m_antialiasingProvider.Antialiasing;
  }

  void OnViewChanged(EventArgs e)
  {
    // Example: after a notification at 300x200, a change that leaves the client at 300x200 raises
    // nothing, while one to 320x200 raises viewChanged; the stored size is updated either way.
    if ((m_renderedSize == Size.Empty) || (GetClientSize() != m_renderedSize))
      if (viewChanged != null) viewChanged(this, e);
    m_renderedSize = GetClientSize();
  }

  void m_widgetModel_layoutChanged(object sender, EventArgs e)
  {
    OnViewChanged(e);
  }

  public void ApplyRenderState(IGraphicsEx graphics)
  {
    // AntialiasingModes is tested as flags: the Graphic bit turns on antialiased shapes and the
    // Text bit antialiased text, each independently.
    graphics.Graphics.SmoothingMode = ((GetAntialiasing() & AntialiasingModes.Graphic) == AntialiasingModes.Graphic) ? SmoothingMode.AntiAlias : SmoothingMode.Default;
    graphics.Graphics.TextRenderingHint = ((GetAntialiasing() & AntialiasingModes.Text) == AntialiasingModes.Text) ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
    using (Matrix coordinatesAdaptationTransform = GetBounds())
    {
      // Prepending makes the view transform act first on element coordinates, before any transform
      // the graphics already holds; the matrix from GetBounds is disposed after use.
      graphics.MultiplyTransform(coordinatesAdaptationTransform, MatrixOrder.Prepend);
    }
  }

  public float GetDisplayBounds()
  {
    return 0.03f;
  }

  public IBorderLayout GetSpec()
  {
    return m_dynamicView.GetSettings();
  }

  IBorderLayout IRenderContext.GetSettings()
  {
    return this.GetSpec();
  }

  public bool IsEmpty()
  {
    Size renderSize = GetLayoutSize();
    return (renderSize.Width == 0) || (renderSize.Height == 0);
  }

  public Size GetLayoutSize()
  {
    return m_dynamicView.GetViewSize();
  }

  Size IRenderContext.GetViewSize()
  {
    return this.GetLayoutSize();
  }

  public PointF TransformPoint(PointF point)
  {
    return m_dynamicView.TransformPoint(point);
  }

  public PointF InverseTransformPoint(PointF point)
  {
    return m_dynamicView.InverseTransformPoint(point);
  }

  /// <summary>
  /// Public MeasureHeight and MeasureWidth reach the inner MeasureInverseHeight and
  /// MeasureInverseWidth; the explicit interface members swap the names back.
  /// </summary>
  public float MeasureHeight(float length)
  {
    return m_dynamicView.MeasureInverseHeight(length);
  }

  float IRenderContext.MeasureInverseHeight(float length)
  {
    return this.MeasureHeight(length);
  }

  public float MeasureWidth(float length)
  {
    return m_dynamicView.MeasureInverseWidth(length);
  }

  float IRenderContext.MeasureInverseWidth(float length)
  {
    return this.MeasureWidth(length);
  }

  public SizeF ScaleSize(SizeF size)
  {
    return m_dynamicView.ScaleSize(size);
  }

  /// <summary>
  /// The length in the gauge's units of the given number of pixels (an image's physical width).
  /// </summary>
  public float MeasureInverseWidth(float length)
  {
    // Unlike the other measures, this one scales the length by the view transform through
    // AngleMath.Scale instead of asking the inner context; the explicit
    // IRenderContext.MeasureHeight also lands here.
    using (Matrix transform = GetBounds())
      return AngleMath.Scale(length, transform);
  }

  float IRenderContext.MeasureHeight(float length)
  {
    return this.MeasureInverseWidth(length);
  }

  public float MeasureInverseHeight(float length)
  {
    return m_dynamicView.MeasureWidth(length);
  }

  float IRenderContext.MeasureWidth(float length)
  {
    return this.MeasureInverseHeight(length);
  }

  public SizeF InverseScaleSize(SizeF size)
  {
    return m_dynamicView.InverseScaleSize(size);
  }

  /// <summary>
  /// GetLayoutRectangle, GetTransform, GetClipBounds and GetBounds return the inner GetBounds,
  /// GetClipBounds, GetDisplayBounds and GetTransform respectively.
  /// </summary>
  public RectangleF GetLayoutRectangle()
  {
    return m_dynamicView.GetBounds();
  }

  RectangleF IRenderContext.GetBounds()
  {
    return this.GetLayoutRectangle();
  }

  public RectangleF GetTransform()
  {
    return m_dynamicView.GetClipBounds();
  }

  RectangleF IRenderContext.GetClipBounds()
  {
    return this.GetTransform();
  }

  public RectangleF GetClipBounds()
  {
    return m_dynamicView.GetDisplayBounds();
  }

  RectangleF IRenderContext.GetDisplayBounds()
  {
    return this.GetClipBounds();
  }

  public Matrix GetBounds()
  {
    return m_dynamicView.GetTransform();
  }

  Matrix IRenderContext.GetTransform()
  {
    return this.GetBounds();
  }

  public PointF GetOrigin()
  {
    return m_dynamicView.GetOrigin();
  }

  public ChartFX.WinForms.Gauge.Customization.Orientation GetOrientation2()
  {
    return m_dynamicView.GetOrientation();
  }

  ChartFX.WinForms.Gauge.Customization.Orientation IRenderContext.GetOrientation()
  {
    return this.GetOrientation2();
  }

  public float GetScale()
  {
    return m_dynamicView.GetScale();
  }

  // Names the gauge elements use for the view's measures.

  /// <summary>
  /// The logical bounds of the view.
  /// </summary>
  public RectangleF MinimumSize
  {
    get { return GetLayoutRectangle(); }
  }

  /// <summary>
  /// The area inside the border, where a linear scale lays out.
  /// </summary>
  public RectangleF LayoutBounds
  {
    get { return m_dynamicView.GetDisplayBounds(); }
  }

  /// <summary>
  /// AvailableSpace and BorderGraphicBounds read the inner GetClipBounds, while MinimumSize,
  /// RenderableRange and ViewBox read the inner GetBounds.
  /// </summary>
  public RectangleF AvailableSpace
  {
    get { return GetTransform(); }
  }

  public RectangleF RenderableRange
  {
    get { return GetLayoutRectangle(); }
  }

  /// <summary>
  /// The logical area the border clips its inside to.
  /// </summary>
  public RectangleF BorderGraphicBounds
  {
    get { return GetTransform(); }
  }

  /// <summary>
  /// The drawing area, in the view's logical units.
  /// </summary>
  public RectangleF ViewBox
  {
    get { return GetLayoutRectangle(); }
  }

  public ChartFX.WinForms.Gauge.Customization.Orientation Rotation
  {
    get { return GetOrientation2(); }
  }

  public float ScaleFactorRatio
  {
    get { return GetScale(); }
  }

  /// <summary>
  /// A length given relative to the gauge, in the view's logical units: the views are built so
  /// that one logical unit is the gauge's reference length (the radius of a radial gauge, the
  /// width of a linear one), so the value is kept as it is.
  /// </summary>
  public float RelativeToAbsolute(float value)
  {
    return value;
  }

  /// <summary>
  /// RealValue, ValueToDistance, GraphicNorma, ScaleToMaximumRadius and DeterminePixelSize all go
  /// through RelativeToAbsolute, so each returns its input unchanged: 0.5 stays 0.5.
  /// </summary>
  public float RealValue(float value)
  {
    return RelativeToAbsolute(value);
  }

  public SizeF RealValue(SizeF value)
  {
    return new SizeF(RelativeToAbsolute(value.Width), RelativeToAbsolute(value.Height));
  }

  public float ValueToDistance(float value)
  {
    return RelativeToAbsolute(value);
  }

  public float GraphicNorma(float value)
  {
    return RelativeToAbsolute(value);
  }

  public PointF ScaleToMaximumRadius(PointF point)
  {
    return new PointF(RelativeToAbsolute(point.X), RelativeToAbsolute(point.Y));
  }

  /// <summary>
  /// An anchor point and a size given relative to the gauge, in the view's logical units.
  /// </summary>
  public PointF AbsoluteLocationOf(PointF point)
  {
    return point;
  }

  public float DeterminePixelSize(float length)
  {
    return RelativeToAbsolute(length);
  }
}
