using System.Drawing;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;

/// <summary>
/// Puts an image and its text label into a node: the label goes above, below, on or at a custom
/// distance from the image's center as the label attributes say
/// </summary>
internal class LabelRenderer
{
	private readonly LabelContext context;

	public LabelRenderer(LabelContext context)
	{
		this.context = context;
	}

	public void ProcessInnerText(ILabelSource source, RenderEventArgs e)
	{
		ElementNode root = context.Root;
		root.Children.Add(context.Image);
		LabelAttributes label = source.GetLabel().Label;
		if(!label.Visible || string.IsNullOrEmpty(context.Text))
			return;

		// The text is measured and built in the font's units (gauge units), sized as a scale's tick labels are.
		SizeF size = e.MeasureString(context.Text, label.Font);
		// The image's bounds in the root's units, as the image is placed, sized and turned there.
		RectangleF imageBounds = RectangleF.Empty;
		using(System.Drawing.Drawing2D.Matrix placement = new System.Drawing.Drawing2D.Matrix())
		{
			context.Image.ApplyTransform(placement);
			foreach(System.Drawing.Drawing2D.GraphicsPath path in context.Image.Paths)
				imageBounds = imageBounds.IsEmpty ? path.GetBounds(placement) : RectangleF.Union(imageBounds, path.GetBounds(placement));
		}

		StringAlignment lineAlignment = StringAlignment.Center;
		PointF location = new PointF(imageBounds.X + imageBounds.Width / 2f, imageBounds.Y + imageBounds.Height / 2f);
		switch(label.Position)
		{
			case Position.Top:
				lineAlignment = StringAlignment.Far;
				location.Y = imageBounds.Bottom;
				break;
			case Position.Bottom:
				lineAlignment = StringAlignment.Near;
				location.Y = imageBounds.Top;
				break;
			case Position.Custom:
				location.Y += label.PositionCustom;
				break;
		}

		LabelPathRenderer text = new LabelPathRenderer(new LabelHitZoneTarget(source, context.Text, context.Value),
			new TextLabelInfo(label, context.Text, size, StringAlignment.Center, lineAlignment));
		text.Size = source.GetLabel().RelatedGauge.RenderingSystem.ScaleFactorRatio;
		text.Location = location;
		root.Children.Add(text);
	}
}
