/*
 * Picks and draws a license overlay over a gauge from the license state, checked in this order: an
 * error message when the error code is non-zero, a faded copy of the gauge with a logo during
 * grace, or a notice in the header strip. Each Overlay or Draw call builds a fresh overlay object.
 * Overlays share the gauge and a text color taken from its background.
 */
using System;
using System.Drawing;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using SysaVo.ChartFX.Base;

internal partial class LicenseOverlay
{
	private readonly BaseGauge gauge;

	#region Constructor
	public LicenseOverlay(BaseGauge gauge)
	{
		this.gauge = gauge;
		return;
	}

	#endregion Constructor

	#region Method
	[System.Runtime.CompilerServices.SpecialName]
	public jj Overlay()
	{
		jj kind;
		// Only the kind out value is wanted here; the overlay built alongside it is discarded.
		this.CreateOverlay(out kind);
		return kind;
	}

	public void Draw(IGraphicsEx graphics)
	{
		jj kind;
		OverlayBase overlay = this.CreateOverlay(out kind);
		if (overlay == null)
		{
			return;
		}
		if (((BitmapRenderTarget) gauge.RenderingSystem.GetOrientation()).SurfaceSize().IsEmpty)
		{
			return;
		}
		// Saving and restoring around Render keeps any transform or clip changes made by the
		// overlay out of later drawing on the same graphics.
		System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
		overlay.Render(graphics);
		graphics.Restore(state);
		return;
	}

	private OverlayBase CreateOverlay(out jj kind)
	{
		// Error and grace cases give jj.b, the notice and no-overlay cases jj.a; with no overlay
		// the method returns null and Draw paints nothing.
		kind = jj.b;
		OverlayBase overlay = null;
		if (gauge.License.ErrorCode() != 0)
		{
			overlay = new LicenseErrorOverlay(this.gauge);
			kind = jj.b;
		}
		else if (gauge.License.IsGracePeriod())
		{
			overlay = new NagLogoOverlay(gauge);
			kind = jj.b;
		}
		else if (gauge.License.RequiresNotice())
		{
			overlay = new TextFitOverlay(gauge);
			kind = jj.a;
		}
		else
		{
			kind = jj.a;
		}
		return overlay;
	}

	#endregion Method

	#region Internal Classes
	private abstract class OverlayBase
	{
		protected readonly BaseGauge gauge;

		public abstract void Render(IGraphicsEx graphics);

		protected OverlayBase(BaseGauge gauge)
		{
			this.gauge = gauge;
			return;
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected Color TextColor()
		{
			HsvColor hsv = HsvColor.RgbToHsv(gauge.BackColor);
			// Background brightness sets the contrast: an HSV value of 153 or more gives black
			// text, anything lower gives white.
			if (hsv.Value >= 153f)
			{
				return System.Drawing.Color.Black;
			}
			return System.Drawing.Color.White;
		}
	}

	private class NagLogoOverlay : OverlayBase
	{
		private readonly ElementNode root;
		private readonly GaugeRenderer renderer;
		private GdiCacheEntry cacheEntry;

		public NagLogoOverlay(BaseGauge gauge) : base(gauge)
		{
			root = new ElementNode();
			root.Pass = LayerOrder.Default;
			root.Update += new NodeUpdateHandler(this.OnUpdate);
			// The renderer goes through ViewportTransformFactory, whose transform scales both axes
			// by the surface width, so the sizes and positions in OnUpdate are in width units.
			GaugeRenderer2 target = new GaugeRenderer2((IRenderFactory) new ViewportTransformFactory(), this.gauge.RenderingSystem.GetOrientation());
			renderer = new GaugeRenderer(target, root, typeof(NagLogoOverlay));
			return;
		}

		private void OnUpdate(object sender, RenderEventArgs args)
		{
			SizeF size = gauge.RenderingSystem.GetClientSize();
			BorderMaskTreeItem mask = new BorderMaskTreeItem(gauge, new ColorItem(Color.Red), cacheEntry);
			// The mask is fitted to the client aspect. For a 400x200 client the ratio is 0.5; a
			// 100x20 mask (0.2) gets size 0.5, while a 100x80 mask (0.8) gets 0.5 * 0.5 * 100/80 =
			// 0.3125.
			if (((mask.Metrics().Height / mask.Metrics().Width) <= (size.Height / size.Width)))
			{
				mask.Size = 0.5f;
			}
			else
			{
				mask.Size = (0.5f * (size.Height / size.Width)) * (mask.Metrics().Width / mask.Metrics().Height);
			}
			ElementNode node = new ElementNode();
			node.Children.Add(mask);
			root.Children.Add(node);
			// Half the width across, and half the height-to-width ratio on the negative y side.
			node.Location = new PointF(0.5f, -(size.Height / size.Width) / 2f);
			return;
		}

