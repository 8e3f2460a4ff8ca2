using System;
using System.Drawing;

internal interface IGaugeSurface : BitmapRenderTarget, IDisposable
{
    bool IsDirty();
    SysaVo.ChartFX.Base.IGraphicsEx GetGraphics();
    void SetBounds(Rectangle bounds);
    void Invalidate2();
    bool IsActive();
}
