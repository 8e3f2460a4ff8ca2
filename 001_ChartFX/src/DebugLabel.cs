/*
 * Draws text centered on the origin in black Arial, sized in world units so it scales with the
 * current transform.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

internal sealed class DebugLabel : DrawingContext
{
	private readonly string text;

	private readonly float fontSize;

	public DebugLabel(string text, float fontSize)
	{
		this.fontSize = fontSize;
		this.text = text;
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		GraphicsState state = graphics.Save();
		using (Matrix matrix = AngleMath.CreateFlipYMatrix())
		{
			// The matrix from AngleMath.CreateFlipYMatrix is prepended inside a saved state, so it
			// affects only this label and is undone by Restore.
			graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
			using (Font font = new Font("Arial", fontSize, GraphicsUnit.World))
			{
				using (StringFormat stringFormat = new StringFormat())
				{
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					graphics.DrawString(text, font, Brushes.Black, 0, 0, stringFormat);
				}
			}
		}
		graphics.Restore(state);
	}
}
