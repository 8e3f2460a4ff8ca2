/*
 * Holds the style a nested SVG group passes down to its children. A child is built from its
 * parent's opacity, stroke color and blending mode, and then its own style and id attributes
 * override them. Opacity compounds by multiplication through nested groups. Stroke color and
 * blending mode are replaced outright.
 */
using System.Globalization;
using System.Xml;
using System.Drawing;

using ChartFX.WinForms.Gauge.VectorialEngine;

internal sealed class GroupStyle {
	private Opacity opacity;
	private string groupId;
	private Color strokeColor;
	private AdobeBlendingMode blendingMode;
	/// <summary>
	/// groupId is not copied from the parent, so it stays null unless this element has an id
	/// attribute.
	/// </summary>
	public GroupStyle(GroupStyle parent, XmlReader reader) {
		opacity = parent.Opacity();
		strokeColor = parent.StrokeColor();
		blendingMode = parent.BlendingMode();
		this.ReadAttributes(reader);
	}
	public GroupStyle() {
		strokeColor = Color.Empty;
		groupId = "GroupInfoRoot";
		opacity = global::Opacity.Default;
		blendingMode = AdobeBlendingMode.Normal;
	}
	public AdobeBlendingMode BlendingMode() {
		return blendingMode;
	}
	private void ReadAttributes(XmlReader reader) {
		// An element without attributes keeps every value inherited from the parent.
		if (!reader.MoveToFirstAttribute()) return;
		while (true) {
			string hlValue;
			switch (reader.Name) {
				case "style":
					hlValue = SvgUtils.GetAttributeValue(reader.Value, "opacity:");
					if (hlValue != null)
						opacity.Multiply(new Opacity(float.Parse(hlValue, CultureInfo.InvariantCulture)));
					hlValue = SvgUtils.GetAttributeValue(reader.Value, "stroke:");
					if (hlValue != null)
						strokeColor = SvgUtils.ParseColor(hlValue);
					// This runs whenever a style attribute exists, so a style without
					// adobe-blending-mode resets the mode to Normal rather than inheriting the
					// parent's mode.
					blendingMode = SvgUtils.ParseBlendingMode(reader.Value);
					break;
				case "id":
					groupId = reader.Value;
					break;
			}
			if (!reader.MoveToNextAttribute()) break;
		}
	}
	public Opacity Opacity() {
		return opacity;
	}
	public Color StrokeColor() {
		return strokeColor;
	}
	public string GroupId() {
		return groupId;
	}
}
