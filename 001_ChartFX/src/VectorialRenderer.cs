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
	public VectorialRenderer(ShapePathCollection A_0, GradientFillCollection A_1, RectangleF A_2) {
		shapes = A_0;
		brushes = A_1;
		bounds = A_2;
	}
	public void Dispose() {
		shapes.Dispose();
	}
	public object Tag() {
		return tag;
	}
	public void Tag(object A_0) {
		tag = A_0;
	}
	public void Render(IGraphicsEx A_0, MaskCollection A_1) {
		using (BrushCache ato = new BrushCache())
		using (StyleCache atp = new StyleCache()) {
			this.RenderShapes(A_0, ato, atp, A_1);
		}
	}
	public void RenderShapes(IGraphicsEx A_0, BrushCache A_1, StyleCache A_2, MaskCollection A_3) {
		foreach (ShapePath shape in shapes) 
            if (shape.IsEnabled()) shape.Draw(A_0, A_1, A_2, A_3, this);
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
	public GradientFill FindBrush(string A_0) {
		GradientFill atn = brushes.FindById(A_0);
		if (atn == null)
			throw new ArgumentException("The brush was not found. BrushName: " + A_0);
		return atn;
	}
}
