/*
 * Defines the cap shape of a radial scale, with a style, a size ratio and a layer position
 * relative to the needles. Each cap belongs to one RadialScale, which supplies its gauge and its
 * default visibility. When the style's metadata marks the cap as rotating with a needle,
 * FindRotatingNeedle picks the first Needle on the scale. rootNode_Update then turns the cap to
 * that needle's displayed value and, if the image has light-effect masks, moves the effect into a
 * second, unrotated shape. Needle also calls FindRotatingNeedle, so a turning cap becomes part of
 * that needle's hit zone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;

using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.VectorialEngine;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Summary description for RadialCap.
	/// </summary>
	public sealed class RadialCap : BaseElement, ISizeable, IHitTestTarget
	{
		#region Constants

		private const float s_SizeDefault = 0.1f;
		private const RadialCapVerticalPosition s_VerticalPositionDefault = RadialCapVerticalPosition.AboveNeedles;
		private static readonly RadialCapStyle s_StyleDefault = RadialCapStyle.Cap01;

		#endregion

		#region Fields
		private RadialCapStyle _style;
		private RadialCapVerticalPosition _verticalPosition;
		private float _size;
		/// <summary>
		/// Owning scale; every property that depends on the gauge or on the indicators goes through
		/// it.
		/// </summary>
		private readonly RadialScale _scale;
		#endregion

		internal RadialCap(RadialScale scale)
		{
			_scale = scale;
			_style = s_StyleDefault;
			_verticalPosition = s_VerticalPositionDefault;
			_size = s_SizeDefault;
		}

		#region Serialization

		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl (bSaving, pers);

			// VerticalPosition is stored under the key "BehindNeedle", so saved data must keep
			// that key name.
			_verticalPosition = (RadialCapVerticalPosition)pers.Serialize("BehindNeedle", _verticalPosition, s_VerticalPositionDefault);
			pers.Serialize("Size", ref _size, s_SizeDefault);
			
			_style = (RadialCapStyle)GaugeUtilities.SerializeStyle(bSaving, pers, _style, s_StyleDefault);

		}

		#endregion
		#region Methods

		internal override BaseGauge RelatedGauge
		{
			get	{ return _scale.RelatedGauge; }
		}

		protected internal override bool DefaultVisible
		{
			get
			{
				// Only the cap on the gauge's main scale is visible by default; caps on extra
				// scales start hidden.
				if (_scale.Main)
					return true;
				else
					return false;
			}
		}

		internal Needle FindRotatingNeedle()
		{
			Needle needle = null;

			MetaDataRadialCap metadata = ResourceLibrary.Current.GetRadialCapMetaData(Style);

			// Styles that do not rotate always yield null, even when the scale has needles, and
			// the cap then keeps its default orientation.
			if (metadata.RotateWithNeedle)
			{
				foreach (Indicator ind in _scale.Indicators)
				{
					// Exact type match, and the loop stops at the first match, so the indicator
					// order in the collection decides which needle drives the cap.
					if (ind.GetType() == typeof(Needle))
					{
						needle = (Needle)ind;
						break;
					}
				}

			}

			return needle;
		}

		internal override void rootNode_Update(object sender, RenderEventArgs e)
		{
			// Clear everything. In case of changings in the collection of indicators
			RootNode.Children.Clear();

			// Children are cleared before this check, so hiding the cap also removes any shapes
			// from a previous update.
			if (!Visible)
				return;

			MetaDataRadialCap metadata = ResourceLibrary.Current.GetRadialCapMetaData(Style);

			GdiCacheEntry imageFactory = e.GdiCache.GetEntry(metadata.Image);

			BorderMaskTreeItem shape = (BorderMaskTreeItem)imageFactory.CreateShape(this, this);
			RootNode.Children.Add(shape);
			// Unlike Needle, the cap's Size is used as the node size directly, without dividing by
			// the image height.
			shape.Size = Size;
			shape.Customizer = ((Gauge)RelatedGauge).ShadowProvider;

			Needle needle = FindRotatingNeedle();

			if (needle != null)
			{
				shape.Polar = new PolarPoint(0, _scale.GetCoordinate(needle.ValueDisplayed));

				// The light effect must not turn with the cap. It is turned off on the rotated
				// shape and drawn by a second shape from the same image with PolarPoint.Empty and
				// only the LightEffect masks enabled. This second shape is added after the body,
				// and it is created only when a rotating needle exists.
				if (shape.Masks().GetMasksOfType(MaskTypes.LightEffect).Length != 0)
				{
					// Compute light effect. Take into account zorder
					shape.Masks().SetExactTypeEnabled(MaskTypes.LightEffect, false);

					BorderMaskTreeItem shapeLightEffect = (BorderMaskTreeItem)(imageFactory.CreateShape(this, this));
					shapeLightEffect.Polar = PolarPoint.Empty;
					shapeLightEffect.Size = shape.Size;
					shapeLightEffect.Masks().SetExactTypeEnabled(MaskTypes.LightEffect, true);

					RootNode.Children.Add(shapeLightEffect);
				}
			}

			// Adjust zorder
			RootNode.Pass = (VerticalPosition == RadialCapVerticalPosition.BehindNeedles) ? LayerOrder.BehindNeedles : LayerOrder.AboveNeedles;
		}

		#region Style

		[LocalizedDescription("RadialCap.Style")]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[Editor("ChartFX.Designer.Gauge.StyleEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		public RadialCapStyle Style
		{
			get { return _style; }
			set
			{
				_style = value;

				InvalidateRelatedGauge();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStyle()
		{
			return Style != s_StyleDefault;
		}
		/// <summary>
		/// Resets the default value for this property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			Style = s_StyleDefault;
		}
		#endregion

		#region Size

		[LocalizedDescription("RadialCap.Size")]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[Percentage(0.02f,0.3f)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[DefaultValue(s_SizeDefault)]
		public float Size
		{
			get { return _size; }
			set
			{
				if (value <= 0)
					throw new ArgumentException("The size ratio should be greater than zero.");

				_size = value;

				InvalidateRelatedGauge();
			}
		}

		#endregion

		#region Vertical Position

		[LocalizedDescription("RadialCap.VerticalPosition")]
		[NotifyParentProperty(true)]
		[DefaultValue(RadialCapVerticalPosition.AboveNeedles)]
		public RadialCapVerticalPosition VerticalPosition
		{
			get { return _verticalPosition; }
			set
			{
				// Rejects values outside the enum before storing them; Style and Size have no such
				// enum check.
				EnumStrings.Validate(value);

				_verticalPosition = value;

				InvalidateRelatedGauge();
			}
		}

		#endregion


		#region Palette

		internal override PaletteKind PaletteTarget
		{
			get { return PaletteKind.RadialCap; }
		}

		#endregion

		#endregion
	}
}
