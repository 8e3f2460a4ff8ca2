/*
 * Builds the measurement tree that draws a digital panel's formatted value as segment or
 * dot-matrix characters, and saves and loads the appearance settings. Style selects character
 * metadata from the resource library. That metadata decides whether DigitalAdapter is a dot-matrix
 * or a segment character source, and which mapping the container reports. Every public setter
 * invalidates the owning panel. On each render update, rootNode_Update clears the root node,
 * formats the panel's value, places characters left to right in unit-width cells, then scales and
 * positions the whole group from Size, the view box and Layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
	[TypeConverter(typeof(GaugePropertyConverter))]
	public class DigitalAppearance : BaseElement, IHasLayout, IHitTestTarget, IDigitalContainer, ISizeable
	{
		/// <summary>
		/// Default for OffDigitTransparency, within the 0 to 255 range that its Percentage
		/// attribute declares.
		/// </summary>
		private const byte DefaultOffDigitTransparency = 15;
		/// <summary>
		/// Gap between neighbouring characters as a fraction of one character cell, so n counted
		/// characters span n + 0.25 × (n − 1) cells.
		/// </summary>
		private const float DefaultDistanceBetweenSegments = 0.25f;

		private static readonly DigitalCharacterStyle DefaultStyle = DigitalCharacterStyle.FourteenSegments02;
		private const float s_defaultSize = 0.4f;
		private DigitalCharacterStyle m_style = DefaultStyle;
		private byte m_OffDigitTransparency = 15;
		private readonly LayoutAttributes m_Layout;
		private float m_Size = s_defaultSize; //default size, in percentage of the gauge size
		/// <summary>
		/// Owning panel, which supplies the value to format, its padding and the rendering system;
		/// RelatedGauge returns it.
		/// </summary>
		private readonly DigitalPanel gauge;

		internal DigitalAppearance(DigitalPanel panel)
		{
			gauge = panel;
			m_Layout = new LayoutAttributes(this, false);
		}


		#region Helpers Methods

		protected override void SerializeImpl(bool bSaving, SysaVo.ChartFX.Base.IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			pers.Serialize("Layout", m_Layout, null, SysaVo.ChartFX.Base.ObjFlags.NeverExpand);
			// The transparency is a byte, but it goes through an int local for the by-reference
			// call and is narrowed back to a byte only when loading.
			int tr = m_OffDigitTransparency;
			pers.Serialize("OffDigitTransparency", ref tr, DefaultOffDigitTransparency);
			if (!bSaving) m_OffDigitTransparency = (byte) tr;
			pers.Serialize("Size", ref m_Size, s_defaultSize);
			// Assigning through the Style property rather than the field also invalidates the
			// gauge, on both save and load.
			Style = (DigitalCharacterStyle)GaugeUtilities.SerializeStyle(bSaving, pers, m_style, DefaultStyle);
		}

		#endregion

		#region Public Properties Methods

		[DefaultValue(DefaultOffDigitTransparency), Percentage(0, 255, 0), NotifyParentProperty(true)]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("DigitalAppearance.OffDigitTransparency")]
		public byte OffDigitTransparency
		{
			get { return m_OffDigitTransparency; }
			set
			{
				m_OffDigitTransparency = value;
				InvalidateRelatedGauge();
			}
		}

		private float DistanceBetweenSegments
		{
			get { return DefaultDistanceBetweenSegments; }
		}

		internal Customization.MetaDataDigitalCharacter GetCharacterMetaData()
		{
			// The lookup runs on every call, and both DigitalAdapter and Mapping depend on it, so
			// a Style change alters both.
			return Customization.ResourceLibrary.Current.GetDigitalCharacterMetaData(Style);
		}

		[Editor("ChartFX.Designer.Gauge.StyleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("DigitalAppearance.Style")]
		public DigitalCharacterStyle Style
		{
			get { return m_style; }
			set
			{
				m_style = value;
				InvalidateRelatedGauge();
			}
		}

        private ICharacterFilter m_digitalAdapter;

        private ICharacterFilter DigitalAdapter
		{
			get
			{
                // The adapter is recreated only when its kind disagrees with the style's mapping:
                // Led mapping needs a DotMatrixDigitSet, any other mapping a
                // SegmentCharacterSource, so a Style change takes effect at the next access.
                if ((m_digitalAdapter == null || !(m_digitalAdapter is DotMatrixDigitSet)) && GetCharacterMetaData().Mapping == DigitalMappingType.Led)
                    m_digitalAdapter = new DotMatrixDigitSet(this);
                if ((m_digitalAdapter == null || !(m_digitalAdapter is SegmentCharacterSource)) && GetCharacterMetaData().Mapping != DigitalMappingType.Led)
                    m_digitalAdapter = new SegmentCharacterSource(this);
				return m_digitalAdapter;
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStyle()
		{
			// Lets designer serialization skip Style while it equals the default.
			return Style != DefaultStyle;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			Style = DefaultStyle;
		}

		/// <summary>
		/// Gets the mapping.
		/// </summary>
		/// <value>The mapping.</value>
		internal Customization.DigitalMapping Mapping
		{
			// Resolved on every read from the current style's metadata, so it follows Style
			// changes.
			get { return Customization.ResourceLibrary.Current.GetDigitalMapping(GetCharacterMetaData().Mapping); }
		}

		internal override BaseGauge RelatedGauge
		{
			get
			{
				return gauge;
			}
		}

		#endregion
		#region Overriden Members

		internal override PaletteKind PaletteTarget
		{
			get { return PaletteKind.DigitalAppearance; }
		}

		#endregion

		#region Layout Methods

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 LocalizedDescription("DigitalAppearance.Layout"), NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		public LayoutAttributes Layout
		{
			get { return m_Layout; }
		}

		#endregion

		#region Size Methods

		[NotifyParentProperty(true), Percentage(0.1f, 1.0f), DefaultValue(0.4f)]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("DigitalAppearance.Size")]
		public float Size
		{
			get { return m_Size; }
			set
			{
				// Only zero and negative values are rejected; this setter does not enforce the 0.1
				// to 1.0 range of the Percentage attribute.
				if (value <= 0) throw new ArgumentException("The length should be greater than zero.");
				m_Size = value;
				InvalidateRelatedGauge();
			}
		}


		private float AppliedSize
		{
			// Converts the fraction into view-box units using the view box width; for example,
			// Size 0.4 with a width of 200 gives 80.
			get { return Size*RelatedGauge.RenderingSystem.ViewBox.Width; }
		}

		#endregion

		#region Rendering Methods

		internal override void rootNode_Update(object sender, RenderEventArgs e)
		{
			// Measurements are cleared first, so a hidden panel or an empty value renders nothing
			// instead of the previous content.
			RootNode.Children.Clear();
			if (!Visible) return;

			string digitValue = gauge.FormatValue(gauge.Value, gauge.ValuePadding);
			if (digitValue == string.Empty) return;
			ICharacterRenderer characterManager = DigitalAdapter.CreateRenderer();

			int numSisesCount = 0;
			// Counts the characters that the adapter does not allow; this count, not the string
			// length, sets the row width in cells.
			foreach (char item in digitValue)
			{
				if (!DigitalAdapter.IsAllowed(item)) numSisesCount++;
			}

			// Row width in cells including gaps; for example, 4 counted characters give 4 + 0.25 ×
			// 3 = 4.75.
			float sizeInChar = numSisesCount + DistanceBetweenSegments*(numSisesCount - 1);

			PointF scaleAnchorPoint = gauge.RenderingSystem.AbsoluteLocationOf(Layout.AnchorPoint);
			float scaleHeight = gauge.RenderingSystem.DeterminePixelSize(AppliedSize);
			// If characters at this scale would be taller than the view box, scaleHeight shrinks
			// so that Appearance × unitaryScale equals the view box height; for example,
			// Appearance 2, 4.75 cells, scaleHeight 100 and height 40 give scaleHeight 95 and
			// unitaryScale 20.
			if (characterManager.Appearance*(scaleHeight/sizeInChar) > gauge.RenderingSystem.ViewBox.Height)
				scaleHeight = gauge.RenderingSystem.ViewBox.Height*sizeInChar/characterManager.Appearance;

			//inverse y axe, because gdiplus y between 0 and MaxHeight
			float unitaryScale = scaleHeight/sizeInChar;
			// All characters go into one child node, so a single ScalingRatio converts unit cell
			// coordinates into pixels.
			ElementNode digitMasurements = new ElementNode();
			RootNode.Children.Add(digitMasurements);
			float posY = 0;
			foreach (char c in digitValue)
			{
				// Allowed characters are built as digits and placed half a gap left of the current
				// position without advancing it; other characters go through RenderUnsupported and
				// advance posY by one cell plus the gap.
				if (DigitalAdapter.IsAllowed(c))
				{
					ElementNode charMeasure = characterManager.BuildDigit(c);
					charMeasure.Location = new PointF(posY - DistanceBetweenSegments/2, 0);
					digitMasurements.Children.Add(charMeasure);
				}
				else
				{
					ElementNode charMeasure = characterManager.RenderUnsupported(c);
					charMeasure.Location = new PointF(posY, 0);
					digitMasurements.Children.Add(charMeasure);
					posY++;

					posY += DistanceBetweenSegments;
				}
			}
			digitMasurements.Size = unitaryScale;
			// The tree's Y axis points up: the group goes down by the scaled character height, so the
			// row's top edge lands on the root node's origin (the box's top-left corner).
			digitMasurements.Location = new PointF(0, -characterManager.Appearance*unitaryScale);

			// LabelPlacement receives the row's size, scaleHeight wide and one scaled character
			// high, and ComputeOffset derives the root node's position from it and the Layout.
			LabelPlacement box = new LabelPlacement(this,
			                                        new SizeF(scaleHeight, unitaryScale *
			                                                               characterManager.Appearance),
			                                        PointF.Empty);
			RootNode.Location = box.ComputeOffset();
		}

		#endregion

		#region Helpers Methods

		CharacterSets IDigitalContainer.SupportedCharacterSet
		{
			get { return DigitalAdapter.GetCharacterSet(); }
		}

		bool IDigitalContainer.SupportCharacter(char c)
		{
			// A character counts as supported when the style's mapping has an entry for it or the
			// adapter allows it.
			return Mapping[c] != null ||
			       DigitalAdapter.IsAllowed(c);
		}

		#endregion
	}
}