		public override void Render(IGraphicsEx graphics)
		{
			string name = this.gauge is VerticalGauge == false ? "HorizontalNagLogo" : "VerticalNagLogo";
			// Stored in the field so OnUpdate can hand it to the mask, and disposed after painting
			// even if painting throws.
			GdiCacheEntry entry = this.cacheEntry = this.gauge.Cache.GetEntry(name);
			try
			{
				this.DrawBackground(graphics);
				this.renderer.Prepare(graphics);
				this.renderer.Paint(graphics);
			}
			finally
			{
				if (entry != null)
				{
					((IDisposable) entry).Dispose();
				}
			}
			return;
		}

		private void DrawBackground(IGraphicsEx graphics)
		{
			// Grace is ended only around PaintToGraphics and started again before the wash is
			// drawn, so this order must hold.
			this.gauge.License.EndGrace();
			this.gauge.PaintToGraphics(graphics);
			this.gauge.License.StartGrace();
			// Alpha 100 washes the background color over a rectangle from the origin, sized by the
			// surface's ContentSize.
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, this.gauge.BackColor)))
			{
				graphics.FillRectangle(brush, 0, 0, ((BitmapRenderTarget) this.gauge.RenderingSystem.GetOrientation()).ContentSize().Width, ((BitmapRenderTarget) this.gauge.RenderingSystem.GetOrientation()).ContentSize().Height);
			}
			return;
		}
	}

	private class LicenseErrorOverlay : OverlayBase
	{
		public LicenseErrorOverlay(BaseGauge gauge) : base(gauge)
		{
			return;
		}

		public override void Render(IGraphicsEx graphics)
		{
			GfxResources resources = GfxResources.GetInstance();
			// The LicError resource is formatted with product name, error code and company name,
			// then centered in the full client area.
			string text = resources.GetFormattedString("LicError", new object[] { AssemblyMetadata.Instance.Product, this.gauge.License.ErrorCode(), AssemblyMetadata.Instance.Company });
			using (Font font = AngleMath.CreateDefaultFont())
			{
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					using (Brush brush = new SolidBrush(this.TextColor()))
					{
						graphics.DrawString(text, font, brush, new RectangleF(PointF.Empty, gauge.RenderingSystem.GetClientSize()), format);
					}
				}
			}
			return;
		}
	}

	private partial class TextFitOverlay : OverlayBase
	{
		private const float NoticeFontSize = 10f;

		public TextFitOverlay(BaseGauge gauge) : base(gauge)
		{
			return;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private int AvailableHeight()
		{
			// Uses the header height, which is 15 whenever this overlay is chosen, clamped so a
			// shorter surface gives its own height.
			return Math.Min(((BitmapRenderTarget) gauge.RenderingSystem.GetOrientation()).HeaderHeight(), ((BitmapRenderTarget) gauge.RenderingSystem.GetOrientation()).SurfaceSize().Height);
		}

		public override void Render(IGraphicsEx graphics)
		{
			float scale = this.GetFitScale(graphics, NoticeFontSize);
			using (Font font = AngleMath.CreateSansSerifFont(NoticeFontSize * scale))
			{
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					using (Brush brush = new SolidBrush(this.TextColor()))
					{
						RectangleF header = new RectangleF(0, 0, ((BitmapRenderTarget) this.gauge.RenderingSystem.GetOrientation()).SurfaceSize().Width, this.AvailableHeight());
						graphics.DrawString(this.gauge.License.Message(), font, brush, header, format);
					}
				}
			}
		}

		private float GetFitScale(IGraphicsEx graphics, float fontSize)
		{
			using (Font font = AngleMath.CreateSansSerifFont(fontSize))
			{
				SizeF measured = graphics.MeasureString(this.gauge.License.Message(), font);
				// Example: a 15-high strip and a message measuring 200x18 on a 300-wide surface
				// give min(1, min(0.83, 1.5)) = 0.83, so Render uses about 8.3 points. A message
				// that already fits keeps scale 1.
				return Math.Min(1f, Math.Min(this.AvailableHeight() / measured.Height, ((BitmapRenderTarget) this.gauge.RenderingSystem.GetOrientation()).SurfaceSize().Width / measured.Width));
			}
		}
	}
	#endregion Internal Classes
}
