/*
 * The control every gauge derives from. It obtains the licence of its class through the class's
 * LicenseProvider, owns the border, titles, images and inner gauges, and builds from them the
 * render tree that its renderer draws on the control surface in OnPaint, followed by the licence
 * overlay. Hit tests, tooltips and persistence (Export/Import) go through the same tree and
 * elements.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// A control that draws its own tree: the licence, the border, the renderers and the root node
	/// are created once and reused, and any change to an element ends in RequestRedraw so that the
	/// tree is rebuilt before the next paint.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class BaseGauge : Control, IElement, IGaugeServiceProviderContainer, IHitTestTarget, ISupportInitialize, IPersistable
	{
		/// <summary>
		/// Built once in the constructor, from the validated licence or from null. The surface, the
		/// rendering system and the bitmap surface of image Export all receive this same instance.
		/// </summary>
		private readonly LicenseBase license;
		/// <summary>
		/// The surface the rendering system normally draws on. Image Export swaps in a bitmap
		/// surface for one paint and then puts this one back.
		/// </summary>
		private readonly FormControlSurface surface;
		private readonly BindingOperations bindingManager;
		private readonly EmptyBindings bindingAdapter;
		private readonly DelayedReferenceCollection beforeDataBinding;
		private readonly TitleCollection titles;
		private readonly ImageCollection images;
		private readonly InnerGaugeCollection innerGauges;
		private readonly LicenseOverlay licenseOverlay;
		private readonly GaugeToolTipController toolTipController;
		/// <summary>
		/// Null until the RenderingSystem property first runs. PartialDispose disposes it only if
		/// it was created.
		/// </summary>
		private GaugeRenderer2 renderingSystem;
		/// <summary>
		/// Null until the Renderer property first runs. RequestRedraw uses this null to choose
		/// between invalidating the tree and invalidating the control.
		/// </summary>
		private GaugeRenderer renderer;
		/// <summary>
		/// Built on first use and then kept, so the children it gathers are fixed from then on.
		/// </summary>
		private ElementNode rootNode;
		/// <summary>
		/// Filled lazily by GetBorder through the virtual CreateBorder, so each derived gauge
		/// decides its kind of border.
		/// </summary>
		private Border border;
		private InnerBaseGauge relatedInnerGauge;
		private GaugeServiceProvider serviceProvider;
		private Palette palette;
		private GaugeFont font;
		private string toolTip;
		private CultureInfo culture;
		/// <summary>
		/// Nesting depth of BeginInit/EndInit pairs. A redraw is requested only when it returns to
		/// zero.
		/// </summary>
		private int initializing;
		internal int CollectionEditorCounter;

		public event GetTipEventHandler GetTip;

		public event CustomPaintEventHandler CustomPaint;

		protected BaseGauge()
		{
			System.ComponentModel.License validated = null;
			try
			{
				// Throws LicenseException when the type has no valid licence. The catch then
				// leaves validated null, and construction goes on without it.
				validated = LicenseManager.Validate(this.GetType(), this);
			}
			catch (LicenseException)
			{
				// No licence: the gauge carries the undecoded licence of its type, whose error
				// code the licence overlay shows over the gauge.
			}
			// Must come before the surface is created, because FormControlSurface takes this
			// licence.
			this.license = new LicenseBase(this.GetType(), validated);
			// The control paints everything itself in WM_PAINT, double buffered. It repaints on
			// every resize and may use a transparent back colour.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.palette = Palette.Default;
			this.font = new GaugeFont();
			this.surface = new FormControlSurface(this, this.license);
			this.bindingAdapter = EmptyBindings.Instance;
			this.bindingManager = new BindingOperations(this);
			this.beforeDataBinding = new DelayedReferenceCollection();
			this.titles = new TitleCollection(this);
			this.images = new ImageCollection(this);
			this.innerGauges = new InnerGaugeCollection(this);
			this.licenseOverlay = new LicenseOverlay(this);
			this.toolTipController = new GaugeToolTipController(this);
		}

		#region Virtuals of the gauge types
		/// <summary>
		/// Called at most once, through GetBorder. The result is cached in the border field.
		/// </summary>
		protected internal virtual Border CreateBorder()
		{
			return new LinearBorder(this);
		}

		/// <summary>
		/// Used only when RenderingSystem is first built. Because it calls GetBorder, it also
		/// creates the border if nothing else has yet.
		/// </summary>
		internal virtual IRenderFactory CreateRenderingSystemFactory()
		{
			return new LinearLayoutFactory(this.GetBorder());
		}

		protected virtual Size DefaultSizeInPixels
		{
			get
			{
				// The size WinForms gives a new gauge through DefaultSize, unless a derived gauge
				// overrides it.
				return new Size(200, 200);
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return this.DefaultSizeInPixels;
			}
		}

		/// <summary>
		/// Runs from the renderer's Invalidating event, through OnRendererInvalidating, before the
		/// tree is invalidated.
		/// </summary>
		internal virtual void OnBeforeInvalidatingTree(RenderPassEventArgs e)
		{
		}

		/// <summary>
		/// Runs once, right after the root node has received its four children.
		/// </summary>
		internal virtual void OnRootNodeCreated()
		{
		}

		/// <summary>
		/// Runs at the start of every PaintTree. It recurses through each inner gauge, and through
		/// their own inner gauges in turn.
		/// </summary>
		internal virtual void PreDrawnInitialize()
		{
			// Inner gauges are drawn by this gauge, never painted themselves.
			foreach (InnerBaseGauge inner in this.innerGauges)
				inner.GetInnerGauge().PreDrawnInitialize();
		}

		/// <summary>
		/// Reached only from Dispose(true). The renderer and the rendering system are disposed only
		/// if they were ever created.
		/// </summary>
		protected virtual void PartialDispose()
		{
			this.toolTipController.Dispose();
			if (this.renderer != null)
			{
				this.renderer.Dispose();
			}
			if (this.renderingSystem != null)
			{
				this.renderingSystem.Dispose();
			}
			this.surface.Dispose();
		}

		/// <summary>
		/// One routine serves both directions: bSaving chooses between writing the fields and
		/// reading them back. The palette goes through SerializeStyle, with Palette.Default as its
		/// default.
		/// </summary>
		protected virtual void PartialSerialize(bool bSaving, IPersistBase pers)
		{
			this.palette = (Palette) GaugeUtilities.SerializeStyle(bSaving, pers, this.palette, Palette.Default, PaletteStyles.Auto, "Palette");
			pers.Serialize("ToolTip", ref this.toolTip);
			pers.Serialize("Font", this.font, null, ObjFlags.Persistable);
		}

		/// <summary>
		/// The order of these calls is the order of the stream, so loading reads the entries back
		/// in the same order they were saved.
		/// </summary>
		protected virtual void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			pers.Serialize("Border", this.GetBorder(), null, ObjFlags.Persistable);
			pers.Serialize("Titles", this.titles, null, ObjFlags.PersistContents | ObjFlags.Persistable | ObjFlags.NotSerializeItself);
			pers.Serialize("Images", this.images, null, ObjFlags.PersistContents | ObjFlags.Persistable);
			pers.Serialize("InnerGauges", this.innerGauges, null, ObjFlags.PersistContents | ObjFlags.Persistable);
			this.PartialSerialize(bSaving, pers);
		}

		void IPersistable.Serialize(bool bSaving, IPersistBase pers)
		{
			this.SerializeImpl(bSaving, pers);
			// After a load every element may have changed, so the whole gauge is redrawn. A save
			// leaves the gauge as it was.
			if (!bSaving)
			{
				this.RequestRedraw();
			}
		}
		#endregion

		#region Rendering system and tree
		internal GaugeRenderer2 RenderingSystem
		{
			get
			{
				if (this.renderingSystem == null)
				{
					// Built against the control surface. Image Export later switches its model to
					// a bitmap and then back again.
					this.renderingSystem = new GaugeRenderer2(this.CreateRenderingSystemFactory(), this.surface, this.license, null);
				}
				return this.renderingSystem;
			}
		}

		private GaugeRenderer Renderer
		{
			get
			{
				if (this.renderer == null)
				{
					// Reading this property builds RenderingSystem and RootNode too. The handler
					// is attached only here, so it is attached once.
					this.renderer = new GaugeRenderer(this.RenderingSystem, this.RootNode, this.GetType());
					this.renderer.Invalidating += this.OnRendererInvalidating;
				}
				return this.renderer;
			}
		}

		private void OnRendererInvalidating(object sender, RenderPassEventArgs e)
		{
			this.OnBeforeInvalidatingTree(e);
		}

		internal ElementNode RootNode
		{
			get
			{
				if (this.rootNode == null)
				{
					// The root node holds the border tree, then titles, images and inner gauges,
					// in that order. A derived gauge can add more from OnRootNodeCreated.
					this.rootNode = new ElementNode();
					this.rootNode.Children.Add(this.GetBorder().RootNode);
					this.rootNode.Children.Add(this.titles.CollectionNode);
					this.rootNode.Children.Add(this.images.CollectionNode);
					this.rootNode.Children.Add(this.innerGauges.CollectionNode);
					this.OnRootNodeCreated();
				}
				return this.rootNode;
			}
		}

		internal GdiCacheRegistry Cache
		{
			get
			{
				// Reading the cache creates the renderer, the rendering system and the tree if
				// they don't exist yet.
				return this.Renderer.GdiCache;
			}
		}

		internal Border GetBorder()
		{
			if (this.border == null)
			{
				this.border = this.CreateBorder();
			}
			return this.border;
		}

		internal LicenseBase License
		{
			get
			{
				return this.license;
			}
		}

		/// <summary>
		/// Asks the gauge to rebuild its tree and repaint; an inner gauge asks its host too, which draws it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RequestRedraw()
		{
			// Once a renderer exists, the whole tree is invalidated (null). Before that there is
			// no tree to invalidate, so only the control is repainted.
			if (this.renderer != null)
			{
				this.renderer.Invalidate(null);
			}
			else
			{
				this.Invalidate();
			}
			if (this.OuterGauge != null)
			{
				// Recurses outward: a gauge drawn inside another gauge also has every host up to
				// the top one redrawn.
				this.OuterGauge.RequestRedraw();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The graphics belongs to the paint event, which disposes it: the wrapper is not disposed.
			this.PaintToGraphics(new GraphicsEx(e.Graphics));
		}

		/// <summary>
		/// Draws the gauge, then the licence overlay, on the given graphics.
		/// </summary>
		internal void PaintToGraphics(IGraphicsEx graphics)
		{
			// The tree is drawn first. CustomPaint handlers then draw on top of it, and the
			// licence overlay is drawn last, so it stays above both.
			this.PaintTree(graphics);
			if (this.CustomPaint != null)
			{
				this.CustomPaint(this, new CustomPaintEventArgs(graphics.Graphics, this.RenderingSystem.GetClientSize()));
			}
			this.licenseOverlay.Draw(graphics);
		}

		private void PaintTree(IGraphicsEx graphics)
		{
			this.PreDrawnInitialize();
			// The state is restored after painting, so CustomPaint and the overlay draw in
			// coordinates without the header offset.
			GraphicsState state = graphics.Save();
			// Moves the tree down by the header height of the current orientation.
			graphics.TranslateTransform(0, this.RenderingSystem.GetOrientation().HeaderHeight(), MatrixOrder.Prepend);
			this.Renderer.Prepare(graphics);
			this.Renderer.Paint(graphics);
			graphics.Restore(state);
		}
		#endregion

		#region Export / Import
		/// <summary>
		/// Saves the gauge, or its template, to the stream.
		/// </summary>
		public void Export(FileFormat format, Stream stream)
		{
			IPersistBase pers;
			// Both XML formats write with the invariant culture, so numbers come out the same
			// whatever the machine's culture. All other formats use the binary writer.
			if (format == FileFormat.Xml || format == FileFormat.XmlTemplate)
			{
				pers = new XmlPersister(stream, CultureInfo.InvariantCulture);
			}
			else
			{
				pers = new PersistWriter(stream);
			}
			// The file header is written before the gauge's own properties.
			GaugeUtilities.PersistGauge(pers, format, this);
			((IPersistable) this).Serialize(true, pers);
			pers.End();
		}

		/// <summary>
		/// Draws the gauge into an image of the given size and saves it to the stream.
		/// </summary>
		public void Export(ImageFormat format, Stream stream, Size size)
		{
			using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
			{
				// Built on the same licence as the control surface.
				BitmapSurface target = new BitmapSurface(bitmap, this.license);
				this.RenderingSystem.SetModel(target);
				// The tree is invalidated so that it is laid out again for the bitmap's size,
				// which can differ from the control's size.
				this.Renderer.Invalidate(null);
				try
				{
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						using (IGraphicsEx graphics = new GraphicsEx(g))
						{
							this.PaintToGraphics(graphics);
						}
					}
				}
				finally
				{
					// Runs even if painting throws. The control surface is restored and the tree
					// invalidated again, so the next screen paint is laid out for the control.
					this.RenderingSystem.SetModel(this.surface);
					this.Renderer.Invalidate(null);
					target.Dispose();
				}
				// The bitmap is saved after the surface has been restored, and before the using
				// block disposes it.
				bitmap.Save(stream, format);
			}
		}

		/// <summary>
		/// Loads the gauge, or a template, from the stream.
		/// </summary>
		public void Import(FileFormat format, Stream stream)
		{
			IPersistBase pers;
			if (format == FileFormat.Xml || format == FileFormat.XmlTemplate)
			{
				// Must use the invariant culture, as Export does, to read numbers the way they
				// were written.
				pers = new XmlPersist(stream, this, CultureInfo.InvariantCulture);
			}
			else
			{
				pers = new BinaryPersistReader(stream);
			}
			GaugeUtilities.PersistGauge(pers, format, this);
			((IPersistable) this).Serialize(false, pers);
			pers.End();
		}
		#endregion

		#region Hit testing and tooltips
		internal HitTestEntryCollection HitTestAt(Point point)
		{
			// Reading Renderer builds the tree if it is not there yet, so a hit test works even
			// before the first paint.
			return this.Renderer.HitTest(point);
		}

		/// <summary>
		/// Returns the elements under the point, the gauge at the bottom and the innermost on top.
		/// </summary>
		public HitTestTargetStack HitTest(Point point)
		{
			return this.HitTestAt(point).GetHitTargets(this);
		}

		internal void RaiseGetTip(GetTipEventArgs e)
		{
			// With no handlers attached, nothing happens.
			if (this.GetTip != null)
			{
				this.GetTip(this, e);
			}
		}

		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("BaseGauge.ToolTip")]
		[DefaultValue(null)]
		public string ToolTip
		{
			get
			{
				return this.toolTip;
			}
			set
			{
				this.toolTip = value;
			}
		}

		string IHitTestTarget.ToolTip
		{
			get
			{
				// Hit testing gets an empty string, while the public ToolTip property still
				// returns null when unset.
				return this.toolTip == null ? string.Empty : this.toolTip;
			}
			set
			{
				this.toolTip = value;
			}
		}

		string IHitTestTarget.DisplayedToolTip
		{
			get
			{
				return GaugeUtilities.GetDisplayText(this);
			}
		}

		/// <summary>
		/// Moves the indicator to the value under the mouse, in the zone of the indicator being
		/// dragged.
		/// </summary>
		internal void UpdateValueFromMouse(MouseEventArgs e, Indicator indicator, ChartFX.WinForms.Gauge.Customization.IndicatorSubHitTests subHitTests)
		{
			Scale scale = indicator.RelatedScale;
			// An indicator that is not on a scale ignores the mouse.
			if (scale == null)
			{
				return;
			}
			// A value set by the previous move has invalidated the tree: draw it before reading its transforms.
			this.Update();
			PointF[] points = new PointF[] { new PointF(e.X, e.Y) };
			using (Matrix transform = this.Renderer.GetNodeTransform(scale.RootNode))
			{
				// The scale's node transform maps scale space to the control. Inverting it maps
				// the mouse point into scale space.
				transform.Invert();
				transform.TransformPoints(points);
			}
			// The value is clamped to the scale's range first. SetValueFromMouse then rounds it to
			// Snap: with Snap 1, 40.6 becomes 41.
			double value = scale.ClampToRange(scale.GetValue(points[0], subHitTests));
			indicator.SetValueFromMouse(value);
		}
		#endregion

		#region Elements
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("BaseGauge.Titles")]
		public TitleCollection Titles
		{
			get
			{
				return this.titles;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("BaseGauge.Images")]
		public ImageCollection Images
		{
			get
			{
				return this.images;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("BaseGauge.InnerGauges")]
		public InnerGaugeCollection InnerGauges
		{
			get
			{
				return this.innerGauges;
			}
		}

		/// <summary>
		/// The element that hosts this gauge inside another gauge, or null.
		/// </summary>
		internal InnerBaseGauge RelatedInnerGauge
		{
			get
			{
				return this.relatedInnerGauge;
			}
			set
			{
				this.relatedInnerGauge = value;
			}
		}

		/// <summary>
		/// The gauge this gauge is drawn in, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseGauge OuterGauge
		{
			get
			{
				// Null for a gauge not hosted in another gauge. Otherwise it is the gauge that
				// owns the hosting element.
				return this.relatedInnerGauge == null ? null : this.relatedInnerGauge.RelatedGauge;
			}
		}

		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("BaseGauge.Palette")]
		[NotifyParentProperty(true)]
		public Palette Palette
		{
			get
			{
				return this.palette;
			}
			set
			{
				this.palette = value;
				this.RequestRedraw();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePalette()
		{
			// The palette is written out only when it differs from Palette.Default.
			return !this.palette.Equals(Palette.Default);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPalette()
		{
			this.Palette = Palette.Default;
		}

		/// <summary>
		/// The font of the gauge's texts; titles and labels without a font of their own use it.
		/// </summary>
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("BaseGauge.Font")]
		[NotifyParentProperty(true)]
		public new GaugeFont Font
		{
			get
			{
				return this.font;
			}
			set
			{
				if (value == null)
				{
					// The font can't be null, because text falls back to it.
					throw new ArgumentNullException("value");
				}
				this.font = value;
				this.RequestRedraw();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont()
		{
			return this.font != GaugeFont.DefaultFont;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public new void ResetFont()
		{
			this.Font = new GaugeFont();
		}

		internal Color GetPaletteColor(PaletteKind kind)
		{
			if (this.OuterGauge != null)
			{
				// Inner gauges take their colours from their host, recursively, so the outermost
				// gauge's palette applies to all of them.
				return this.OuterGauge.GetPaletteColor(kind);
			}
			// Only the outermost gauge reads its own palette from the resource library.
			return ResourceLibrary.Current.GetPalette(this.palette).GetColor(kind);
		}

		/// <summary>
		/// The culture values are formatted with.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CultureInfo Culture
		{
			get
			{
				// An unset culture follows the current culture at the moment it is read.
				return this.culture == null ? CultureInfo.CurrentCulture : this.culture;
			}
			set
			{
				this.culture = value;
				this.RequestRedraw();
			}
		}

		internal bool IsDesignTime
		{
			get
			{
				// The LicenseManager check also catches design-time use where DesignMode is not
				// yet set.
				return this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
			}
		}
		#endregion

		#region Data binding
		internal BindingOperations BindingManager
		{
			get
			{
				return this.bindingManager;
			}
		}

		internal IResourceStore BindingAdapter
		{
			get
			{
				return this.bindingAdapter;
			}
		}

		internal DelayedReferenceCollection BeforeDataBinding
		{
			get
			{
				return this.beforeDataBinding;
			}
		}
		#endregion

		#region IElement, IGaugeServiceProviderContainer
		BaseGauge IElement.RelatedGauge
		{
			get
			{
				return this;
			}
		}

		void IElement.InvalidateGauge()
		{
			this.RequestRedraw();
		}

		object IGaugeServiceProviderContainer.GetProvider()
		{
			// Created on the first request and reused after that.
			if (this.serviceProvider == null)
			{
				this.serviceProvider = new GaugeServiceProvider(this);
			}
			return this.serviceProvider;
		}
		#endregion

		#region ISupportInitialize
		void ISupportInitialize.BeginInit()
		{
			this.initializing++;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing--;
			// Nested BeginInit/EndInit pairs redraw only once, when the outermost EndInit brings
			// the count back to zero.
			if (this.initializing == 0)
			{
				this.RequestRedraw();
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Managed resources are released only on an explicit dispose, not from the
				// finalizer path.
				this.PartialDispose();
			}
			base.Dispose(disposing);
		}
	}
}
