/*
 * Sizes a drawing surface from a Windows Forms control's ClientSize, read on every call so it
 * follows resizes; GetControl hands the control to derived surfaces.
 */
using System.Drawing;
using System.Windows.Forms;

internal class ControlSurface : DrawingSurface
{
	private readonly Control control;

	#region Constructor
	public ControlSurface(Control control, LicenseBase license) : base(license)
	{
		this.control = control;
		return;
	}
	#endregion Constructor

	#region Method
	protected Control GetControl()
	{
		return control;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Size SurfaceSize()
	{
		return this.control.ClientSize;
	}
	#endregion Method
}
