/*
 * Draws each cached gauge shape through a bitmap a third of its pixel size. CreateEntry builds the
 * base cache entry, renders its path into the small bitmap and wraps both in a BitmapCacheEntry.
 * DrawEntry then stretches that bitmap back onto the gauge with bicubic interpolation, painted in
 * half-transparent black.
 */
using ChartFX.WinForms.Gauge;
using SysaVo.ChartFX.Base;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;

class BitmapCachePainter: CachedPainter
{
  /// <summary>
  /// Bitmaps are made this many times smaller than the path's pixel size, and DrawEntry multiplies
  /// the bounds by the same factor when drawing them back.
  /// </summary>
  const float reductionFactor = 3;

  public BitmapCachePainter(BaseGauge gauge)
    : base(gauge)
  {
  }

  protected override byte GetAlpha()
  {
    return 128;
  }

  protected override CachedPainter.CacheEntry CreateEntry(DrawingContext renderable, IGraphicsEx graphics)
  {
    Bitmap image = null;
    CachedPainter.CacheEntry pathCache = new CachedPainter.CacheEntry(renderable, graphics);
    // The bitmap width is the bounds width divided by the entry's Scale and then by
    // reductionFactor, rounded up: a width of 0.6 at Scale 0.002 is 300, giving a 100-pixel
    // bitmap.
    image = new Bitmap((int)Math.Ceiling(pathCache.Bounds.Width / pathCache.Scale / reductionFactor), (int)Math.Ceiling(pathCache.Bounds.Height / pathCache.Scale / reductionFactor));
    using (Graphics imageGraphics = Graphics.FromImage(image))
    {
      using (Matrix imageGraphicsTransform = new Matrix())
      {
        // Matrix operations prepend by default, so a path point is first shrunk by
        // reductionFactor, then shifted by the negated bounds origin, then multiplied by this
        // width ratio.
        float scale = image.Width / pathCache.Bounds.Width;
        imageGraphicsTransform.Scale(scale, scale);
        imageGraphicsTransform.Translate(-pathCache.Bounds.X, -pathCache.Bounds.Y);
        imageGraphicsTransform.Scale(1 / reductionFactor, 1 / reductionFactor);
        imageGraphics.Transform = imageGraphicsTransform;
        imageGraphics.SmoothingMode = SmoothingMode.AntiAlias;
        DrawEntryShape(pathCache, new GraphicsEx(imageGraphics));
      }
    }
    return new BitmapCachePainter.BitmapCacheEntry(pathCache, image);
  }

  protected override void DrawEntry(CachedPainter.CacheEntry item, IGraphicsEx graphics)
  {
    BitmapCacheEntry cache = (BitmapCacheEntry)item;
    graphics.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
    graphics.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
    graphics.Graphics.DrawImage(cache.GetBitmap(), new RectangleF(new PointF(cache.Bounds.X * reductionFactor, cache.Bounds.Y * reductionFactor), new SizeF(cache.Bounds.Width * reductionFactor, cache.Bounds.Height * reductionFactor)), new RectangleF(PointF.Empty, cache.GetBitmap().Size), GraphicsUnit.Pixel);
  }

  /// <summary>
  /// Shares the original entry's path and transform objects and adds the bitmap; Dispose releases
  /// the bitmap and then that shared transform.
  /// </summary>
  class BitmapCacheEntry: CachedPainter.CacheEntry
  {
    private Bitmap _image;

    public BitmapCacheEntry(CachedPainter.CacheEntry original, Bitmap image)
      : base(original)
    {
      _image = image;
    }

    public Bitmap GetBitmap()
    {
      return _image;
    }

    public override void Dispose()
    {
      _image.Dispose();
      base.Dispose();
    }
  }
}
