using System;
using System.Drawing;
using System.Windows.Forms;
using SysaVo.ChartFX.Base;

internal class FormControlSurface : ControlSurface, m
{
	private EventHandler sizeChanged;
	private Control control;

	[System.Runtime.CompilerServices.SpecialName]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddSizeChanged(EventHandler handler)
	{
		sizeChanged += handler;
	}

	void m.a(EventHandler handler)
	{
		this.AddSizeChanged(handler);
	}

	[System.Runtime.CompilerServices.SpecialName]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveSizeChanged(EventHandler handler)
	{
		sizeChanged -= handler;
	}

	void m.b(EventHandler handler)
	{
		this.RemoveSizeChanged(handler);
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

	[System.Runtime.CompilerServices.SpecialName]
	public bool HasTransparentKey()
	{
		Control root = GetRoot(this.HeaderHeight());
		if (root != null && root is Form)
		{
			return ((Form) root).TransparencyKey == this.HeaderHeight().BackColor;
		}
		return false;
	}

	bool m.a()
	{
		return this.HasTransparentKey();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool SupportsInvalidation()
	{
		return true;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public new bool ContentSize()
	{
		return true;
	}

	bool m.IsDirty()
	{
		return this.ContentSize();
	}

	public IGraphicsEx GetGraphics()
	{
		Graphics graphics = this.HeaderHeight().CreateGraphics();
		return new GraphicsEx(graphics);
	}

	public void Invalidate2()
	{
		this.HeaderHeight().Invalidate();
		return;
	}

	public void SetBounds(Rectangle bounds)
	{
		if (GlobalSettings.Instance().DisableRegionInvalidation())
		{
			this.HeaderHeight().Invalidate();
		}
		else
		{
			this.HeaderHeight().Invalidate(bounds);
		}
		return;
	}
	#endregion Method
}
