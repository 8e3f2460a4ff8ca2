using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using SysaVo.ChartFX.Base;

/// <summary>
/// Class that is the image.
/// </summary>
internal class VectorialRenderer : IDisposable {

	private ShapePathCollection shapes;
	private GradientFillCollection brushes;

	private RectangleF bounds;

	private object tag;
	public VectorialRenderer(ShapePathCollection shapePaths, GradientFillCollection gradientFills, RectangleF imageBounds) {
		shapes = shapePaths;
		brushes = gradientFills;
		bounds = imageBounds;
	}
	public void Dispose() {
		shapes.Dispose();
	}
	public object Tag() {
		return tag;
	}
	public void Tag(object value) {
		tag = value;
	}
	public void Render(IGraphicsEx graphics, MaskCollection masks) {
		using (BrushCache ato = new BrushCache())
		using (StyleCache atp = new StyleCache()) {
			this.RenderShapes(graphics, ato, atp, masks);
		}
	}
	public void RenderShapes(IGraphicsEx graphics, BrushCache brushCache, StyleCache styleCache, MaskCollection masks) {
		foreach (ShapePath shape in shapes) 
            if (shape.IsEnabled()) shape.Draw(graphics, brushCache, styleCache, masks, this);
	}
    /// <summary>
    /// Must call the Dispose methode when the brush is not used anymore to free memory.
    /// The brush has a reference to the image and so the garbage collector doesn't call the finalize methode to release the image.
    /// </summary>
	public MaskCollection CreateRenderRequest() {
		return new MaskCollection(this);
	}
	public ShapePathCollection Shapes {
		get { return shapes; }
	}
	public GradientFillCollection Brushes() {
		return brushes;
	}
	/// <summary>
	/// The size contained in this image. It can be different than the one you define in the Size property and in that case
	/// you should transform the image before drawing it.
	/// </summary>
	public SizeF Size {
		get { return bounds.Size; }
	}
	public PointF Location {
		get { return bounds.Location; }
	}
	public GradientFill FindBrush(string brushId) {
		GradientFill atn = brushes.FindById(brushId);
		if (atn == null)
			throw new ArgumentException("The brush was not found. BrushName: " + brushId);
		return atn;
	}
}
