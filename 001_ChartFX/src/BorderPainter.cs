using ChartFX.WinForms.Gauge;
using SysaVo.ChartFX.Base;

class BorderPainter: CachedPainter
{
  public BorderPainter(BaseGauge gauge)
    : base(gauge)
  {
  }

  protected override void DrawEntry(CacheEntry item, IGraphicsEx graphics)
  {
    DrawEntryShape(item, graphics);
  }

  // The path is in the element's units, where a pen of width 1 spans much of the gauge: the outline is one pixel wide.
  protected override float GetPenWidth(CacheEntry item)
  {
    return item.Scale;
  }

  protected override byte GetAlpha()
  {
    return 80;
  }
}
