/*
 * Base for shapes that carry a GraphicsPath and a hit-test target; subclasses supply Clone,
 * Dispose frees the path, and the target stays unset until SetTarget is called.
 */
using System;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.HitDetection;

internal abstract class ChildShape : IHitTestTargetBoundable, ICloneable, IDisposable
{
	private GraphicsPath path;

	private IHitTestTarget target;

	public abstract object Clone();

	public ChildShape(GraphicsPath path)
	{
		this.path = path;
	}

	public void Dispose()
	{
		path.Dispose();
	}

	public GraphicsPath Path()
	{
		return path;
	}

	IHitTestTarget IHitTestTargetBoundable.Target => this.target;

	/// <summary>
	/// The owning item sets this after cloning, so the clone reports the owner's target.
	/// </summary>
	public void SetTarget(IHitTestTarget target)
	{
		this.target = target;
	}
}
