/*
 * Builds a grid of style samples for a gauge element, draws it through a gauge renderer onto a
 * control, and tracks the style under the mouse. Styles are added through AddStyle. On each
 * renderer update, LayoutStyles rebuilds the panel node, placing one cell per style from
 * CurrentRow on, with a filled background for the selected style and either a plain swatch or a
 * metadata-based preview. Metadata is found by reflecting over ResourceLibrary's non-public
 * instance methods whose first parameter is the style's type. Rendering options come from a named
 * service reached through the element's provider, and toggling one updates that service, the
 * previews and the gauge.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

using SysaVo.ChartFX.Base;

internal partial class StyleEditorPanel : IStyleEditorService {	
				
	/// <summary>
	/// Insertion order fixes each style's cell position (see GetIndexes).
	/// </summary>
	private readonly ArrayList styles;
	readonly IColorable colorable;
	readonly IStyleEditorAttribute attribute;
	/// <summary>
	/// Starts as every option listed by the attribute; SetOptionVisibility adds and removes
	/// entries.
	/// </summary>
	readonly StringCollection enabledOptions;
	readonly ElementNode panel;
	readonly GaugeRenderer renderer;
	IStyle selectedStyle;
	/// <summary>
	/// First visible row; cells in rows above it are skipped by LayoutStyles.
	/// </summary>
	int currentRow;

	#region Constructors
	public StyleEditorPanel(Control c, IStyleEditorAttribute attribute, IColorable element) {			
		styles = new ArrayList();
		colorable = element;
		// Without an attribute, the defaults give 2 columns, square cells and no rendering
		// options.
		this.attribute = attribute == null ? new DefaultStyleEditorAttribute() : attribute;
		currentRow = 0;
		enabledOptions = new StringCollection();
		enabledOptions.AddRange(this.attribute.RenderingOptions);
		
		panel = new ElementNode();
		panel.Pass = LayerOrder.Transparent;
		// The cells are rebuilt on every renderer update, so changes to styles, current row or
		// selection show after an Invalidate.
		panel.Update += new NodeUpdateHandler(LayoutStyles);
		
		GaugeRenderer2 ht = new GaugeRenderer2(new ViewportTransformFactory(), new FormControlSurface(c, null));
		renderer = new GaugeRenderer(ht, panel, GetType());			
	}

	#endregion
	
	#region IStyleEditorService Members
	string IStyleEditorService.StylePerformanceContext {
		get {
			IRenderingOptionService optionService = GetRenderingOptionService();
			// Null when no option service is configured.
			if (optionService == null)
				return null;
			return optionService.GetStylePerformanceContextFromRenderingOptions(enabledOptions);
		}
	}

	private IRenderingOptionService GetRenderingOptionService() {
		// A service is looked up only when a name is given and at least one option exists. The
		// element must then be an IGaugeServiceProviderContainer whose provider is an
		// IGaugeServiceProvider, otherwise the casts throw.
		if (attribute.RenderingOptionServiceName != null && attribute.RenderingOptionServiceName != string.Empty && attribute.RenderingOptions.Length > 0) {
			IGaugeServiceProvider provider = (IGaugeServiceProvider)((IGaugeServiceProviderContainer)colorable).GetProvider();
			return ((IRenderingOptionService)provider.GetParametrizedService(typeof(IRenderingOptionService), new object[] { attribute.RenderingOptionServiceName }));
		} else {
			return null;
		}
	}
	
	void IStyleEditorService.AddStyle(object style) {
		styles.Add(style);
	}

	void IStyleEditorService.LoadStyles() {
		// Only styles the category filter marks as not browsable need metadata. The result is
		// discarded here, so this loads it early and throws InvalidOperationException if such a
		// style has no matching method.
		foreach(IStyle o in styles) {
			StyleCategoryService filter = new StyleCategoryService(o.GetType());
			if (!filter.IsStyleBrowsable(o.Name)) {
				LoadMetaData(o);
			}
		}
	}

	private IMetaData LoadMetaData(IStyle style) {
		foreach (MethodInfo method in typeof(ResourceLibrary).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)) {
			// A candidate must be a non-static method with one to three parameters whose first
			// parameter type equals the style's runtime type exactly. Three-parameter methods pass
			// this filter but are skipped below.
			if (method.IsStatic || method.GetParameters().Length > 3 || method.GetParameters().Length < 1 || method.GetParameters()[0].ParameterType != style.GetType()) {
				continue;
			}
			IMetaData res = null;
			// The two-parameter form also receives the style target type derived from the related
			// gauge's type.
			if (method.GetParameters().Length == 2 && method.GetParameters()[1].ParameterType == typeof(StyleTargetTypes)) {
				res = (IMetaData)method.Invoke(ResourceLibrary.Current, new object[] { style, GaugeUtilities.GetStyleTargetType(GetGauge().GetType()) });
			} else if (method.GetParameters().Length == 1) {
				res = (IMetaData)method.Invoke(ResourceLibrary.Current, new object[] { style});
			} else {
				continue;
			}
			// The first matching method found wins, and its metadata is loaded before being
			// returned.
			res.Load();
			return res;
		}
		throw new InvalidOperationException("The meta-data was not found.");

	}

	public Color FontColor(bool inverted) {
		HsvColor hsb;
		if (inverted)
			hsb = BorderedShape.AdjustBrightness(((IStyleEditorService)this).BackColor);
		else
			hsb = HsvColor.RgbToHsv(((IStyleEditorService)this).BackColor);
		
		// HSV value of 153 or more gives black text, otherwise white; in inverted mode, the value
		// is taken after BorderedShape.AdjustBrightness.
		return hsb.Value >= 153F ? Color.Black : Color.White;
	}

	Color IStyleEditorService.BackColor {
		get {
			IElement element = colorable as IElement;
			// When the gauge border is visible and the element is not itself a Border, the
			// border's inside colour is used; otherwise the gauge back colour. The element must be
			// an IElement.
			return (element.RelatedGauge.GetBorder().Visible && ! typeof(ChartFX.WinForms.Gauge.Border).IsAssignableFrom(element.GetType())) 
				? element.RelatedGauge.GetBorder().InsideColor 
				: element.RelatedGauge.BackColor;
		}
	}

	/// <summary>
	/// Scans from the start in row-major order. With 2 columns, the fourth style gives x=1, y=1. A
	/// value not in the list gets the cell just after the last style; the first equal style wins.
	/// </summary>
	public void GetIndexes(object val, out int x, out int y) {
		x = 0;
		y = 0;
		foreach(IStyle style in styles) {
			if (val.Equals(style))
				break;
			x++;
			if (x == attribute.Columns) {
				x = 0;
				y++;
			}
		}                     
	}

	void IStyleEditorService.OnPaint(Graphics g) {
		try {
			IGraphicsEx graphics = new GraphicsEx(g);
			renderer.Prepare(graphics);
			renderer.Paint(graphics);
		}
		catch (Exception ex) {
			throw ex;
		}
	}
	
	bool IStyleEditorService.ContainsStyle(object o) {
		return styles.Contains(o);
	}

	void IStyleEditorService.InvalidateTree() {
		renderer.Invalidate(null);
	}
	
	int IStyleEditorService.CurrentRow { 
		get {
			return currentRow;
		}
		set {
			// Only the top is clamped. With 5 styles in 2 columns, RowCount is 3, so 7 becomes 2;
			// with no styles, the row becomes -1.
			currentRow = Math.Min(value, ((IStyleEditorService)this).RowCount - 1);
			renderer.Invalidate(null);
		}
	}

	int IStyleEditorService.RowCount { 
		get {
			// Ceiling division: 5 styles in 2 columns give 2 + 1 = 3 rows, and 4 styles give 2.
			return styles.Count / attribute.Columns + (styles.Count % attribute.Columns == 0 ? 0 : 1);
		}
	}

	Size IStyleEditorService.SubPanelSize { 
		get {
			// For example, a 300-wide layout with 2 columns and ratio 1.5 gives 150 x 225,
			// truncated to whole pixels.
			float width = (float)renderer.Host.GetLayoutSize().Width / attribute.Columns;
			float height = width * attribute.SvgRatioBetweenHeightAndWidth;
			return new Size((int)width, (int)height);
		}
	}

	/// <summary>
	/// The enabled list is updated without duplicates. The service result is used directly, so this
	/// expects the attribute to configure a rendering option service.
	/// </summary>
	void IStyleEditorService.SetOptionVisibility(string option, bool visibility) {
		if (visibility && !enabledOptions.Contains(option))
			enabledOptions.Add(option);
		else if (!visibility)
			enabledOptions.Remove(option);
		GetRenderingOptionService().SetOption(option, visibility);
		GetGauge().RequestRedraw();
	}

	/// <summary>
	/// The element must be an IElement.
	/// </summary>
	BaseGauge GetGauge() { return ((IElement)colorable).RelatedGauge; }

	object IStyleEditorService.SelectedStyle {
		get {
			return selectedStyle;
		}
		set {
			// Rejects anything that is not an IStyle, including null, although mouse moves may set
			// null directly.
			if (!(value is IStyle))
				throw new System.ArgumentException("The value is not a style.", "value");
			selectedStyle = (IStyle)value;
		}
	}
	
	void IStyleEditorService.OnMouseMove(Point p) {
		HitTestTargetStack ihtts = renderer.HitTest(p).GetHitTargets(null);
		IStyle hoverStyle;
		if (ihtts.Count > 0) {
			// The top of the hit stack is cast to StyleHitTarget, the target type given to the
			// swatch and preview cells.
			StyleHitTarget styleTargetSample = (StyleHitTarget)ihtts.Peek();
			hoverStyle = styleTargetSample.GetStyle();
		} else {
			hoverStyle = null;
		}
		// Redraws only when the hovered style changes, including moving off every cell. While
		// nothing is selected, every move redraws.
		if (selectedStyle == null || ! selectedStyle.Equals(hoverStyle)) {
			selectedStyle = hoverStyle;
			renderer.Invalidate(null);
		}
	}
	#endregion

	#region Attributes
	/// <summary>
	/// DisplayedRows throws NotSupportedException, so code reading it cannot rely on this default.
	/// </summary>
	private class DefaultStyleEditorAttribute : IStyleEditorAttribute {
		string IStyleEditorAttribute.RenderingOptionServiceName { get { return null; } }
		int IStyleEditorAttribute.Columns { get { return 2; } }
		float IStyleEditorAttribute.SvgRatioBetweenHeightAndWidth { get { return 1F;} }
		int IStyleEditorAttribute.DisplayedRows {get {throw new NotSupportedException();}}
		string[] IStyleEditorAttribute.RenderingOptions { get { return new string[0]; } }
	}
	#endregion

	#region Drawing
	private void LayoutStyles (object sender, RenderEventArgs e) {
		panel.Children.Clear();
		int x = 0;
		int y = 0;
		
		// Layout is in normalized units where the panel width is 1. With 2 columns and ratio 1,
		// each cell is 0.5 x 0.5.
		double ratio = 1F / attribute.Columns;
		
		SizeF subSize = new SizeF((float)ratio, (float)(attribute.SvgRatioBetweenHeightAndWidth * ratio));
		foreach (IStyle style in styles) {
			GetIndexes(style, out x, out y);
			if (y < currentRow)
				continue;
			ElementNode p = new ElementNode();
			// Rows go to negative y. With 0.5 cells, column 1 one row below currentRow sits at
			// (0.5, -0.5).
			p.Location = new PointF((float)(subSize.Width * x), (float)(-subSize.Height * (y - currentRow)));
			panel.Children.Add(p);
			DrawingContext spe;
			// Selection is matched by ToString text, not by reference, so styles with equal text
			// are all filled.
			if (selectedStyle != null && selectedStyle.ToString() == style.ToString())
				spe = new FilledShape(style, subSize, (IElement)colorable);
			else
				spe = new BorderedShape(style, subSize, (IElement)colorable);
			p.Children.Add(spe);

			StyleCategoryService filter = new StyleCategoryService(style.GetType());
			GraphicNode pe;
			// Non-browsable styles reload their metadata on every layout.
			if (filter.IsStyleBrowsable(style.ToString())) {
				pe = new StyleSwatchShape(style, subSize);
			} else {
				IMetaData m = LoadMetaData(style);
				pe = new StyleItemPanel(m, style, subSize, this);
			}
			p.Children.Add(pe);

			// The check runs after the cell is added. For a 400 x 300 layout, the limit is 0.75;
			// with 0.5-high cells, the first cell at row offset 2 (1.0) is added and the loop
			// stops.
			if ((y - currentRow) * subSize.Height > (renderer.Host.GetLayoutSize().Height / (float)renderer.Host.GetLayoutSize().Width)) {
				break;
			}
		}
	}

	#endregion
		
	#region Aux classes
	/// <summary>
	/// Identifies the style under a hit. Only the displayed tooltip and GetStyle work; every other
	/// member throws NotSupportedException.
	/// </summary>
	private class StyleHitTarget : IHitTestTarget {
		private readonly IStyle style;
		public StyleHitTarget(IStyle style) {
			this.style = style;
		}
		string IHitTestTarget.DisplayedToolTip {
			get { return style.Name; }
		}
		string IHitTestTarget.ToolTip {
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}
		public IStyle GetStyle() {
			return style;
		}

		#region Dummy
		
		BaseGauge IElement.RelatedGauge {
			get { throw new NotSupportedException(); }
		}
		void IElement.InvalidateGauge() {
			throw new NotSupportedException();
		}

		object IGaugeServiceProviderContainer.GetProvider() {
			throw new NotSupportedException();
		}

		#endregion
	}

	private class StyleSwatchShape : DrawingContext {
		private readonly RectangleF bounds;
		private readonly GraphicsPath path;

		public StyleSwatchShape(IStyle style, SizeF size) : base(new StyleHitTarget(style)) {
			// Starts at -height on y, matching the negative row offsets used in LayoutStyles.
			bounds = new RectangleF(new PointF(0F, -size.Height), size);
			path = new GraphicsPath();
			path.AddRectangle(bounds);
		}

		public override GraphicsPath[] Paths { get { return new GraphicsPath[] { path }; } }

		/// <summary>
		/// The path is owned here and disposed with the shape.
		/// </summary>
		public override void Dispose() {
			path.Dispose();
			base.Dispose ();
		}

		protected override void OnPaint (IGraphicsEx g) {
			// Insets 10% of the width on each side and centres the resulting square vertically. A
			// 0.5 x 0.5 cell gives a rectangle at (0.05, -0.45) sized 0.4 x 0.4.
			float padd = bounds.Width * 0.1F;
			float topPadd = (bounds.Height - (bounds.Width - 2 * padd)) / 2;
			RectangleF r = new RectangleF(new PointF(bounds.X + padd, bounds.Y + topPadd), new SizeF(bounds.Width - padd * 2, bounds.Height - topPadd * 2));
			GaugeUtilities.DrawDebugBounds(g, r, 0.01F);
		}
	}
	
	private class StyleItemPanel : ElementNode {
		private readonly IMetaData metaData;
		private readonly IStyle style;
		private readonly SizeF cellSize;
		private readonly StyleEditorPanel editor;
					
		public StyleItemPanel (IMetaData iMetaData, IStyle style, SizeF rectSize, StyleEditorPanel styleEditorService) {
			cellSize = rectSize;
			editor = styleEditorService;
			metaData = iMetaData;
			this.style = style;
		}
		/// <summary>
		/// Five percent of cell width, for example 0.025 for a 0.5-wide cell.
		/// </summary>
		private float GetInset() { return 0.05F * cellSize.Width; }

		public override void ArrangeContent (RenderEventArgs e) {
			// Children are rebuilt on each arrange, so the preview follows current metadata and
			// options.
			Children.Clear();
			StyleHitTarget sample = new StyleHitTarget(style);
			ILeafElement panel;
			// Non-composite metadata gives an image shape from the GDI cache, fitted into the cell
			// with the inset. Composite metadata gives a linear border item shifted down half a
			// cell, with metrics from ItemBoundsProvider.
			if (metaData is MetaDataNonComposite) {
				GdiCacheEntry elem = e.GdiCache.GetEntry(((MetaDataNonComposite)metaData).Image);
				BorderMaskTreeItem pe = (BorderMaskTreeItem)elem.CreateShape(sample, editor.colorable);
				panel = pe;
				ImageTransform nonCompositeFill = new ImageTransform(pe.Path, cellSize, GetInset());
				nonCompositeFill.AddTarget(pe);
			} else {
				MetaDataComposite metadata = (MetaDataComposite)metaData;
				IFillerMetrics area = new ItemBoundsProvider(this);
				panel = new LinearBorderTreeItem(sample, editor.colorable, metadata, area);
				panel.SetOffset(new PointF(0, -cellSize.Height/2));
			}
		
			Children.Add(panel);

			// Each configured option is shown or hidden on the preview according to the enabled
			// list; the preview is cast to BorderTreeItem.
			IRenderingOptionService ros = editor.GetRenderingOptionService();
			if (ros != null) {
				foreach(string option in editor.attribute.RenderingOptions)
					ros.MakeRenderingOptionVisible((BorderTreeItem)panel, option, editor.enabledOptions.Contains(option));
			}
		}

		/// <summary>
		/// End value is the inset and thickness is the cell width minus the inset. A 0.5-wide cell
		/// gives 0.025 and 0.475.
		/// </summary>
		private class ItemBoundsProvider : IFillerMetrics {
			private StyleItemPanel owner;
			public ItemBoundsProvider(StyleItemPanel owner) { this.owner = owner; }
			public float IsCustom { get {return owner.GetInset();} }
			float IFillerMetrics.GetEndValue() { return IsCustom; }
			public float GetOrigin { get {return owner.cellSize.Width - owner.GetInset();} }
			float IFillerMetrics.GetThickness() { return GetOrigin; }
			float IFillerMetrics.GetStartValue() {
				// Falls back to the full cell height when the insets leave none. A 0.5 x 0.5 cell
				// scales within (0.025, 0.025, 0.45, 0.45).
				float height = owner.cellSize.Height - owner.GetInset()*2;
				if (height <= 0)
					height = owner.cellSize.Height;
				return LinearLayoutFactory.ComputeLinearScale(new RectangleF(new PointF(IsCustom, owner.GetInset()), new SizeF(GetOrigin - IsCustom, height)), (MetaDataComposite)owner.metaData);
			}
			bool IFillerMetrics.IsInclusive() { return true; }
			bool IFillerMetrics.IsReversed() { return true; }
			FillerCoverage IFillerMetrics.GetCoverage() { return FillerCoverage.IncludeAll; }
			FillDirection IFillerMetrics.GetOrigin() { return FillDirection.Default; }
			bool IFillerMetrics.IsCustom() { return false; }
		}
	}
	#endregion	
}
