/*
 * Supplies the default render context: each target gets a DefaultViewportTransform built with a
 * null layout, so its Viewport is null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal class ViewportTransformFactory : IRenderFactory
{
	#region Method
	public IRenderContext CreateRenderContext(BitmapRenderTarget target)
	{
		return new DefaultViewportTransform(target);
	}
	#endregion Method

	#region Internal Classes
	private class DefaultViewportTransform : ViewportTransform
	{
		public DefaultViewportTransform(BitmapRenderTarget target) : base(target, null)
		{
			return;
		}

		public override Matrix CreateMatrix(Size size)
		{
			Matrix result = new Matrix();
			result.Reset();
			using (Matrix baseMatrix = AngleMath.CreateFlipYMatrix())
			{
				result.Multiply(baseMatrix);
			}
			float width = size.Width;
			// Scale prepends, so points are scaled by the width before the CreateFlipYMatrix step.
			// With width 400, (0.5, 0.25) becomes (200, 100).
			result.Scale(width, width);
			return result;
		}
	}
	#endregion Internal Classes
}
