using System.Drawing;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// Fills a tick's node: places it at the tick's coordinate (an angle on a radial scale, a
/// distance on a linear one), adds the tickmark's drawing and, when there is one, the label,
/// sized by the scale's font factor and shifted by the tick's offset.
/// </summary>
internal sealed class LabelItemBuilder
{
	private readonly PropertyItem item;

	public LabelItemBuilder(PropertyItem item)
	{
		this.item = item;
	}

	public void Build(TickLayout tick, RenderEventArgs args)
	{
		Tickmark tickmark = tick.Tickmark;
		Scale scale = tickmark.RelatedBaseSection.RelatedScale;
		ElementNode node = item.Node;
		bool radial = scale is RadialScale;
		float thickness = scale.AppliedThickness;

		// A tick's image lies along X, centred on its node's origin, one unit long: it is sized to the
		// tickmark's share of the bar's thickness. On a radial scale, whose bar runs from radius
		// 1 - thickness to 1, it is turned to the tick's angle and centred on its radius, and the
		// label's node is only moved there so that the text keeps its own orientation. A linear
		// scale, whose bar runs from -thickness to 0 across its axis (radius - 1), moves the whole
		// node along its axis and turns the tick across it.
		float length = tickmark.Size * thickness;
		ElementNode markNode = new ElementNode();
		markNode.Size = length;
		float markRadius = GetRadius(tickmark.Position, tickmark.PositionCustom, thickness, length / 2);
		if (radial)
			markNode.Polar = new PolarPoint(markRadius, item.Distance);
		else
		{
			node.Location = new PointF(item.Distance, 0);
			markNode.Polar = new PolarPoint(markRadius - 1, 90);
		}
		node.Children.Add(markNode);

		DrawingContext mark = tickmark.Draw(new TickmarkHitZoneTarget(tickmark, item.Value));
		if (mark != null)
			markNode.Children.Add(mark);

		if (item.Label == null)
			return;
		LabelAttributes attributes = tickmark.Label;
		SizeF size = args.MeasureString(item.Label, attributes.Font);
		// A fixed font is in pixels: one pixel in the node's units, as Title sizes it.
		float scaling = (attributes.Font.Size == GaugeFontSize.Fixed ? AngleMath.Scale(1, args.Transform) : scale.RelatedGauge.RenderingSystem.ScaleFactorRatio) * scale.FontSizeFactor;
		TextLabelInfo info = new TextLabelInfo(attributes, item.Label, size, StringAlignment.Center, StringAlignment.Center);
		LabelPathRenderer label = new LabelPathRenderer(new LabelHitZoneTarget(new TickLabelSource(tickmark, radial ? item.Distance : 0f), item.Label, item.Value), info);
		label.Size = scaling;
		// The text is about one em high: its font size, in gauge units, scaled like the label. On
		// a vertical gauge, whose view is turned, the text is turned back upright (as annotations
		// and images are), so that it lies across the scale by its width and is shifted along the
		// scale by its height.
		bool upright = !radial && scale.RelatedGauge.RenderingSystem.Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical;
		label.Offset = upright ? new PointF(0, tick.Offset * size.Height) : new PointF(tick.Offset * size.Width, 0);
		ElementNode labelNode = new ElementNode();
		float halfExtent = (upright ? size.Width : attributes.Font.GdiFont.Size) * scaling / 2;
		float labelRadius = GetRadius(attributes.Position, attributes.PositionCustom, thickness, halfExtent);
		labelNode.Location = radial ? new PolarPoint(labelRadius, item.Distance).Point : new PointF(0, labelRadius - 1);
		if (upright)
			labelNode.Polar = new PolarPoint(0, -90);
		labelNode.Children.Add(label);
		node.Children.Add(labelNode);
	}

	/// <summary>
	/// The radius of a tick part: Top on the bar's outer edge, Bottom on its inner edge, both moved
	/// out by the given half extent so the part stays clear of the bar; Center and Custom in the
	/// middle of the bar, Custom moved by its own distance.
	/// </summary>
	internal static float GetRadius(Position position, float custom, float thickness, float halfExtent)
	{
		switch (position)
		{
			case Position.Top:
				return 1f + halfExtent;
			case Position.Bottom:
				return 1f - thickness - halfExtent;
			case Position.Custom:
				return 1f - thickness / 2 + custom;
			default:
				return 1f - thickness / 2;
		}
	}

	private sealed class TickLabelSource : ILabelSource
	{
		private readonly Tickmark tickmark;
		private readonly float angle;

		public TickLabelSource(Tickmark tickmark, float angle)
		{
			this.tickmark = tickmark;
			this.angle = angle;
		}

		ILabeledElement ILabelSource.GetLabel()
		{
			return tickmark;
		}

		float ILabelSource.GetLabelAngle()
		{
			return angle;
		}
	}
}
