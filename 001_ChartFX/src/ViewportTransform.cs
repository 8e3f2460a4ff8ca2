/*
 * Maps between a logical drawing space and pixels of a render target's content area, and exposes
 * this through IRenderContext. A forward matrix is built from overridable hooks for flip, view
 * area, origin and aspect, and cached with its inverse. Both are rebuilt when the content size
 * changes, and point and length conversions use these cached matrices. CreateMatrix, supplied by
 * subclasses, is separate: GetTransform returns it uncached.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.Customization;

internal abstract class ViewportTransform : IRenderContext
{
	private BitmapRenderTarget target;
	private IBorderLayout layout;
	private Matrix matrix;
	private Matrix inverseMatrix;
	/// <summary>
	/// Content size the cached matrices were built for, compared on each access to detect a resize.
	/// </summary>
	private Size cachedSize;

	public abstract Matrix CreateMatrix(Size size);

	#region Constructor
	protected ViewportTransform(BitmapRenderTarget target, IBorderLayout layout)
	{
		this.target = target;
		this.layout = layout;
		return;
	}
	#endregion Constructor

	#region Method
	public IBorderLayout Viewport
	{
		get { return layout; }
	}

	IBorderLayout IRenderContext.GetSettings()
	{
		return this.Viewport;
	}

	public void Dispose()
	{
		this.ReleaseMatrices();
		return;
	}

	public Size ContentSize
	{
		get { return target.ContentSize(); }
	}

	Size IRenderContext.GetViewSize()
	{
		return this.ContentSize;
	}

	private bool IsMatrixValid()
	{
		// Only released matrices or a different content size force a rebuild; changing an
		// overridden property alone does not.
		return this.matrix != null && this.ContentSize == this.cachedSize;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Matrix GetScale()
	{
		if (!this.IsMatrixValid())
		{
			this.BuildMatrices();
		}
		return matrix;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Matrix GetOrientation()
	{
		if (!this.IsMatrixValid())
		{
			this.BuildMatrices();
		}
		return inverseMatrix;
	}

	private void ReleaseMatrices()
	{
		if (this.matrix != null)
		{
			this.matrix.Dispose();
			this.matrix = null;
		}
		if (this.inverseMatrix != null)
		{
			this.inverseMatrix.Dispose();
			this.inverseMatrix = null;
		}
		return;
	}

	private void BuildMatrices()
	{
		this.ReleaseMatrices();
		if (this.GetBounds())
		{
			this.matrix = AngleMath.CreateFlipYMatrix();
		}
		else
		{
			this.matrix = new Matrix();
			this.matrix.Reset();
		}
		// ViewArea and Bounds both default to the content rectangle, so the scale is 1 unless a
		// subclass overrides one of them.
		float scale = this.ViewArea.Size.Width / this.Bounds.Size.Width;
		this.matrix.Scale(scale, scale);
		if (this.GetViewSize())
		{
			// When GetViewSize returns true, y is also scaled by the view area's height-to-width
			// ratio, for example 0.5 for a 400x200 area.
			this.matrix.Scale(1f, this.ViewArea.Size.Height / this.ViewArea.Size.Width);
		}
		// Appended, so the origin offset applies after scaling, in output units.
		this.matrix.Translate(this.GetOriginPoint().X, this.GetOriginPoint().Y, MatrixOrder.Append);
		// The inverse is cloned after every step, so the two matrices always match.
		this.inverseMatrix = this.matrix.Clone();
		this.inverseMatrix.Invert();
		this.cachedSize = this.ContentSize;
		return;
	}

	public PointF TransformPoint(PointF point)
	{
		PointF[] points = new PointF[1];
		points[0] = point;
		this.GetScale().TransformPoints(points);
		return points[0];
	}

	public PointF InverseTransformPoint(PointF point)
	{
		PointF[] points = new PointF[1];
		points[0] = point;
		this.GetOrientation().TransformPoints(points);
		return points[0];
	}

	public float MeasureHeight(float height)
	{
		PointF origin = this.TransformPoint(PointF.Empty);
		// The difference of two transformed points drops translation, and Abs drops any flip: with
		// scale 2 and origin (10,10), height 5 gives 20 - 10 = 10.
		return Math.Abs(this.TransformPoint(new PointF(0f, height)).Y - origin.Y);
	}

	/// <summary>
	/// The interface's MeasureInverseHeight and MeasureInverseWidth use the forward matrix. Its
	/// MeasureHeight and MeasureWidth, further down, use the inverse.
	/// </summary>
	float IRenderContext.MeasureInverseHeight(float height)
	{
		return this.MeasureHeight(height);
	}

	public float MeasureWidth(float width)
	{
		PointF origin = this.TransformPoint(PointF.Empty);
		return Math.Abs(this.TransformPoint(new PointF(width, 0f)).X - origin.X);
	}

	float IRenderContext.MeasureInverseWidth(float width)
	{
		return this.MeasureWidth(width);
	}

	public SizeF ScaleSize(SizeF size)
	{
		return new SizeF(this.MeasureWidth(size.Width), this.MeasureHeight(size.Height));
	}

	public float MeasureInverseHeight(float height)
	{
		PointF origin = this.InverseTransformPoint(PointF.Empty);
		return Math.Abs(this.InverseTransformPoint(new PointF(0f, height)).Y - origin.Y);
	}

	float IRenderContext.MeasureHeight(float height)
	{
		return this.MeasureInverseHeight(height);
	}

	public float MeasureInverseWidth(float width)
	{
		PointF origin = this.InverseTransformPoint(PointF.Empty);
		return Math.Abs(this.InverseTransformPoint(new PointF(width, 0f)).X - origin.X);
	}

	float IRenderContext.MeasureWidth(float width)
	{
		return this.MeasureInverseWidth(width);
	}

	public SizeF InverseScaleSize(SizeF size)
	{
		return new SizeF(this.MeasureInverseWidth(size.Width), this.MeasureInverseHeight(size.Height));
	}

	public virtual RectangleF Bounds
	{
		get { return new RectangleF(PointF.Empty, this.ContentSize); }
	}

	RectangleF IRenderContext.GetBounds()
	{
		return this.Bounds;
	}

	public virtual RectangleF ClipArea
	{
		get { return this.Bounds; }
	}

	RectangleF IRenderContext.GetClipBounds()
	{
		return this.ClipArea;
	}

	public virtual RectangleF ViewArea
	{
		get { return this.Bounds; }
	}

	RectangleF IRenderContext.GetDisplayBounds()
	{
		return this.ViewArea;
	}

	public Matrix GetTransform()
	{
		return this.CreateMatrix(this.ContentSize);
	}

	public virtual PointF GetOriginPoint()
	{
		return PointF.Empty;
	}

	PointF IRenderContext.GetOrigin()
	{
		return this.GetOriginPoint();
	}

	public virtual Orientation Orientation
	{
		get { return ChartFX.WinForms.Gauge.Customization.Orientation.Horizontal; }
	}

	Orientation IRenderContext.GetOrientation()
	{
		return this.Orientation;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool GetBounds()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool GetViewSize()
	{
		return false;
	}

	protected static RectangleF ComputeInnerRect(SizeF size, SizeF margin)
	{
		if (margin.Width >= size.Width || margin.Height >= size.Height)
		{
			return RectangleF.Empty;
		}
		// Gives a rectangle centered on the origin, inset by the margin on each side. Size 100x60
		// with margin 10x5 gives (-40,-25) sized 80x50. A margin as large as the size returns
		// Empty.
		return new RectangleF(new PointF(-size.Width / 2f + margin.Width, -size.Height / 2f + margin.Height), new SizeF(size.Width - 2f * margin.Width, size.Height - 2f * margin.Height));
	}

	public virtual float Scale
	{
		get { return 1f; }
	}

	float IRenderContext.GetScale()
	{
		return this.Scale;
	}

	protected Matrix CreateFittedMatrix(Size size)
	{
		Matrix result = AngleMath.CreateFlipYMatrix();
		if (this.Viewport.IsVisible())
		{
			float margin = GlobalSettings.Instance.DefaultMarginInPixel;
			float width = size.Width;
			if (width > GlobalSettings.Instance.DefaultMarginInPixel)
			{
				PointF center = new PointF(size.Width / 2f, -(float) size.Height / 2f);
				result.Translate(center.X, center.Y);
				// Applies only for a visible viewport wider than the margin. It scales about
				// (width/2, -height/2) before the flip step: width 200 and margin 10 give factor
				// 0.95.
				float factor = (width - margin) / width;
				result.Scale(factor, factor);
				result.Translate(-center.X, -center.Y);
			}
		}
		return result;
	}
	#endregion Method
}
