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

  protected override byte GetAlpha()
  {
    return 80;
  }
}
