/*
 * Base for drawing surfaces: subclasses supply the full SurfaceSize, and this class takes a
 * license notice strip off it to give ContentSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal abstract class DrawingSurface : BitmapRenderTarget
{
	private readonly LicenseBase license;

	[System.Runtime.CompilerServices.SpecialName]
	public abstract Size SurfaceSize();

	protected DrawingSurface(LicenseBase license)
	{
		this.license = license;
		return;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Size ContentSize()
	{
		Size size = this.SurfaceSize();
		// Example: a 400x300 surface with a notice gives 400x285, while a 400x10 surface clamps to
		// height 0 instead of going negative.
		return new Size(size.Width, Math.Max(0, size.Height - this.HeaderHeight()));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int HeaderHeight()
	{
		if (this.license != null && this.license.RequiresNotice())
		{
			return 15;
		}
		return 0;
	}
}
