/*
 * Drawing surface with a size fixed at construction. The SizeF constructor truncates each
 * dimension toward zero, so 100.9 x 50.2 becomes 100 x 50.
 */
using System.Drawing;

internal class SizedSurface : DrawingSurface
{
	private readonly Size size;

	#region Constructor
	public SizedSurface(SizeF size, LicenseBase license) : this(new Size((int) size.Width, (int) size.Height), license)
	{
		return;
	}

	public SizedSurface(Size size, LicenseBase license) : base(license)
	{
		this.size = size;
		return;
	}

	#endregion Constructor

	#region Method
	[System.Runtime.CompilerServices.SpecialName]
	public override Size SurfaceSize()
	{
		return this.size;
	}
	#endregion Method
}
