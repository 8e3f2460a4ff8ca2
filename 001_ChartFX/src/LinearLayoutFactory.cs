/*
 * Builds LinearLayout render contexts for a linear gauge, each taking its orientation from the
 * stored layout. At the root, a LinearLayout measures in logical units where the gauge's length
 * along its axis is 1. Bounds gives the available area, and BorderRequiredThickness sizes the
 * border from its metadata through ComputeLinearScale. ClipArea and ViewArea place the border
 * band, and the space inside it, centred on the axis. CreateMatrix maps these units to pixels,
 * rotating for vertical gauges, and each property recomputes Bounds when read.
 */
using ChartFX.WinForms.Gauge.Customization;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

class LinearLayoutFactory: IRenderFactory
{
  IBorderLayout m_layout;

  public LinearLayoutFactory(IBorderLayout layout)
  {
    m_layout = layout;
  }

  public IRenderContext CreateRenderContext(BitmapRenderTarget parentView)
  {
    return new LinearLayoutFactory.LinearLayout(m_layout.GetOrientation(), parentView, m_layout);
  }

  static float GetReferringBorderThickness(MetaDataComposite border)
  {
    // Any other border uses a fixed thickness-to-length limit of 0.6.
    if (border is MetaDataLinearBorder) return ((MetaDataLinearBorder)border).MaxRatioBetweenThicknessAndLength;
    else return 0.6f;
  }

  public static float ComputeLinearScale(RectangleF referringAvailableArea, MetaDataComposite border)
  {
    // Example: a 1 by 0.25 area, a limit of 0.6 and end ratios 1.25 and 1.0 give min(0.6, 0.25) /
    // 1.25 = 0.2; with both ends empty the divisor is 1.
    float borderLenghtReferringMax = referringAvailableArea.Width;
    float borderThicknessReferringMax = referringAvailableArea.Height;
    float thicknessClipped = GetReferringBorderThickness(border) * borderLenghtReferringMax;
    float thicknessRatio;
    // An empty end contributes 0, so the divisor is the larger ratio among the ends that exist.
    if (border.Left.IsEmpty && border.Right.IsEmpty) thicknessRatio = 1f;
    else thicknessRatio = Math.Max(border.Left.IsEmpty ? 0f : border.Left.Ratio, border.Right.IsEmpty ? 0f : border.Right.Ratio);
    return Math.Min(thicknessClipped, borderThicknessReferringMax) / thicknessRatio;
  }

  class LinearLayout: ViewportTransform
  {
    const float factor = 1;

    ChartFX.WinForms.Gauge.Customization.Orientation m_orientation;

    public LinearLayout(ChartFX.WinForms.Gauge.Customization.Orientation orientation, BitmapRenderTarget parentView, IBorderLayout layout)
      : base(parentView, layout)
    {
      m_orientation = orientation;
    }

    public override bool GetBounds()
    {
      return true;
    }

    public override bool GetViewSize()
    {
      return true;
    }

    public override PointF GetOriginPoint()
    {
      RectangleF available = ViewArea;
      // The origin is the inner area's left edge, with its top negated.
      return new PointF(available.X, -available.Top);
    }

    public override ChartFX.WinForms.Gauge.Customization.Orientation Orientation
    {
      get { return m_orientation; }
    }

    public override RectangleF Bounds
    {
      get
      {
        float referringWidthAvailable;
        float referringHeightAvailable;
        // At the root the width is 1 and the height is the cross-axis size over the axial size, so
        // a 400x100 horizontal and a 100x400 vertical gauge both get 1 by 0.25.
        if (Viewport.GetParent() == null)
        {
          float referringWidthReal;
          if (Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
            referringWidthReal = ContentSize.Height / (float)ContentSize.Width;
          else
            referringWidthReal = ContentSize.Width / (float)ContentSize.Height;
          referringWidthAvailable = 1;
          referringHeightAvailable = 1 / referringWidthReal;
        }
        else
        {
          SizeF referringSizeAvailable = Viewport.GetSize();
          referringWidthAvailable = referringSizeAvailable.Width;
          referringHeightAvailable = referringSizeAvailable.Height;
          // A parent in the other orientation has its size swapped, so width follows this layout's
          // own axis.
          if (Viewport.GetParent().GetOrientation() != Orientation)
            AngleMath.Swap(ref referringWidthAvailable, ref referringHeightAvailable);
        }
        return ComputeInnerRect(new SizeF(referringWidthAvailable, referringHeightAvailable), SizeF.Empty);
      }
    }

    float BorderRequiredThickness
    {
      get
      {
        RectangleF availableArea = Bounds;
        float borderThicknessReferringMax;
        // Without a visible border the full bounds height is used.
        if (Viewport.IsVisible()) borderThicknessReferringMax = ComputeLinearScale(availableArea, (MetaDataComposite)Viewport.GetMetaData());
        else borderThicknessReferringMax = availableArea.Height;
        return borderThicknessReferringMax;
      }
    }

    public override RectangleF ClipArea
    {
      get
      {
        RectangleF availableArea = Bounds;
        float borderThicknessThere = BorderRequiredThickness;
        SizeF modelSize = new SizeF(availableArea.Width, borderThicknessThere);
        // The band spans the bounds' width and is centred on y = 0: a thickness of 0.2 runs from
        // -0.1 to 0.1.
        return new RectangleF(new PointF(availableArea.X, -borderThicknessThere / 2), modelSize);
      }
    }

    public override RectangleF ViewArea
    {
      get
      {
        RectangleF availableArea = Bounds;
        if (!Viewport.IsVisible()) return ComputeInnerRect(availableArea.Size, SizeF.Empty);
        else
        {
          MetaDataLinearBorder border = (MetaDataLinearBorder)Viewport.GetMetaData();
          GdiCacheEntry centerDescriptor = Viewport.GetBorder().GetEntry(border.Center);
          float borderThicknessThere = BorderRequiredThickness;
          SizeF modelClippingSize = new SizeF(availableArea.Width, borderThicknessThere);
          // The user clipping edge is scaled by the centre image's aspect ratio and the border
          // thickness: a 40x20 image, thickness 0.2 and edge (0.5, 0.1) give 0.2 by 0.02.
          SizeF userClippingSize =  new SizeF
          (
            centerDescriptor.Size.Width / centerDescriptor.Size.Height * borderThicknessThere * border.UserClippingEdge.Width,
            borderThicknessThere * border.UserClippingEdge.Height
          );
          return ComputeInnerRect(modelClippingSize, userClippingSize);
        }
      }
    }

    public override Matrix CreateMatrix(Size renderSize)
    {
      // Steps are prepended, so a logical point is rotated first (vertical only), then scaled so
      // one unit is the render width, or the height when vertical. It is then shifted by half the
      // render size and finally passed through the fitted matrix.
      Matrix coordinatesAdaptationTransform = CreateFittedMatrix(renderSize);
      coordinatesAdaptationTransform.Translate(renderSize.Width / 2.0f, -renderSize.Height / 2.0f);
      if (Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
      {
        float scaleFactor = renderSize.Height / factor;
        coordinatesAdaptationTransform.Scale(scaleFactor, scaleFactor);
        coordinatesAdaptationTransform.Rotate(90);
      }
      else
      {
        float scaleFactor = renderSize.Width / factor;
        coordinatesAdaptationTransform.Scale(scaleFactor, scaleFactor);
      }
      return coordinatesAdaptationTransform;
    }

    public override float Scale
    {
      // The font scale grows with the inner area's height, times the global LinearFontFactorSize.
      get { return GlobalSettings.Instance.LinearFontFactorSize * ViewArea.Height; }
    }
  }
}
