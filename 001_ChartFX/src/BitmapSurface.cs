/*
 * Presents a fixed bitmap as a gauge surface whose size is the bitmap's own and never changes, so
 * change handlers are ignored and it never reports itself dirty or transparent.
 */
using System;
using System.Drawing;
using SysaVo.ChartFX.Base;

internal class BitmapSurface : DrawingSurface, IGaugeSurface
{
	private readonly Bitmap bitmap;

	public void AddChangedHandler(EventHandler handler)
	{
		return;
	}

	public void RemoveChangedHandler(EventHandler handler)
	{
		return;
	}

	public BitmapSurface(Bitmap bitmap, LicenseBase license) : base(license)
	{
		this.bitmap = bitmap;
		return;
	}

	public void Dispose()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Size SurfaceSize()
	{
		return this.bitmap.Size;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsActive()
	{
		return true;
	}

	public bool IsTransparent
	{
		get { return false; }
	}

	public bool SupportsRegionInvalidation
	{
		get { return false; }
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsDirty()
	{
		return false;
	}

	public IGraphicsEx CreateGraphics()
	{
		throw new NotSupportedException();
	}

	public void Invalidate()
	{
		return;
	}

	/// <summary>
	/// Unlike the parameterless Invalidate, which does nothing, this throws.
	/// SupportsRegionInvalidation returning false is what tells callers not to ask for it.
	/// </summary>
	public void Invalidate(Rectangle bounds)
	{
		throw new NotSupportedException();
	}
}
