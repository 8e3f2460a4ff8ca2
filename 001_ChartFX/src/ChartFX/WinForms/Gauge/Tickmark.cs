/*
 * Describes one kind of tickmark (major, medium or minor, chosen by a HitTestKind) for a section
 * of a gauge scale, and draws it. Each setting (style, step, position, custom position, size)
 * keeps a raw value plus a bit in a modification mask. While that bit is clear and the section is
 * a scale Section, the getter returns the value of the scale's tickmark of the same kind instead.
 * Setters store the raw value, set the bit and invalidate the gauge; Reset methods go through the
 * setter and then clear the bit, so the setting follows the scale again. A negative step means
 * automatic spacing: the major step comes from the section's TickmarkSet, and medium and minor
 * steps are halves of the next larger kind, or zero.
 */
namespace ChartFX.WinForms.Gauge
{
	using System;
	using System.Drawing;
    using System.Drawing.Design;
	using System.ComponentModel;
    using System.ComponentModel.Design;
	using System.Runtime;
	using System.Runtime.CompilerServices;
    using SysaVo.ChartFX.Base;
    using ChartFX.WinForms.Gauge.Primitives;
    using ChartFX.WinForms.Gauge.Designer;
    using ChartFX.WinForms.Gauge.Customization;
    using ChartFX.WinForms.Gauge.HitDetection;
	
	/// <summary>
	/// Provides information on rendering the tickmarks of a <see cref="BaseSection"/>.
	/// </summary>
	/// <remarks>
	/// Unlike other settings, the tickmarks are configured in this manner (as opposed to ways like Section.TickmarkStyle and Section.TickmarkStep) because multiple tickmark types must be configurable and manipulated concurrently.
	/// </remarks>
	/// <example>
	/// The examples below set the tickmarks for the sections described in the following examples: <see cref="Scale.Section"/> and <see cref="Scale.CustomSection"/>.
	/// <code>
	/// // Scale.Section     
    /// scale.Section.Tickmarks.Major.Style = TickmarkStyle.Tickmark01_1;
	/// scale.Section.Tickmarks.Major.Step = 1;
	/// scale.Section.Tickmarks.Medium.Style = TickmarkStyle.Tickmark02_1;
	/// scale.Section.Tickmarks.Medium.Step = 0.5;
	/// scale.Section.Tickmarks.Minor.Style = TickmarkStyle.Tickmark02_1;
	/// scale.Section.Tickmarks.Minor.Step = 0.1;
	/// 
	/// // Scale.CustomSection         
	/// CustomSection csWarning = (CustomSection) scale.CustomSections["csWarning"];
	/// csWarning.Tickmarks.Major.Style = TickmarkStyle.Tickmark01_1;
	/// csWarning.Tickmarks.Medium.Style = TickmarkStyle.Tickmark02_1;
	/// csWarning.Tickmarks.Minor.Style = TickmarkStyle.Tickmark02_1;
	/// </code>
	/// </example>
    [TypeConverter(typeof(GaugePropertyConverter))]
    public sealed class Tickmark : BaseColorable, ILabeledElement
    {
		/// <summary>
		/// One bit per setting; a set bit means the setting was assigned on this object and no
		/// longer follows TickmarkLink.
		/// </summary>
		[Flags()]
		private enum PropertyTypes
		{
			None = 0,
			Style = 0x01,
			Step = 0x02,
			Position = 0x04,
			PositionCustom = 0x08,
			Size = 0x10,
		}

		// defaults
        private const float defSize = 0f;
        private const Position defPositionEnum = Position.Center;
        /// <summary>
        /// Any negative step marks the step as automatic (see IsAutoStep), so -1 is the automatic
        /// default rather than a spacing.
        /// </summary>
        private const double defStep = -1;
		
		private double step;
        private BaseSection section;
        /// <summary>
        /// Which of the three kinds this object is; it picks the defaults, the palette entry, the
        /// linked scale tickmark and the name under which TickmarkSet persists it.
        /// </summary>
        private HitTestKind type;

        /// <summary>
        /// The raw fields are what this object holds itself; the public getters return them only
        /// when the matching modifiedProperties bit is set or there is no link.
        /// </summary>
        private TickmarkStyle rawStyle;
		private float rawSize;
		private Position rawPosition;
        private float rawPositionCustom;
        private PropertyTypes modifiedProperties;
		private readonly LabelAttributes label;

