/*
 * Defines a radial gauge needle with a style and a size ratio, and invalidates the gauge whenever
 * either changes. Persistence writes or reads both after the base indicator data. On each render
 * update the needle rebuilds its shape from the style's resource image, scales it to the requested
 * length and turns it to the scale coordinate of the displayed value. It also supplies its own
 * color and its scale cap's color to the border masks. When the cap turns with it, the needle adds
 * that cap to its hit-test links.
 */
using System;
using System.Collections;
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
	/// Summary description for Needle.
	/// </summary>
	public sealed class Needle : Indicator, ISizeable, IBorderPalette
	{
		#region Constants

		/// <summary>
		/// Fraction used both as the initial size and as the serialization default, so a size equal
		/// to it is not written out.
		/// </summary>
		private const float s_SizeDefault = 0.95f;
		private static readonly NeedleStyle s_StyleDefault = NeedleStyle.Needle04;

		#endregion

		#region Fields

		private NeedleStyle _style;
		private float _size;
		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Needle"/> class.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="color"></param>
		public Needle(NeedleStyle style, Color color) : base(color)
		{
			// Goes through the property setter, so the gauge is invalidated. The size field is set
			// directly afterwards and triggers no second invalidation.
			Style = style;

			_size = s_SizeDefault;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Needle"/> class.
		/// </summary>
		/// <param name="style"></param>
		public Needle(NeedleStyle style) : this(style, Color.Empty)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Needle"/> class.
		/// </summary>
		public Needle() : this(s_StyleDefault)
		{}

		#endregion

		#region Methods and Properties

		#region Serialization

		/// <summary>
		/// Saves or loads data.
		/// </summary>
		/// <param name="bSaving">Boolean value, true to save properties, false to load.</param>
		/// <param name="pers">Object that performs serialization.</param>
		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl (bSaving, pers);

			// Style is handled by the shared gauge helper rather than by pers.Serialize, with the
			// same default that ShouldSerializeStyle compares against.
			_style = (NeedleStyle)(GaugeUtilities.SerializeStyle(bSaving, pers, _style, s_StyleDefault));
			pers.Serialize("Size", ref _size, s_SizeDefault);
		}

		#endregion

		#region Size

		[LocalizedDescription("Needle.Size")]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[Percentage(0.3f, 1.1f)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[DefaultValue(s_SizeDefault)]
		public float Size
		{
			get { return _size; }
			set
			{
				// Only zero and negative values are rejected here. The Percentage attribute range
				// of 0.3 to 1.1 is not enforced by this setter, so code may still assign, for
				// example, 2.
				if (value <= 0)
					throw new ArgumentException("The radius should be greater than zero.");

				_size = value;

				InvalidateRelatedGauge();
			}
		}

		#endregion

		#region Style

		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[StyleEditor(2, 6, 0.4f)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("Needle.Style")]
		[Editor("ChartFX.Designer.Gauge.StyleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		public NeedleStyle Style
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
			// Lets the designer omit Style when it equals the default, Needle04.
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
		#region Colors

		/// <summary>
		/// The two arrays from this method and GetMetaData are read by index: index 0 is this
		/// needle's applied color for MaskTypes.Color, and index 1 is the cap color for
		/// MaskTypes.CapColor.
		/// </summary>
		Color[] IBorderPalette.IsVisible()
		{
			// The cast requires the needle to sit on a RadialScale; on any other scale type it
			// throws InvalidCastException.
			Color colorCap = ((RadialScale)RelatedScale).Cap.Color;

			return new Color[]{AppliedColorImpl, colorCap};
		}

		MaskTypes[] IBorderPalette.GetMetaData()
		{
			return new MaskTypes[]{MaskTypes.Color, MaskTypes.CapColor};
		}

		#endregion
		#region Hit Zone

		protected override IHitTestTarget[] GetLinksToIndicator()
		{
			ArrayList coll = new ArrayList();

			coll.AddRange(base.GetLinksToIndicator());

			// The cap is linked only while it is visible and is the rotating needle's cap, so
			// clicking a cap that turns with this needle counts as a hit on the needle. Among
			// several needles on one scale, only the first one found by FindRotatingNeedle gets
			// the link.
			if (RelatedGauge != null)
			{
				RadialCap cap = ((RadialScale)RelatedScale).Cap;

				if (cap.Visible && cap.FindRotatingNeedle() == this)
					coll.Add(cap);
			}

			return (IHitTestTarget[])(coll.ToArray(typeof(IHitTestTarget)));
		}

		internal override bool SupportSubHitZone
		{
			get { return true; }
		}

		#endregion

		#region Rendering

		internal override void rootNode_Update(object sender, RenderEventArgs e)
		{
			base.rootNode_Update (sender, e);

			RootNode.Children.Clear();

			if (!Visible)
				return;

			MetaDataNeedle metaData = ResourceLibrary.Current.GetNeedleMetaData(Style);

			// The resource image is fetched through the render cache, and the needle passes itself
			// both as owner and as border palette, so the shape's Color and CapColor masks take
			// the colors from IBorderPalette.IsVisible.
			BorderMaskTreeItem node = (BorderMaskTreeItem)e.GdiCache.GetEntry(metaData.Image).CreateShape(this, this);

			node.Customizer = ((Gauge)RelatedGauge).ShadowProvider;

			RootNode.Children.Add(node);

			// Divides by the image's own height, so the drawn length equals Size in the gauge's
			// units whatever the image proportions. For example, an image height of 0.5 with Size
			// 0.95 gives a node size of 1.9.
			node.Size = Size/node.Metrics().Height;
			// The first component is 0 and the second is the scale coordinate of ValueDisplayed,
			// so each update re-aims the needle at the current displayed value.
			node.Polar = new PolarPoint(0, RelatedScale.GetCoordinate(ValueDisplayed));
		}

		#endregion
		#endregion
	}
}
