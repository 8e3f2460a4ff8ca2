/*
 * Defines a pointer indicator, drawn as an image chosen by its style, with a text label beside it.
 * Every setter stores its value and invalidates the owning gauge so the next render picks it up;
 * Position and Text validate their value first. On render, after the base update and only if the
 * marker is visible, the image is built from the style's metadata and given the gauge's shadow
 * provider. The image and the expanded text then go to a label renderer. The marker reports its
 * scale as its section, which the scale uses to group labels when it repositions them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;

using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	///     Indicates a marker in a linear scale.
	/// </summary>
	public sealed class Marker : Indicator, ILabeledElement
	{
		private static readonly MarkerStyle DefaultStyle = MarkerStyle.Marker08;
		private const float DefaultSize = 2.0F;
		private const Position DefaultPosition = Position.Center;
		private const float DefaultPositionCustom = 0.0F;
		/// <summary>
		/// Text template that IndicatorTemplate expands for DisplayedText.
		/// </summary>
		private const string DefaultText = "%v";

		#region Data Members

		private MarkerStyle style;
		private float size;
		private Position position;
		private float positionCustom;
		private string text;
		private readonly LabelAttributes label;

		#endregion

		#region .ctors

		/// <summary>
		///     Initializes a new instance of the Marker class.
		/// </summary>
		public Marker()
			: this(DefaultStyle)
		{
		}

		public Marker(MarkerStyle style)
			: this(style, Color.Empty)
		{
		}

		public Marker(MarkerStyle style, Color color)
			: base(color)
		{
			// Style is set through its property, so the gauge is invalidated here as well;
			// positionCustom is left at 0, its default.
			Style = style;
			size = DefaultSize;
			position = DefaultPosition;
			text = DefaultText;
			label = new LabelAttributes(this, false);
		}

		#endregion

		#region Persistence

		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			pers.Serialize("Label", label, null, ObjFlags.Store);
			// Position comes back as an object and is cast. Style is handled by a shared helper
			// with its own default, and Text is passed with no default.
			position = (Position) pers.Serialize("Position", position, DefaultPosition);
			pers.Serialize("PositionCustom", ref positionCustom, DefaultPositionCustom);
			pers.Serialize("Size", ref size, DefaultSize);
			style = (MarkerStyle) GaugeUtilities.SerializeStyle(bSaving, pers, style, DefaultStyle);
			pers.Serialize("Text", ref text);
		}

		#endregion

		#region OwnerProperties

		[LocalizedDescription("Marker.Size")]
		[Percentage(1.0F, 5.0F)]
		[DefaultValue(DefaultSize)]
		[Editor(
			"ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		public float Size
		{
			get => size;
			set
			{
				// Zero or negative sizes throw; the setter has no upper bound.
				if (value <= 0)
					throw new ArgumentException("The Size ration should be greater than zero.");
				size = value;
				InvalidateRelatedGauge();
			}
		}

		[LocalizedDescription("Marker.Position")]
		[DefaultValue(DefaultPosition)]
		[RefreshProperties(RefreshProperties.All)]
		[NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		public Position Position
		{
			get => position;
			set
			{
				// The value is checked by EnumStrings.Validate before it is stored.
				EnumStrings.Validate(value);
				position = value;
				InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// Designer pair: Position is written only when it differs from Center, and the reset
		/// restores Center through the setter, which invalidates the gauge.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePosition()
		{
			return Position != DefaultPosition;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPosition()
		{
			Position = DefaultPosition;
		}

		[LocalizedDescription("Marker.PositionCustom")]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[DefaultValue(DefaultPositionCustom)]
		[NotifyParentProperty(true)]
		[Editor(
			"ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		[Percentage(-2.0F, 2.0F)]
		public float PositionCustom
		{
			get => positionCustom;
			set
			{
				// The setter does no range check and keeps any float.
				positionCustom = value;
				InvalidateRelatedGauge();
			}
		}

		[Editor(
			"ChartFX.Designer.Gauge.ToolTipEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		[DefaultValue(DefaultText)]
		[LocalizedDescription("Marker.Text")]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[NotifyParentProperty(true)]
		public string Text
		{
			get => text;
			set
			{
				// Null throws; an empty string is accepted.
				if (value == null)
					throw new ArgumentNullException();
				text = value;
				InvalidateRelatedGauge();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string DisplayedText
		{
			// Built fresh from the template on every read, and hidden from the designer and the
			// property grid.
			get
			{
				var enu = new IndicatorTemplate(this);
				return enu.BuildText();
			}
		}

		[NotifyParentProperty(true)]
		[Editor(
			"ChartFX.Designer.Gauge.StyleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("Marker.Style")]
		public MarkerStyle Style
		{
			get => style;
			set
			{
				style = value;
				InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// Designer pair for Style, following the same pattern as Position.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStyle()
		{
			return Style != DefaultStyle;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			Style = DefaultStyle;
		}

		[LocalizedDescription("Marker.Label")]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public LabelAttributes Label => label;

		#endregion

		/// <summary>
		/// Reports the related scale as the section; LinearScale.RepositionIntersectingMarkers
		/// compares these sections to find labels belonging to the same scale.
		/// </summary>
		BaseSection ILabeledElement.RelatedBaseSection => RelatedScale;

		/// <summary>
		/// The marker formats its own value.
		/// </summary>
		IHasFormat ILabeledElement.Formatter => this;

		internal override void rootNode_Update(object sender, RenderEventArgs e)
		{
			base.rootNode_Update(sender, e);

			RootNode.Children.Clear();

			// Hidden markers stop after the base update and draw nothing of their own.
			if (!Visible)
				return;

			var md = ResourceLibrary.Current.GetMarkerMetaData(Style);
			var marker = (BorderMaskTreeItem)e.GdiCache.GetEntry(md.Image).CreateShape(this, this);
			// Shadows come from the owning gauge; the cast throws if RelatedGauge is not a Gauge.
			marker.Customizer = ((Gauge) RelatedGauge).ShadowProvider;

			// Placed and sized as a tick mark of its Size, Position and PositionCustom (LabelItemBuilder):
			// at the value's angle on a radial scale, at its distance along a linear one, turned across
			// the bar. The node itself is only moved (turned back upright on a vertical gauge, as tick
			// labels are), so the label keeps the scale's units and reads upright.
			var thickness = RelatedScale.AppliedThickness;
			var radial = RelatedScale is RadialScale;
			var coordinate = RelatedScale.GetCoordinate(ValueDisplayed);
			var radius = LabelItemBuilder.GetRadius(Position, PositionCustom, thickness, Size * thickness / 2);
			var turn = !radial && RelatedGauge.RenderingSystem.Orientation == Customization.Orientation.Vertical ? -90F : 0F;
			RootNode.Location = radial ? new PolarPoint(radius, coordinate).Point : new PointF(coordinate, radius - 1);
			RootNode.Polar = new PolarPoint(0, turn);
			marker.Size = Size * thickness / marker.Metrics().Height;
			marker.Polar = new PolarPoint(0, (radial ? coordinate : 90F) - turn);

			// The label context pairs the expanded text with the marker image and ValueDisplayed.
			var textCc = new LabelRenderer(new LabelContext(RootNode, DisplayedText, marker, ValueDisplayed));
			textCc.ProcessInnerText(new MarkerLabelSource(this), e);
		}

		/// <summary>
		/// Label source for the renderer. It returns this marker as the labelled element with a
		/// fixed angle of zero, so marker labels get no extra rotation.
		/// </summary>
		private class MarkerLabelSource : ILabelSource
		{
			private readonly Marker scope;

			public MarkerLabelSource(Marker scope)
			{
				this.scope = scope;
			}

			ILabeledElement ILabelSource.GetLabel() => scope;

			float ILabelSource.GetLabelAngle() => 0.0F;
		}
	}
}