        internal Tickmark(BaseSection section, HitTestKind type)
		{
			this.section = section;
			this.type = type;
			// Only the major kind passes true to its label attributes; medium and minor pass
			// false.
			this.label = new LabelAttributes(this, type == HitTestKind.Major);
			this.rawStyle = DefaultStyle;
			this.rawSize = DefaultSize;
			this.rawPosition = Position.Center;
			// Starting the step at defStep leaves a new tickmark on automatic spacing, and
			// modifiedProperties starts at None, so every setting follows the link until it is
			// assigned.
			this.step = defStep;
		}

        #region IHasFormat

        IHasFormat ILabeledElement.Formatter
        {
            // Label formatting comes from the owning section's TickmarkSet, which all three kinds
            // share.
            get { return RelatedBaseSection.Tickmarks; }
        }

        #endregion

		internal override BaseGauge RelatedGauge
		{
			get { return section.RelatedGauge; }
		}

        internal BaseSection RelatedBaseSection
        {
            get { return section; }
        }
        
        BaseSection ILabeledElement.RelatedBaseSection
        {
            get { return RelatedBaseSection; }
        }

        internal override IViewable ViewableLink
        {
            get
            {
                // custom sections don't inherit from the scale
                Section scaleSection = section as Section;
                if (scaleSection == null)
                    return null;
                // For a scale Section the link is the scale's TickmarkSet entry of the same kind;
                // TickmarkLink and every IsLinked... check go through this.
                return scaleSection.RelatedScale.Tickmarks.GetTickmark(Type);
            }
        }

        internal override IColorable ColorableLink
        {
            get
            {
                // A color set on the section's TickmarkSet wins; when that color is Color.Empty,
                // coloring falls back to TickmarkLink, which is null for custom sections.
                if (section.Tickmarks.Color != Color.Empty)
                    return section.Tickmarks;
                return TickmarkLink;
            }
        }

		internal override PaletteKind PaletteTarget
		{
			get
			{
				// Any kind other than major and medium maps to the minor palette entry.
				switch (type)
				{
					case HitTestKind.Major:
						return PaletteKind.TickmarkMajor;
					case HitTestKind.Medium:
						return PaletteKind.TickmarkMedium;
					default:
						return PaletteKind.TickmarkMinor;
				}
			}
		}

		internal Tickmark TickmarkLink
		{
			// A null result, which happens whenever the section is not a scale Section, is how the
			// IsLinked... checks detect that there is nothing to inherit from.
			get { return (Tickmark) ViewableLink; }
		}

		#region Overrides

		public override string ToString()
		{
			return String.Format("{0} Tickmark", EnumStrings.ToText(Type));
		}

		#endregion

		#region Serialization

		internal HitTestKind Type
		{
			get { return type; }
		}
        
		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			pers.Serialize("Label", this.label, null, ObjFlags.SubObject);
            // The proxy gets a ModifiedPropertiesItem so it can read and write this tickmark's
            // mask while the settings below are persisted.
            IPersistBase hMain = PersistenceProxy.Wrap(new ModifiedPropertiesItem(this), bSaving, pers);
			// The mask is handled before the raw values, and the values are written straight into
			// the fields, so loading neither sets modification bits nor invalidates the gauge as
			// the setters would.
			this.modifiedProperties = (PropertyTypes) hMain.Serialize("ModifiedProperties", this.modifiedProperties, PropertyTypes.None);
			this.rawPosition = (Position) hMain.Serialize("Position", this.rawPosition, Position.Center);
			hMain.Serialize("PositionCustom", ref this.rawPositionCustom, 0f);
			hMain.Serialize("Size", ref this.rawSize, DefaultSize);
			hMain.Serialize("Step", ref this.step, defStep);
			// Style goes through the shared style helper with the tickmark palette styles,
			// defaulting to the kind's DefaultStyle.
			this.rawStyle = (TickmarkStyle) GaugeUtilities.SerializeStyle(
				bSaving, hMain, this.rawStyle, DefaultStyle, PaletteStyles.Tickmark);
		}

		/// <summary>
		/// Adapter that exposes the owning tickmark's modification mask as an integer index for the
		/// persistence proxy.
		/// </summary>
		private sealed class ModifiedPropertiesItem : IPersistableItem
		{
			private readonly Tickmark tickmark;

			public ModifiedPropertiesItem(Tickmark tickmark)
			{
				this.tickmark = tickmark;
			}

			int IPersistableItem.GetIndex()
			{
				return (int) tickmark.modifiedProperties;
			}

			void IPersistableItem.SetIndex(int value)
			{
				tickmark.modifiedProperties = (PropertyTypes) value;
			}

			IPersistable IPersistableItem.GetPersistable()
			{
				return tickmark;
			}

			System.Type IPersistableItem.GetItemType()
			{
				return tickmark.modifiedProperties.GetType();
			}
		}
		#endregion

        #region Size

