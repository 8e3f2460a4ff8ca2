/*
 * Defines the surface the gauge parts paint on, and one implementation that forwards each call to
 * a System.Drawing.Graphics it wraps. Most members map one-to-one onto Graphics. The exceptions
 * are the Clip setter, which treats null as a reset; the Smooth setter, which can only turn text
 * antialiasing on; DrawArc, whose double angles are narrowed to float; and MultiplyTransform,
 * which multiplies a copy of the current matrix and assigns it back. Disposing the wrapper
 * disposes the wrapped Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace SysaVo.ChartFX.Base
{
	/// <summary>The drawing surface the gauge parts paint on.</summary>
	public interface IGraphicsEx : IDisposable
	{
		Graphics Graphics { get; }
		Region Clip { set; }
		Matrix Transform { get; set; }
		SmoothFlags Smooth { set; }

		GraphicsState Save();
		void Restore(GraphicsState state);
		void MultiplyTransform(Matrix matrix, MatrixOrder order);
		void TranslateTransform(float dx, float dy, MatrixOrder order);

		void DrawArc(Pen pen, float x, float y, float width, float height, double startAngle, double sweepAngle);
		void DrawEllipse(Pen pen, float x, float y, float width, float height);
		void DrawImage(Image image, int x, int y);
		void DrawImage(Image image, Rectangle rect);
		void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes);
		void DrawLine(Pen pen, float x1, float y1, float x2, float y2);
		void DrawPath(Pen pen, GraphicsPath path);
		void DrawRectangle(Pen pen, float x, float y, float width, float height);
		void DrawRectangle(Pen pen, RectangleF rect);
		void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format);
		void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format);
		void FillPath(Brush brush, GraphicsPath path);
		void FillRectangle(Brush brush, RectangleF rect);
		void FillRectangle(Brush brush, float x, float y, float width, float height);
		SizeF MeasureString(string text, Font font);
	}

	/// <summary>What a painter smooths beyond the graphics' own settings.</summary>
	[Flags]
	public enum SmoothFlags
	{
		/// <summary>
		/// This is the only bit GraphicsEx.Smooth tests, so a Smooth value without it changes
		/// nothing.
		/// </summary>
		Text = 1,
	}

	/// <summary>The SW_* flags of the Win32 ScrollWindowEx call.</summary>
	[Flags]
	public enum ScrollFlags
	{
	}

	/// <summary>Draws through a System.Drawing.Graphics.</summary>
	public class GraphicsEx : IGraphicsEx
	{
		private readonly Graphics graphics;

		public GraphicsEx(Graphics graphics)
		{
			// The wrapper keeps the Graphics it is given and disposes it in Dispose.
			this.graphics = graphics;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public Region Clip
		{
			set
			{
				// Null means no clip and goes through ResetClip. Any other region replaces the
				// current clip.
				if (value == null)
					graphics.ResetClip();
				else
					graphics.Clip = value;
			}
		}

		public Matrix Transform
		{
			get { return graphics.Transform; }
			set { graphics.Transform = value; }
		}

		public SmoothFlags Smooth
		{
			set
			{
				// This can only turn text antialiasing on. A value without the Text bit leaves the
				// current TextRenderingHint as it is, so smoothing is never switched back off
				// here.
				if ((value & SmoothFlags.Text) != 0)
					graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			}
		}

		public GraphicsState Save()
		{
			return graphics.Save();
		}

		public void Restore(GraphicsState state)
		{
			graphics.Restore(state);
		}

		public void MultiplyTransform(Matrix matrix, MatrixOrder order)
		{
			// The product is set as a whole: libgdiplus moves the clip wrongly on a prepended multiply.
			using(Matrix product = graphics.Transform)
			{
				// Graphics.Transform returns a copy, so the multiply changes only this local
				// matrix until it is assigned back. The using block then disposes that copy.
				product.Multiply(matrix, order);
				graphics.Transform = product;
			}
		}

		public void TranslateTransform(float dx, float dy, MatrixOrder order)
		{
			graphics.TranslateTransform(dx, dy, order);
		}

		public void DrawArc(Pen pen, float x, float y, float width, float height, double startAngle, double sweepAngle)
		{
			// The angles arrive as double and are narrowed to float, because that is what
			// Graphics.DrawArc accepts.
			graphics.DrawArc(pen, x, y, width, height, (float)startAngle, (float)sweepAngle);
		}

		public void DrawEllipse(Pen pen, float x, float y, float width, float height)
		{
			graphics.DrawEllipse(pen, x, y, width, height);
		}

		public void DrawImage(Image image, int x, int y)
		{
			graphics.DrawImage(image, x, y);
		}

		public void DrawImage(Image image, Rectangle rect)
		{
			graphics.DrawImage(image, rect);
		}

		public void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes)
		{
			graphics.DrawImage(image, destRect, srcX, srcY, srcWidth, srcHeight, unit, attributes);
		}

		public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
		{
			graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		public void DrawPath(Pen pen, GraphicsPath path)
		{
			graphics.DrawPath(pen, path);
		}

		public void DrawRectangle(Pen pen, float x, float y, float width, float height)
		{
			graphics.DrawRectangle(pen, x, y, width, height);
		}

		public void DrawRectangle(Pen pen, RectangleF rect)
		{
			// The rectangle is spread into four floats so the float overload of
			// Graphics.DrawRectangle can be used.
			graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format)
		{
			graphics.DrawString(text, font, brush, x, y, format);
		}

		public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format)
		{
			graphics.DrawString(text, font, brush, rect, format);
		}

		public void FillPath(Brush brush, GraphicsPath path)
		{
			graphics.FillPath(brush, path);
		}

		public void FillRectangle(Brush brush, RectangleF rect)
		{
			graphics.FillRectangle(brush, rect);
		}

		public void FillRectangle(Brush brush, float x, float y, float width, float height)
		{
			graphics.FillRectangle(brush, x, y, width, height);
		}

		public SizeF MeasureString(string text, Font font)
		{
			return graphics.MeasureString(text, font);
		}

		public void Dispose()
		{
			// This disposes the wrapped Graphics itself, which ends its use for any other holder
			// of it as well.
			graphics.Dispose();
		}
	}
}
