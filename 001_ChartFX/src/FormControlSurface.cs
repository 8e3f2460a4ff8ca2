/*
 * Wraps a live Windows Forms control as a gauge surface. It relays the control's SizeChanged
 * events to handlers registered through AddChangedHandler, and it draws through Graphics objects
 * that the control creates. Invalidation is forwarded to the control, by rectangle unless the
 * global setting disables region invalidation. Dispose unhooks the control event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SysaVo.ChartFX.Base;

internal class FormControlSurface : ControlSurface, IGaugeSurface
{
	private EventHandler sizeChanged;
	/// <summary>
	/// Kept so that Dispose can unhook and clear it; members that go through GetControl still use
	/// the base class's reference, which Dispose leaves in place.
	/// </summary>
	private Control control;

	/// <summary>
	/// Synchronized locks on this instance, so adding and removing handlers from different threads
	/// do not interleave.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddChangedHandler(EventHandler handler)
	{
		sizeChanged += handler;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveChangedHandler(EventHandler handler)
	{
		sizeChanged -= handler;
	}

	#region Constructor
	public FormControlSurface(Control control, LicenseBase license) : base(control, license)
	{
		this.control = control;
		this.control.SizeChanged += new EventHandler(this.OnControlSizeChanged);
		return;
	}
	#endregion Constructor

	#region Method
	public void Dispose()
	{
		if (this.control != null)
		{
			this.control.SizeChanged -= new EventHandler(this.OnControlSizeChanged);
			this.control = null;
		}
		return;
	}

	private void OnControlSizeChanged(object sender, EventArgs args)
	{
		if (this.sizeChanged != null)
		{
			// The sender passed on is this surface, not the control that raised the event.
			this.sizeChanged.Invoke(this, args);
		}
		return;
	}

	private static Control GetRoot(Control current)
	{
		if (current.Parent != null)
		{
			return GetRoot(current.Parent);
		}
		return current;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsActive()
	{
		return true;
	}

	public bool IsTransparent
	{
		get
		{
			Control root = GetRoot(this.GetControl());
			if (root != null && root is Form)
			{
				// True only when the top-level ancestor is a Form whose TransparencyKey equals
				// this control's BackColor.
				return ((Form) root).TransparencyKey == this.GetControl().BackColor;
			}
			return false;
		}
	}

	public bool SupportsRegionInvalidation
	{
		get { return true; }
	}

	public bool IsDirty()
	{
		return true;
	}

	public IGraphicsEx CreateGraphics()
	{
		Graphics graphics = this.GetControl().CreateGraphics();
		return new GraphicsEx(graphics);
	}

	public void Invalidate()
	{
		this.GetControl().Invalidate();
		return;
	}

	public void Invalidate(Rectangle bounds)
	{
		if (GlobalSettings.Instance.DisableRegionInvalidation)
		{
			this.GetControl().Invalidate();
		}
		else
		{
			this.GetControl().Invalidate(bounds);
		}
		return;
	}
	#endregion Method
}