		[NotifyParentProperty(true)]
		[LocalizedDescription("TickMark.Size")]
        [TypeConverter(typeof(SingleStateConverter))]
        [Percentage(1f, 5f)]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [EldevexCategory(EldevexCategoryType.Layout)]
        public float Size
        {
            get
            {
                // Follows the scale tickmark until a size is assigned on this object.
                if (IsLinkedSize())
                    return TickmarkLink.Size;
                return rawSize;
            }
            set
            {
				// Zero and negative sizes are rejected, so ResetSize relies on DefaultSize always
				// being positive (0.8 to 1.5).
				if (value <= 0)
					throw new ArgumentException("The size should be greater than zero.");
                rawSize = value;
				modifiedProperties |= PropertyTypes.Size;
				InvalidateRelatedGauge();
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedSize()
		{
			return TickmarkLink != null && (modifiedProperties & PropertyTypes.Size) == 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSize()
		{
			// Without a link, only a size that differs from the kind's default is serialized; with
			// a link, any size assigned here is serialized, even one equal to the default.
			return TickmarkLink == null ? rawSize != DefaultSize : !IsLinkedSize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSize()
		{
			// The setter sets the Size bit and the next line clears it, so the property follows
			// the link again; clearing first would be undone by the setter.
			Size = DefaultSize;
			modifiedProperties &= ~PropertyTypes.Size;
		}

		private float DefaultSize
		{
			get
			{
				// Major gets 1.5, medium 1, and any other kind 0.8.
				switch (Type)
				{
					case HitTestKind.Major:
						return 1.5f;
					case HitTestKind.Medium:
						return 1f;
				}
				return 0.8f;
			}
		}

		private TickmarkStyle DefaultStyle
		{
			get
			{
				// Major and medium share a default style; any other kind gets Tickmark02_1.
				switch (Type)
				{
					case HitTestKind.Major:
						return TickmarkStyle.Tickmark01_1;
					case HitTestKind.Medium:
						return TickmarkStyle.Tickmark01_1;
				}
				return TickmarkStyle.Tickmark02_1;
			}
		}

		#endregion

		#region PositionCustom

		[LocalizedDescription("TickMark.PositionCustom")]
        [NotifyParentProperty(true)]
        [DefaultValue(0f)]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[Percentage(-2f, 2f, 2)]
		[TypeConverter(typeof(SingleStateConverter))]
        public float PositionCustom 
		{
			get
			{
				if (IsLinkedPositionCustom())
					return TickmarkLink.PositionCustom;
				return rawPositionCustom;
			}
			set
			{
				rawPositionCustom = value;
				modifiedProperties |= PropertyTypes.PositionCustom;
				InvalidateRelatedGauge();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedPositionCustom()
		{
			return TickmarkLink != null && (modifiedProperties & PropertyTypes.PositionCustom) == 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePositionCustom()
		{
			// Without a link, only a non-zero offset is serialized.
			return TickmarkLink == null ? rawPositionCustom != 0 : !IsLinkedPositionCustom();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPositionCustom()
		{
			// Same order as ResetSize: the setter marks the bit, then it is cleared.
			PositionCustom = 0;
			modifiedProperties &= ~PropertyTypes.PositionCustom;
		}

		#endregion

		#region Position

		[EldevexCategory(EldevexCategoryType.Layout)]
		[LocalizedDescription("TickMark.Position")]
		[NotifyParentProperty(true)]
        [TypeConverter(typeof(PositionConverter))]
        [RefreshProperties(RefreshProperties.All)]
		public Position Position 
		{
            get
            {
				if (IsLinkedPosition())
					return TickmarkLink.Position;
                return rawPosition;
            }
            set
            {
                // Validation runs before anything is stored or marked as modified.
                EnumStrings.Validate(value);
				rawPosition = value;
				modifiedProperties |= PropertyTypes.Position;
				InvalidateRelatedGauge();
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedPosition()
		{
			return TickmarkLink != null && (modifiedProperties & PropertyTypes.Position) == 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePosition()
		{
			return TickmarkLink == null ? rawPosition != defPositionEnum : !IsLinkedPosition();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPosition()
		{
			Position = defPositionEnum;
			modifiedProperties &= ~PropertyTypes.Position;
		}
		
		#endregion

		#region Label

		[LocalizedDescription("TickMark.Label")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EldevexCategory(EldevexCategoryType.Behavior)]
		[NotifyParentProperty(true)]
		public LabelAttributes Label
		{
			get { return label; }
		}
		#endregion

		#region Step
		/// <summary>
		/// The spacing actually used for layout: the linked tickmark's, an automatic one, or the
		/// explicit Step. For example, with a major step of 10, BestMajorStep 10 and
		/// SecondToBestMajorStep 4, medium is 10/2 = 5 and minor is 5/2 = 2.5. With
		/// SecondToBestMajorStep 6, medium is still 5, but 10 &lt; 12, so minor is 0.
		/// </summary>
		internal double AppliedStep 
		{
			get 
			{
				if (IsLinkedStep())
					return TickmarkLink.AppliedStep;
				else if (IsAutoStep())
				{
					Scale scale = RelatedBaseSection.RelatedScale;
					switch (Type) 
					{
						case HitTestKind.Major:
							// An automatic major step is asked of the owning section's
							// TickmarkSet, which uses its calculator and computation mode.
							return RelatedBaseSection.Tickmarks.ComputeOptimumMajorTickmarkStep();
						case HitTestKind.Medium:
							AutoStepConfig majorMediumAutoStep;
							majorMediumAutoStep = scale.AutoStepConfiguration;
							if (majorMediumAutoStep.BestMajorStep < majorMediumAutoStep.SecondToBestMajorStep) 
								return 0; // no medium tickmarks
							else
								return RelatedBaseSection.Tickmarks.Major.AppliedStep/2;
						default:        // type == HitTestKind.Minor
							AutoStepConfig mediumMinorAutoStep;
							mediumMinorAutoStep = scale.AutoStepConfiguration;
							// Minor has a stricter test than medium: BestMajorStep must be at
							// least twice SecondToBestMajorStep, and it then halves Medium's
							// applied step, which may itself be automatic or explicit.
							if (mediumMinorAutoStep.BestMajorStep < mediumMinorAutoStep.SecondToBestMajorStep * 2f) 
								return 0; // no minor tickmarks
							else		
								return RelatedBaseSection.Tickmarks.Medium.AppliedStep/2;
					}
				}
				else
					return Step;
			}
		}

        [TypeConverter(typeof(DoubleStateConverter))]
		[ValueMode(global::DisplayMode.Auto)]
		[NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("TickMark.Step")]
		public double Step 
		{
			get 
			{
				if (IsLinkedStep())
					return TickmarkLink.Step;
				// Returns the raw value even when it is negative, so an automatic step reads back
				// as -1 here; AppliedStep gives the computed spacing.
				return step;
			}
			set 
			{
				// No range check: any negative value switches to automatic spacing while still
				// setting the Step bit, which stops inheriting the step from the scale.
				step = value;
				modifiedProperties |= PropertyTypes.Step;
				InvalidateRelatedGauge();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedStep()
		{
			return TickmarkLink != null && (modifiedProperties & PropertyTypes.Step) == 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsAutoStep()
		{
			// Uses the raw field and excludes linked steps, so an inherited step is never
			// automatic here; the linked tickmark does its own automatic computation in
			// AppliedStep.
			return step < 0 && !IsLinkedStep();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStep()
		{
			// Without a link, an explicit step is serialized and the automatic default is not.
			return TickmarkLink == null ? !IsAutoStep() : !IsLinkedStep();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStep()
		{
			Step = defStep;
			modifiedProperties &= ~PropertyTypes.Step;
		}
		#endregion

		#region Style

		[StyleEditor(4, 2, 2f)]
		[Editor("ChartFX.Designer.Gauge.StyleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Appearance)]
		[LocalizedDescription("Tickmark.Style")]
		[TypeConverter(typeof(StateKindConverter))]
		public TickmarkStyle Style 
		{
			get
			{
				if (IsLinkedStyle())
					return TickmarkLink.Style;
				return rawStyle;
			}
			set 
			{
				modifiedProperties |= PropertyTypes.Style;
				rawStyle = value;
				InvalidateRelatedGauge();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedStyle()
		{
			return TickmarkLink != null && (modifiedProperties & PropertyTypes.Style) == 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStyle()
		{
			return TickmarkLink == null ? rawStyle != DefaultStyle : !IsLinkedStyle();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			Style = DefaultStyle;
			modifiedProperties &= ~PropertyTypes.Style;
		}
		#endregion

        #region Coloring

		internal DrawingContext Draw(IHitTestTarget parent)
		{
		    // A style of None draws nothing and returns null, which callers must handle.
		    if (Style == TickmarkStyle.None)
                return null;

			// Uses the effective, possibly inherited, Style: it looks up that style's metadata,
			// then the cached GDI entry for its image in the gauge's cache, and creates a shape
			// tied to the given hit-test parent.
			MetaDataTickmark md = ResourceLibrary.Current.GetTickmarkMetaData(Style);
			GdiCacheEntry image = RelatedGauge.Cache.GetEntry(md.Image);
			return image.CreateShape(parent, this);
		}

		#endregion
	}
}
