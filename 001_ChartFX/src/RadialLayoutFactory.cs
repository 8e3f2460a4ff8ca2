/*
 * Builds RadialLayout render contexts for a radial gauge. A root layout uses the square from
 * (-1,-1) to (1,1), one unit of radius around the origin, while a nested layout derives its bounds
 * from the viewport size. CreateMatrix maps these units to pixels, fitting them to the border
 * image when a border is shown.
 */
using ChartFX.WinForms.Gauge.Customization;
using System.Drawing;
using System.Drawing.Drawing2D;

class RadialLayoutFactory: IRenderFactory
{
  IBorderLayout m_layout;

  public RadialLayoutFactory(IBorderLayout layout)
  {
    m_layout = layout;
  }

  public IRenderContext CreateRenderContext(BitmapRenderTarget parentView)
  {
    return new RadialLayoutFactory.RadialLayout(parentView, m_layout);
  }

  class RadialLayout: ViewportTransform
  {
    static RectangleF s_defaultBounds = new RectangleF(-1f, -1f, 2f, 2f);

    public RadialLayout(BitmapRenderTarget parentView, IBorderLayout layout)
      : base(parentView, layout)
    {
    }

    public override RectangleF Bounds
    {
      get
      {
        if (Viewport.GetParent() == null) return s_defaultBounds;
        else return ComputeInnerRect(Viewport.GetSize(), SizeF.Empty);
      }
    }

    public override Matrix CreateMatrix(Size renderSize)
    {
      Matrix coordinatesAdaptationTransform = CreateFittedMatrix(renderSize);
      // With a visible border, the image's solution matrix is multiplied in with the default
      // prepend order, so it acts on logical points first.
      if (Viewport.IsVisible())
      {
        MetaDataRadialBorder border = (MetaDataRadialBorder)Viewport.GetMetaData();
        using (DigitMetrics solutionFrame = new DigitMetrics(Viewport.GetBorder().GetEntry(border.Image)))
        {
          ImageTransform solutionTuner = new ImageTransform(solutionFrame, renderSize);
          using (Matrix frameMatrix = solutionTuner.SolutionMatrix)
          {
            coordinatesAdaptationTransform.Multiply(frameMatrix);
          }
        }
      }
      else if (renderSize.Width > renderSize.Height)
      {
        // Without a border, one unit is half the shorter render side: for 300x200 that is 100
        // pixels, and the prepended translation puts the logical origin at (150, -100) before the
        // fitted matrix.
        float factor = renderSize.Height / 2.0f;
        coordinatesAdaptationTransform.Scale(factor, factor);
        coordinatesAdaptationTransform.Translate(renderSize.Width / (float)renderSize.Height, -1);
      }
      else
      {
        float factor = renderSize.Width / 2.0f;
        coordinatesAdaptationTransform.Scale(factor, factor);
        coordinatesAdaptationTransform.Translate(1, -(float)renderSize.Height / renderSize.Width);
      }
      return coordinatesAdaptationTransform;
    }
  }
}
