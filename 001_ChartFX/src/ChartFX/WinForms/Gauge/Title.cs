/*
 * Defines a gauge title annotation that draws one text label and uses the owning gauge's font and
 * palette color when its own are unset. On each render update, rootNode_Update rebuilds the node
 * tree with one LabelPathRenderer, fed by a private TitleLabel adapter. CreateAligner later reads
 * that same child to size the placement, so it depends on the update having added it. Text, Font
 * and Color setters invalidate the related gauge so changes get redrawn. SerializeImpl persists
 * the title's own fields, not the gauge fallbacks.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.HitDetection;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
	[DefaultProperty("Text")]
	public sealed partial class Title : Annotation, IHasGaugeFont, IColorable, IHitTestTarget
	{
		const string DefaultText = "";
		string IHitTestTarget.ToolTip {
			get { return m_sToolTip; }
			set {
				if (null == value) {
					throw new System.ArgumentNullException();
				}
				m_sToolTip = value;
			}
		}
		string IHitTestTarget.DisplayedToolTip {
			get {
				return GaugeUtilities.GetDisplayText(this);
			}
		}
		string m_sToolTip;
		public Title() : this(DefaultText) {}
		public Title(string text) : this(text, Color.Empty) { }
		public Title(string text, Color color) {
			m_sText = text;
			m_color = color;
		}
		public override string ToString() {
			// Null or empty text prints as a placeholder, e.g. a blank title gives "Title
			// (<Empty>)".
			return string.Format("{0} ({1})", GetType().Name, null == Text || string.Empty == Text ? "<Empty>" : Text);
		}
		protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
			base.SerializeImpl(bSaving, pers);
			// The stored field is written, not the Font getter, so a title that borrows the gauge
			// font saves null and still borrows after loading.
			m_font = (GaugeFont)pers.Serialize("Font", m_font, null, default(ObjFlags));
			pers.Serialize("Text", ref m_sText);
			pers.Serialize("Color", ref m_color);
		}

		/// <summary>
		/// Adapter that hands the label renderer the title's current font, color and displayed
		/// text. Both alignments are fixed to Near, and the measured text size serves as the parent
		/// size.
		/// </summary>
		private class TitleLabel : ITextStyle
		{
			private Title m_title;
			SizeF m_parentSize;
			public TitleLabel(Title title, SizeF parentSize) {
				m_title = title;
				m_parentSize = parentSize;
			}
			#region ITextStyle Members
			GaugeFont ITextStyle.GetFont() {
				return m_title.Font;
			}
			Color ITextStyle.GetColor() {
				return m_title.Color;
			}
			string ITextStyle.GetText() {
				return m_title.DisplayedText;
			}
			StringAlignment ITextStyle.GetAlignment() {
				return StringAlignment.Near;
			}
			StringAlignment ITextStyle.GetLineAlignment() {
				return StringAlignment.Near;
			}
			System.Drawing.SizeF ITextStyle.GetParentSize() {
				return m_parentSize;
			}
			#endregion
		}
		internal override void rootNode_Update(object sender, RenderEventArgs e) {
			// Children are cleared first, so a hidden or empty title renders nothing instead of
			// keeping the previous label.
			RootNode.Children.Clear();
			if (base.Visible && Text != string.Empty) {
				TitleLabel properties = new TitleLabel(this, e.MeasureString(Text, Font));
				LabelPathRenderer guiRoot = new LabelPathRenderer(this, properties);
				float parentSize = this.RelatedGauge.RenderingSystem.Orientation == Customization.Orientation.Horizontal ? this.RelatedGauge.Width : this.RelatedGauge.Height;
				// A fixed-size font is scaled by the inverse of the gauge extent along its
				// orientation, e.g. a horizontal gauge 200 wide gives 1/200 = 0.005. Other font
				// sizes use the rendering system's scale factor ratio.
				guiRoot.Size = guiRoot.Label.GetFont().Size == GaugeFontSize.Fixed ? 1 / parentSize : this.RelatedGauge.RenderingSystem.ScaleFactorRatio;
				RootNode.Children.Add(guiRoot);
				// The base update runs only when a label was added, so it always sees the new
				// child.
				base.rootNode_Update(sender, e);
			}
		}
		internal override LabelPlacement CreateAligner(RenderEventArgs e) {
			// Assumes rootNode_Update already added the label renderer as the first child. The
			// placement size is the measured text size multiplied by that renderer's scaling.
			LabelPathRenderer line = (LabelPathRenderer) RootNode.Children[0];
			return new LabelPlacement(this, new SizeF(line.Label.GetParentSize().Width * line.Size, line.Label.GetParentSize().Height * line.Size), PointF.Empty);
		}
		string m_sText = DefaultText;

		[Editor("ChartFX.Designer.Gauge.ToolTipEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("Title.Text")]
		[DefaultValue(DefaultText)]
		public string Text {
			get { return m_sText; }
			set {
				if(value==null) {
					throw new System.ArgumentNullException();
				}
				m_sText = value;
				InvalidateRelatedGauge();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayedText { 
			get {
				// Built fresh through IndicatorTemplate on every read, so the displayed text can
				// differ from Text.
				IndicatorTemplate text = new IndicatorTemplate(this);
				return text.BuildText();
			}
		}

		GaugeFont m_font;

		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("Title.Font")]
		public GaugeFont Font {
			get {
				// A null field means the gauge font is borrowed. Without a related gauge the
				// getter returns null.
				if (null == m_font && null != RelatedGauge) {
					return RelatedGauge.Font;
				}
				else {
					return m_font;
				}
			}
			set {
				// The previously stored font is disposed when replaced, so a font assigned here
				// should not be shared with another owner. ResetFont disposes it and reverts to
				// the gauge font.
				if(null!=m_font && !ReferenceEquals(m_font, value)) {
					m_font.Dispose();
				}
				m_font = value;
				InvalidateRelatedGauge();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont() {
			Font = null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont() {
			return null != m_font;
		}

		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("Title.Color")]
		[TypeConverter(typeof(ColorStateConverter))]
		public Color Color {
			get {
				// Color.Empty marks palette mode: while a gauge is related, its MarkSymbol palette
				// color is used. IsPaletteColor and ShouldSerializeColor test the same field.
				if (Color.Empty == m_color && null != RelatedGauge) {
					return RelatedGauge.GetPaletteColor(PaletteKind.MarkSymbol);
				}
				else {
					return m_color;
				}
			}
			set {
				m_color = value;
				InvalidateRelatedGauge();
			}
		}

		Color m_color = Color.Empty;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsPaletteColor() {
			return m_color==Color.Empty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColor() {
			return false == IsPaletteColor();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor() {
			Color = Color.Empty;
		}
		byte IColorable.AlphaTransparency { 
			get { return this.Color.A; }
		}
		Color IColorable.AppliedColor {
			get {
				return Color;
			}
		}
	}
}
