using System.Globalization;
using System.Xml;
using System.Drawing;

using ChartFX.WinForms.Gauge.VectorialEngine;

internal sealed class GroupStyle {
	private Opacity opacity;
	private string groupId;
	private Color strokeColor;
	private AdobeBlendingMode blendingMode;
	public GroupStyle(GroupStyle A_0, XmlReader A_1) {
		opacity = A_0.Opacity();
		strokeColor = A_0.StrokeColor();
		blendingMode = A_0.BlendingMode();
		this.ReadAttributes(A_1);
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
	private void ReadAttributes(XmlReader A_0) {
		if (!A_0.MoveToFirstAttribute()) return;
		while (true) {
			string hlValue;
			switch (A_0.Name) {
				case "style":
					hlValue = SvgUtils.GetAttributeValue(A_0.Value, "opacity:");
					if (hlValue != null)
						opacity.Multiply(new Opacity(float.Parse(hlValue, CultureInfo.InvariantCulture)));
					hlValue = SvgUtils.GetAttributeValue(A_0.Value, "stroke:");
					if (hlValue != null)
						strokeColor = SvgUtils.ParseColor(hlValue);
					blendingMode = SvgUtils.ParseBlendingMode(A_0.Value);
					break;
				case "id":
					groupId = A_0.Value;
					break;
			}
			if (!A_0.MoveToNextAttribute()) break;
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
