using System;
using System.Drawing;
using SysaVo.ChartFX.Base;

internal class BitmapSurface : DrawingSurface, m
{
	private readonly Bitmap bitmap;

	[System.Runtime.CompilerServices.SpecialName]
	public void AddSizeChanged(EventHandler handler)
	{
		return;
	}

	void m.a(EventHandler handler)
	{
		this.AddSizeChanged(handler);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveSizeChanged(EventHandler handler)
	{
		return;
	}

	void m.b(EventHandler handler)
	{
		this.RemoveSizeChanged(handler);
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

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsTransparent()
	{
		return false;
	}

	bool m.a()
	{
		return this.IsTransparent();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool SupportsInvalidation()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsDirty()
	{
		return false;
	}

	public IGraphicsEx GetGraphics()
	{
		throw new NotSupportedException();
	}

	public void Invalidate2()
	{
		return;
	}

	public void SetBounds(Rectangle bounds)
	{
		throw new NotSupportedException();
	}
}
