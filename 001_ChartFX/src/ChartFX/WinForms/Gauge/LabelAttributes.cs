/*
 * Label appearance settings. Each of the four properties holds a local value, and a bit in
 * m_modifiedProperties marks the values that were set explicitly. When the parent is a Tickmark
 * with a TickmarkLink, an unset property is read from that linked tickmark's label, and that label
 * can in turn defer to its own link. The ShouldSerialize and Reset pairs use the same bits to
 * decide whether a value is persisted and to return a property to inheriting. SerializeImpl saves
 * or restores the bits together with the raw fields, and every setter marks its bit and
 * invalidates the related gauge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Specifies collection of parameters that specifies look of a Label that can be obtained by
	/// either <see cref="Tickmark.Label"/> or <see cref="AngularGauge.Labels"/> property
	/// </summary>
	[TypeConverter(typeof(GaugePropertyConverter))]
	public sealed class LabelAttributes : BaseColorable, IViewable, IHasPosition, IHasGaugeFont, IPersistable
	{
		/// <summary>
		/// Provides label orientation default value and member name constants
		/// </summary>
		const LabelOrientation Orientation_DefaultValue = LabelOrientation.Horizontal;
		/// <summary>
		/// Provides label position default value and member name constants
		/// </summary>
		const Position Position_DefaultValue = Position.Top;
		/// <summary>
		/// Provides custom margin default value
		/// </summary>
		const float PositionCustom_DefaultValue = 0F;

		/// <summary>
		/// Value returned by the <see cref="DefaultVisible"/> property.
		/// </summary>
		readonly bool m_bDefaultVisible;

		#region member vars

		/// <summary>
		/// Orientation of label text
		/// </summary>
		LabelOrientation m_orientation;

		/// <summary>
		/// Position of label relative to related tickmark
		/// </summary>
		Position m_position = Position_DefaultValue;

		/// <summary>
		/// Custom margin relative to position
		/// </summary>
		float m_positionCustom = PositionCustom_DefaultValue;

		/// <summary>
		/// Font properties of label text
		/// </summary>
		GaugeFont m_gaugeFont;

		#endregion // member vars

		/// <summary>
		/// <see cref="ILabeledElement"/> object that has an interface link with this instance of the LabelAttributes
		/// </summary>
		readonly ILabeledElement m_parent;

		internal LabelAttributes(ILabeledElement parent, bool defaultVisible)
		{
			m_parent = parent;
			m_bDefaultVisible = defaultVisible;
			m_orientation = Orientation_DefaultValue;
		}

		/// <summary>
		/// A set bit means the local field overrides the linked label. A clear bit means the value
		/// is inherited whenever LabelLink is not null. Only setters set bits, Reset methods clear
		/// them, and SerializeImpl may replace the whole set.
		/// </summary>
		PropertyTypes m_modifiedProperties;

		#region ShouldSerializeXXX() and ResetXXX() methods by PropertyTypes

		#region Font
		/// <summary>
		/// Returns true if <see cref="Font"/> property value should be persisted.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Font"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont() { return m_gaugeFont != null; }
		/// <summary>
		/// Determines whether <b>Font</b> property obtain its value from parent.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Font"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedFont()
		{
			// The Font getter uses this test to decide whether to defer to the linked label. With
			// no link it is always false.
			return LabelLink != null && (m_modifiedProperties & PropertyTypes.Font) == 0;
		}
		/// <summary>
		/// Resets the <see cref="Font"/> property value.
		/// </summary>
		/// <seealso cref="Font"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			Font = null;
			m_modifiedProperties &= ~PropertyTypes.Font;
		}
		#endregion // Font

		#region Orientation
		/// <summary>
		/// Determines whether <b>Orientation</b> property obtain its value from parent.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Orientation"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool IsLinkedOrientation()
		{
			// True only when a link exists and Orientation was never set or was reset since it was
			// last set.
			return (LabelLink != null) && ((m_modifiedProperties & PropertyTypes.Orientation) == 0);
		}
		/// <summary>
		/// Returns true if <see cref="Orientation"/> property value should be persisted.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Orientation"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeOrientation()
		{
			// Without a link, only a value other than the default counts, so an explicit
			// Horizontal is not persisted. With a link, any explicitly set value is persisted,
			// even Horizontal, because otherwise it would be read back as inherited.
			if( LabelLink == null )
				return m_orientation != LabelOrientation.Horizontal;
			return !IsLinkedOrientation();
		}
		/// <summary>
		/// Resets the <see cref="Orientation"/> property value.
		/// </summary>
		/// <seealso cref="Orientation"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOrientation()
		{
			// The setter marks the Orientation bit, so the bit is cleared after it. Doing it in
			// the other order would leave the property overriding its link.
			Orientation = LabelOrientation.Horizontal;
			m_modifiedProperties &= ~PropertyTypes.Orientation;
		}
		#endregion // Orientation

		#region Position
		/// <summary>
		/// Determines whether <b>Position</b> property obtain its value from parent.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Position"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool IsLinkedPosition()
		{
			return (LabelLink != null) && ((m_modifiedProperties & PropertyTypes.Position) == 0);
		}
		/// <summary>
		/// Returns true if <see cref="Position"/> property value should be persisted.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Position"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializePosition()
		{
			if( LabelLink == null )
				return m_position != Position.Top;
			return !IsLinkedPosition();
		}
		/// <summary>
		/// Resets the <see cref="Position"/> property value.
		/// </summary>
		/// <seealso cref="Position"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetPosition()
		{
			// Same order as ResetOrientation: store Top through the setter, then clear the bit so
			// the linked value applies again.
			Position = Position.Top;
			m_modifiedProperties &= ~PropertyTypes.Position;
		}
		#endregion // Position

		#region PositionCustom
		/// <summary>
		/// Determines whether <b>PositionCustom</b> property obtain its value from parent.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="PositionCustom"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool IsLinkedPositionCustom()
		{
			return (LabelLink != null) && ((m_modifiedProperties & PropertyTypes.PositionCustom) == 0);
		}
		/// <summary>
		/// Returns true if <see cref="PositionCustom"/> property value should be persisted.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="PositionCustom"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializePositionCustom()
		{
			// Compares directly with the default of 0 when there is no link. Otherwise the value
			// is persisted only when it is explicitly set.
			if( LabelLink == null )
				return m_positionCustom != PositionCustom_DefaultValue;
			return !IsLinkedPositionCustom();
		}
		/// <summary>
		/// Resets the <see cref="PositionCustom"/> property value.
		/// </summary>
		/// <seealso cref="PositionCustom"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetPositionCustom()
		{
			// The setter flags PositionCustom, so the following line removes the flag and the
			// property inherits again when a link exists.
			PositionCustom = PositionCustom_DefaultValue;
			m_modifiedProperties &= ~PropertyTypes.PositionCustom;
		}
		#endregion // PositionCustom

		#endregion // ShouldSerializeXXX() and ResetXXX() methods by PropertyTypes

		/// <summary>
		/// The base class is serialized first. The persistence wrapper then receives a
		/// PropertyAccessor, which exposes the modified bits as an integer index.
		/// </summary>
		protected override void SerializeImpl( bool bSaving, IPersistBase pers )
		{
			base.SerializeImpl( bSaving, pers );

			IPersistBase data = PersistenceProxy.Wrap( new PropertyAccessor( this ), bSaving, pers );
			// Each call returns the loaded value when reading and the current value when saving,
			// and the third argument is the default. Assigning the fields directly, not through
			// the setters, keeps loading from marking bits or invalidating the gauge.
			m_modifiedProperties = ( PropertyTypes ) data.Serialize( "ModifiedProperties", m_modifiedProperties, PropertyTypes.None );
			m_gaugeFont = ( GaugeFont ) data.Serialize( "Font", m_gaugeFont, null, default( ObjFlags ) );
			m_orientation = ( LabelOrientation ) data.Serialize( "Orientation", m_orientation, Orientation_DefaultValue );
			m_position = ( Position ) data.Serialize( "Position", m_position, Position_DefaultValue );
			// The ref overload writes the loaded value straight into the field.
			data.Serialize( "PositionCustom", ref m_positionCustom, PositionCustom_DefaultValue );
		}

		#region Public properties

		/// <summary>
		/// Gets or sets a <see cref="ILabeledElement"/> that has an interface link with the current instance of the LabelAttribute
		/// </summary>
		/// <remarks>This property is mainly used by the designer</remarks>
		internal ILabeledElement Parent
		{
			get { return m_parent; }
		}

		/// <summary>
		/// Only a Tickmark parent whose TickmarkLink is set gives a link. Any other parent gives
		/// null.
		/// </summary>
		internal override IViewable ViewableLink
	    {
	        get
	        {
                // Return a viewable that belong to a parent tickmark in prior of tickmark tickmark which it belongs to
	            var tickmark = m_parent as Tickmark;
                if (tickmark != null && tickmark.TickmarkLink != null) 
                    return tickmark.TickmarkLink.Label;
	            return null;
	        }
	    }

		/// <summary>
		/// Gets the label attributes from which unmodified values are obtained.
		/// </summary>
		internal LabelAttributes LabelLink
		{
			// Null whenever ViewableLink is null, which turns off inheritance for all four
			// properties at once.
			get { return ( LabelAttributes ) ViewableLink; }
		}

        /// <summary>
        /// Color follows a different chain from the other properties. A non-empty Color on the
        /// tickmark's RelatedBaseSection.Tickmarks takes priority, then the linked tickmark's
        /// label, then nothing.
        /// </summary>
        internal override IColorable ColorableLink
        {
            get
            {
                // Return a colorable that belong to a parent tickmark in prior of tickmark tickmark which it belongs to
                var tickmark = m_parent as Tickmark;
                if (tickmark != null)
                {
                    if (tickmark.RelatedBaseSection.Tickmarks.Color != Color.Empty)
                        return tickmark.RelatedBaseSection.Tickmarks;

                    if (tickmark.TickmarkLink != null)
                        return tickmark.TickmarkLink.Label;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets or sets the value that determines whether this object is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is total visible; otherwise, <c>false</c>.
        /// </value>
        protected internal override bool DefaultVisible
        {
            get
            {
                return m_bDefaultVisible;
            }
        }

        internal override BaseGauge RelatedGauge
        {
            get
            {
                return m_parent.RelatedGauge;
            }
        }

	    /// <summary>
		/// Specifies the alignment of text around a tickmark depending on its <b>Position</b> property.
		/// </summary>
		[NotifyParentProperty( true )]
		[EldevexCategory( EldevexCategoryType.Appearance )]
		[TypeConverter( typeof( ScaleKindConverter ) )]
		[LocalizedDescription( "LabelAttributes.Orientation" )]
		public LabelOrientation Orientation
		{
			get
			{
				// When linked, the value comes from the linked label's own getter, so inheritance
				// follows the chain until it reaches a label that has the property set or has no
				// link.
				return IsLinkedOrientation() ? LabelLink.Orientation : m_orientation;
			}
			set
			{
				// Validation runs before the bit and the field change, so neither is touched
				// before the value is checked.
				EnumStrings.Validate( value );
				m_modifiedProperties |= PropertyTypes.Orientation;
				m_orientation = value;
				// Any change forces the owning gauge to repaint with the new layout.
				InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// Specifies the position that is quaranteed ( if <b>m_positionCustom</b> equals 0 ) to be free of corresponding tickmark
		/// of the angular scale relative to which this label is produced.
		/// </summary>
		[NotifyParentProperty( true )]
		[RefreshProperties( RefreshProperties.All )]
		[TypeConverter( typeof( PositionConverter ) )]
		[LocalizedDescription( "LabelAttributes.Position" )]
		[EldevexCategory( EldevexCategoryType.Appearance )]
		public Position Position
		{
			get
			{
				// Same pattern as Orientation: while linked and unmodified, the local m_position
				// is ignored even though it holds Top.
				return IsLinkedPosition() ? LabelLink.Position : m_position;
			}
			set
			{
				EnumStrings.Validate( value );
				m_modifiedProperties |= PropertyTypes.Position;
				m_position = value;
				InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// Overrides <b>Position</b> and moves the label on additional <b>m_positionCustom</b> distance
		/// determined for inner and outer types using a value from interval [-1.0, 1.0] and for corresponding
		/// scale's factor for center type.
		/// </summary>
		[TypeConverter( typeof( SingleStateConverter ) )]
		[Editor( "ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof( UITypeEditor ) )]
        [Percentage(-2, 2)]
		[NotifyParentProperty( true )]
		[EldevexCategory( EldevexCategoryType.Appearance )]
		[DefaultValue( PositionCustom_DefaultValue )]
		[LocalizedDescription( "LabelAttributes.PositionCustom" )]
		public float PositionCustom
		{
			get
			{
				// No validation is done on set, so any float is stored as given.
				return IsLinkedPositionCustom() ? LabelLink.PositionCustom : m_positionCustom;
			}
			set
			{
				m_modifiedProperties |= PropertyTypes.PositionCustom;
				m_positionCustom = value;
				InvalidateRelatedGauge();
			}
		}

		/// <summary>
		/// Specifies the font properties of the current section.
		/// </summary>
		[EldevexCategory( EldevexCategoryType.Appearance )]
		[TypeConverter( typeof( GaugeFontStateConverter ) )]
		[NotifyParentProperty( true )]
		[LocalizedDescription( "LabelAttributes.Font" )]
		public GaugeFont Font
		{
			get
			{
				// There are three fallbacks in order: the linked label, then the local font, then
				// the gauge font when the local font is null. For example, after ResetFont with no
				// link, this returns RelatedGauge.Font.
				if( IsLinkedFont() )
					return LabelLink.Font;
				if( m_gaugeFont == null && RelatedGauge != null )
					return RelatedGauge.Font;
				return m_gaugeFont;
			}
			set
			{
				// The label owns its font, so the previous font is disposed before it is replaced.
				// A font passed in becomes owned in the same way.
				if( m_gaugeFont != null && !ReferenceEquals( m_gaugeFont, value ) )
					m_gaugeFont.Dispose();
				m_modifiedProperties |= PropertyTypes.Font;
				m_gaugeFont = value;
				InvalidateRelatedGauge();
			}
		}

		#endregion Public properties

		internal override PaletteKind PaletteTarget
		{
			get
			{
				return PaletteKind.Label;
			}
		}

		/// <summary>
		/// Adapter that lets the persistence wrapper read and write the modified bits as an integer
		/// index and reach the owning LabelAttributes.
		/// </summary>
		sealed class PropertyAccessor : IPersistableItem
		{
			readonly LabelAttributes m_owner;

			public PropertyAccessor( LabelAttributes owner )
			{
				m_owner = owner;
			}

			int IPersistableItem.GetIndex()
			{
				return ( int ) m_owner.m_modifiedProperties;
			}

			void IPersistableItem.SetIndex( int index )
			{
				m_owner.m_modifiedProperties = ( PropertyTypes ) index;
			}

			IPersistable IPersistableItem.GetPersistable()
			{
				return m_owner;
			}

			Type IPersistableItem.GetItemType()
			{
				// Reports the PropertyTypes enum type, so the stored index can be converted back
				// into flags.
				return m_owner.m_modifiedProperties.GetType();
			}
		}

		/// <summary>
		/// Distinct powers of two, so the flags combine in one value. None means every property
		/// inherits from the link.
		/// </summary>
		[Flags]
		private enum PropertyTypes
		{
			None = 0,
			Font = 1,
			Orientation = 2,
			Position = 4,
			PositionCustom = 8,
		}
	}
}
