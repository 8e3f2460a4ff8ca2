/*
 * Declares a drawing surface that extends the bitmap render target with dirty and active checks,
 * invalidation, change handlers and graphics creation.
 */
using System;
using System.Drawing;

internal interface IGaugeSurface : BitmapRenderTarget, IDisposable
{
    bool IsDirty();
    SysaVo.ChartFX.Base.IGraphicsEx CreateGraphics();
    void Invalidate(Rectangle bounds);
    void Invalidate();
    bool IsActive();
    void AddChangedHandler(EventHandler handler);
    void RemoveChangedHandler(EventHandler handler);
    bool SupportsRegionInvalidation { get; }
    bool IsTransparent { get; }
}
