/*
 * Draws a coloured band along a gauge scale between two values. Recalculate builds the band's path
 * from the strip's value range mapped to scale coordinates: a ring segment or pie slice on a
 * radial scale, or a rectangle on a linear one. OnPaint then fills the path with a solid, hatched
 * or gradient brush. It draws the border either as an enlarged shape filled under the band or as a
 * pen stroke over it. A range that cannot produce a shape leaves no path and hides the item.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;
using SysaVo.ChartFX.Base;

#region Strip
//{{{

internal sealed class ScaleStripRenderer : DrawingContext
{
	private const float SHADOW_CORRECTION = 5.0f;

	private IStripStyle m_strip;
	private Scale m_owner;
	private GraphicsPath m_path;
	public ScaleStripRenderer(IHitTestTarget io_target, IStripStyle io_strip, Scale io_owner) : base(io_target)
	{
		m_strip = io_strip;
		m_owner = io_owner;
		if(m_owner is ChartFX.WinForms.Gauge.LinearScale) AppendFlags(PropsFlags.IsLinear);
	}
	private bool BorderVisible
	{
		get
		{
			return m_strip.GetBorder() != null && m_strip.GetBorder().Visible && m_strip.GetBorder().AppliedThickness > 0;
		}
	}
	public override GraphicsPath[] Paths
	{
		get
		{
			return new GraphicsPath[] { m_path };
		}
	}
	protected override void OnPaint(IGraphicsEx painter)
	{
		if (m_path == null) return;

		float scale = AngleMath.Scale(1, painter.Transform);

		// The border is filled as a shape grown by its thickness when the scale factor from the
		// transform, divided by five, exceeds the applied thickness. With a scale of 100 and a
		// thickness of 10, 20 > 10 picks the fill; with a thickness of 30 the pen stroke after the
		// fill is used instead.
		bool visibleOptimization = BorderVisible && (scale / SHADOW_CORRECTION) > m_strip.GetBorder().AppliedThickness;

		// Border optimization
		if(BorderVisible && visibleOptimization)
		{
			using(GraphicsPath border = CreatePath(scale, m_strip.GetBorder().Thickness))
			{
				if(border != null)
				{
					Brush brush = new SolidBrush(m_strip.GetBorder().Color);
					painter.FillPath(brush, border);
					brush.Dispose();
					border.Dispose();
				}
			}
		}
		Brush fillBrush = null;
		switch(m_strip.GetFillType())
		{
			case StripFillType.Gradient:
				RectangleF gradientRect;
				if(m_strip.IsVisible())
				{
					using(GraphicsPath basePath = CreatePath(scale, m_owner.Bar.Adapter,  m_owner, 0.0f))
						gradientRect = basePath.GetBounds();
				}
				else
					gradientRect = m_path.GetBounds();
				LinearGradientMode mode = LinearGradientMode.Horizontal; /* left / right */
				if (m_owner  is RadialScale)
					mode = LinearGradientMode.ForwardDiagonal; /* tl / rb */
				// libgdiplus runs a gradient made from a rectangle one unit past its end: the brush is made in
				// device pixels and scaled back after its own transform, so that the unit is a pixel.
				LinearGradientBrush gradientBrush = new LinearGradientBrush(new RectangleF(gradientRect.X / scale, gradientRect.Y / scale, gradientRect.Width / scale, gradientRect.Height / scale), m_strip.GetFillColor(), m_strip.GetSecondaryColor(), mode);
				// Dividing the bounds by the scale and then appending the same scale returns the
				// gradient to its original extent. At a scale of 200, bounds with X 0.5 and width
				// 1 give a brush rectangle with X 0.0025 and width 0.005, which the transform
				// takes back to 0.5 and 1.
				gradientBrush.ScaleTransform(scale, scale, MatrixOrder.Append);
				fillBrush = gradientBrush;
				// Halfway along the gradient, the colour is 60 percent of the way to the secondary
				// colour.
				Blend blend = new Blend(3);
				blend.Factors = new float[]{0.0f, 0.6f, 1.0f};
				blend.Positions = new float[]{0.0f, 0.5f, 1.0f};
				gradientBrush.Blend = blend;
				break;
			case StripFillType.Pattern:
				fillBrush = new HatchBrush(m_strip.GetHatchStyle(), m_strip.GetFillColor(), m_strip.GetSecondaryColor());
				break;
			case StripFillType.Solid:
			default:
				fillBrush = new SolidBrush(m_strip.GetFillColor());
				break;
		}

		if(fillBrush is HatchBrush)
		{
			// Mono scales a hatch with the transform, so that one cell covers the strip: the pattern is
			// filled in device pixels, as on Windows.
			using(GraphicsPath devicePath = (GraphicsPath)m_path.Clone())
			{
				devicePath.Transform(painter.Transform);
				GraphicsState state = painter.Save();
				painter.Transform = new Matrix();
				painter.FillPath(fillBrush, devicePath);
				painter.Restore(state);
			}
		}
		else
			painter.FillPath(fillBrush, m_path);
		fillBrush.Dispose();

		// Border - paint as path when optimization is off
		if(BorderVisible && !visibleOptimization)
		{
			Pen borderPen = new Pen(m_strip.GetBorder().AppliedColorImpl, m_strip.GetBorder().AppliedThickness);
			painter.DrawPath(borderPen, m_path);
			borderPen.Dispose();
		}
	}
	/// <summary>
	/// Returns null when the strip lies wholly outside the scale's range or has equal minimum and
	/// maximum; on a scale of 0 to 100, a strip of 120 to 150 yields no path. The strip's start and
	/// end values become the shape's inner and outer measures.
	/// </summary>
	private static GraphicsPath CreatePath(float io_scale, IStripStyle io_strip, Scale io_owner, float corr)
	{
		if(io_strip.GetMinValue() > io_owner.MaxValue || io_strip.GetMaxValue() < io_owner.MinValue ||
			io_strip.GetMinValue() == io_strip.GetMaxValue()) return null;

		float animBottomVal = io_strip.GetStartValue();
		float animTopVal = io_strip.GetEndValue();


		float start = io_owner.GetCoordinate(io_strip.GetMinValue());
		float sweep = io_owner.GetCoordinate(io_strip.GetMaxValue());

		StripShape strip = null;

		if (io_owner is RadialScale)
		{
			RadialScale ro = (RadialScale) io_owner;
			if(ro.AppliedSweepAngle == 0.0f) return null;
			if(start == sweep && Math.Abs(ro.AppliedSweepAngle) != 360.0f) return null;
			// A start value at or above the end minus one scale unit is raised to the end, which
			// selects the pie-slice shape below.
			if (animBottomVal >= animTopVal - io_scale) animBottomVal = animTopVal;
			float arcSweep;
			// With a start at 30, an end coordinate at 90 and a normalized difference of 60, the
			// arc sweeps 60 degrees when the range is swept in, and -300 degrees, the other way
			// round, otherwise.
			if (ro.GetRangeSide(io_owner.MinValue, io_owner.MaxValue) == RangeSide.SweepedIn)
				arcSweep = AngleMath.NormalizeAngle(sweep - start);
			else
				arcSweep = -360.0f + AngleMath.NormalizeAngle(sweep - start);

			if(animBottomVal == animTopVal)
				strip = new SectorStripShape(start, arcSweep, animTopVal, animBottomVal);
			else
				strip = new RadialStripShape(start, arcSweep, animTopVal, animBottomVal);
		} 
		else // linear
		{
			if(((LinearScale)io_owner).Size == 0.0f) return null;
			strip = new LinearStripShape(start, sweep, animTopVal, animBottomVal);
		}
		
		GraphicsPath ret = strip.CreatePath(corr);
		if(ret != null) ret.CloseFigure();
		return ret;
	}
	private GraphicsPath CreatePath(float io_scale, float corr)
	{
		return CreatePath(io_scale, m_strip,  m_owner, corr);
	}
	public override void Recalculate(RenderEventArgs desc)
	{
		if(m_path != null) m_path.Dispose();
		float scale = AngleMath.Scale(1, desc.Transform);
		m_path = CreatePath(scale, 0.0f);
		if(m_path == null) Visible = false;
		base.Recalculate(desc);
	}


	// --- classes for path creation

	private abstract class StripShape
	{
		public abstract GraphicsPath CreatePath(float inflate);
	}
	private abstract class ArcStripShape : StripShape
	{
		protected readonly float startAngle;
		protected readonly float sweepAngle;
		protected readonly float radius;
		protected readonly float thickness;
		protected ArcStripShape(float io_start, float io_sweep, float io_outer, float io_inner)
		{
			startAngle = io_start; sweepAngle = io_sweep; radius = io_outer; thickness = io_inner;
		}
		protected void AddRing(GraphicsPath io_path, float inflate)
		{
			io_path.AddArc(new RectangleF(-radius-inflate, -radius-inflate,
				(radius+inflate) * 2, (radius+inflate) * 2), startAngle, sweepAngle);
		}
	}
	private class RadialStripShape : ArcStripShape
	{
		public RadialStripShape(float io_start, float io_sweep, float io_outer, float io_inner)
			: base(io_start, io_sweep, io_outer, io_inner) {}
		public override GraphicsPath CreatePath(float inflate)
		{
			GraphicsPath path = new GraphicsPath();

			AddRing(path, inflate);

			// The inner arc has a radius of radius minus inflate minus thickness and runs back
			// from the end angle, so the two arcs close into a ring segment.
			path.AddArc(new RectangleF(-(radius - inflate - thickness), -(radius -inflate - thickness),
				(radius - inflate - thickness) * 2, (radius -inflate - thickness) * 2),
				startAngle + sweepAngle, -sweepAngle);

			return path;
		}
	}
	private class SectorStripShape : ArcStripShape
	{
		public SectorStripShape(float io_start, float io_sweep, float io_outer, float io_inner)
			: base(io_start, io_sweep, io_outer, io_inner) {}

		/// <summary>
		/// Builds a pie slice: a line from the origin out to the start of the arc, then the arc,
		/// then a line back to the origin.
		/// </summary>
		public override GraphicsPath CreatePath(float inflate)
		{
			PolarPoint src = new PolarPoint(radius + inflate, startAngle);
			PolarPoint des = new PolarPoint(radius + inflate, startAngle + sweepAngle);
			GraphicsPath path = new GraphicsPath();

			path.AddLine(PointF.Empty, src.Point);
			AddRing(path, inflate);
			path.AddLine(des.Point, PointF.Empty);

			return path;
		}
	}
	private class LinearStripShape : StripShape
	{
		private readonly float startPos;
		private readonly float endPos;
		private readonly float chainOuter;
		private readonly float chainInner;
		public LinearStripShape(float io_start, float io_end, float io_outer, float io_inner)
		{
			startPos = io_start;
			endPos = io_end;
			chainOuter = io_outer;
			chainInner = io_inner;
		}
		public override GraphicsPath CreatePath(float inflate)
		{
			// Example: a start of 10, an end of 40, an outer value of 5 and an inner value of 2
			// give a rectangle at (10, 3) of size 30 by 2. A zero width or height returns null.
			RectangleF rect = new RectangleF(new PointF(Math.Min(startPos, endPos), chainOuter-chainInner),
				new SizeF(Math.Abs(startPos - endPos), chainInner));
			if(!rect.IsEmpty)
			{
				GraphicsPath ret = new GraphicsPath();
				ret.AddRectangle(rect);
				return ret;
			}
			return null;
		}
	}

}
//}}}
#endregion Strip
