/*
 * Groups the major, medium and minor Tickmark objects of one section with a shared value format,
 * and supplies their automatic major step. The tickmarks are stored in an array where slot i holds
 * the tickmark of kind (HitTestKind)i, so every lookup casts the kind to an index. For a scale
 * Section the set links to the scale's own TickmarkSet for format, visibility and color; custom
 * sections have no link. Automatic major steps come from a lazily created Calculator under a
 * computation mode whose changes are tracked by a flag. BuildItems turns a laid-out scale into a
 * tree of element nodes grouped by tickmark kind, with a custom or formatted label per tick.
 */
namespace ChartFX.WinForms.Gauge
{
	using System;
	using System.Drawing.Design;
	using System.ComponentModel;
    using System.ComponentModel.Design;
	using System.Runtime;
	using System.Runtime.CompilerServices;
    using SysaVo.ChartFX.Base;
    using ChartFX.WinForms.Gauge.Primitives;
    using ChartFX.WinForms.Gauge.Designer;
    using ChartFX.WinForms.Gauge.Customization;

    /// <summary>
    /// Provides settings for a section's tickmarks.
    /// </summary>
    /// <example>
    /// The example below sets the tickmarks for the sections described in the following examples: <see cref="Scale.Section"/> and <see cref="Scale.CustomSection"/>.		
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
    public sealed class TickmarkSet : BaseElement, IHasFormat
    {
		private const StepComputationMode defMajorAutoStepComputationMode = StepComputationMode.Strict;

		/// <summary>
		/// Length of the tickmark array; the three tickmarks get the kind values 0, 1 and 2, as the
		/// constructor creates them.
		/// </summary>
		internal const int TickmarkCount = 3;

        private readonly Tickmark[] tickmarks;
        private readonly ValueFormat format;
        private readonly BaseSection section;
        private StepComputationMode majorAutoStepComputationMode;
        /// <summary>
        /// Set only when the mode setter receives a different value; cleared by the reset methods
        /// or through the HasMajorAutoStepComputationModeChanged setter.
        /// </summary>
        private bool hasMajorAutoStepComputationModeChanged;
        /// <summary>
        /// Created on first use by the Calculator property and dropped by UnlinkMainEntities.
        /// </summary>
        private Calculator calculator;

		internal TickmarkSet(BaseSection section)
		{
			this.section = section;
			this.format = new ValueFormat(this);
			this.tickmarks = new Tickmark[TickmarkCount];
			for (int i = 0; i < TickmarkCount; i++)
				this.tickmarks[i] = new Tickmark(section, (HitTestKind)i);
			this.majorAutoStepComputationMode = defMajorAutoStepComputationMode;
		}

		#region Serialization

		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			// Format is written first, then each tickmark under the text name of its kind, in
			// array order.
			pers.Serialize("Format", this.format, null, ObjFlags.SubObject);
            for (int i = 0; i < tickmarks.Length; i++) 
			{
                Tickmark tickmark = tickmarks[i];
				pers.Serialize(EnumStrings.ToText(tickmark.Type), tickmark, null, ObjFlags.SubObject);
			}
		}

		#endregion

		internal override BaseGauge RelatedGauge
		{
			get { return section.RelatedGauge; }
		}
		
		/// <summary>
		/// Returns the first visible tickmark in the order major, medium, minor, or null if none of
		/// them is visible.
		/// </summary>
		internal Tickmark ChooseLowestStep() 
		{
			Tickmark lowestStep = null;
			foreach (Tickmark mark in GetTickmarksByExistence()) 
			{
				if (mark.Visible) 
				{
					lowestStep = mark;
					break;
				}
			}    
			return lowestStep;
		}

		internal Tickmark[] GetTickmarksByExistence() 
		{
			// A new array is built on each call, so callers may reorder it without touching the
			// stored tickmarks.
			Tickmark[] sortedTickmarks = new Tickmark[TickmarkCount];
			sortedTickmarks[0] = Major;
			sortedTickmarks[1] = Medium;
			sortedTickmarks[2] = Minor;
			return sortedTickmarks;
		}
		
		internal Tickmark[] GetTickmarksByFrequency() 
		{
			Tickmark[] sortedTickmarks = new Tickmark[TickmarkCount];
			sortedTickmarks[0] = Minor;
			sortedTickmarks[1] = Medium;
			sortedTickmarks[2] = Major;
			return sortedTickmarks;
		}


		/// <summary>
		/// Compares kind values in reverse: a lower of kind value 0 and a higher of kind value 2
		/// give 2.CompareTo(0), a positive result, so a sort using it orders tickmarks by
		/// descending kind value.
		/// </summary>
		internal static int CompareSteps(Tickmark lower, Tickmark higher)
		{
			return ((int)higher.Type).CompareTo((int)lower.Type);
		}

		internal Tickmark GetTickmark(HitTestKind type)
		{
			// No range check; a kind whose integer value falls outside 0 to 2 throws
			// IndexOutOfRangeException.
			return tickmarks[(int)type];
		}

		#region Properties

        /// <summary>
        /// Provides settings for configuring major tickmarks.
        /// </summary>
		[LocalizedDescription("TickmarkSet.Major")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]        
        public Tickmark Major 
		{
			get { return tickmarks[(int) HitTestKind.Major]; }
		}

        /// <summary>
        /// Provides settings for configuring medium tickmarks.
        /// </summary>
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("TickmarkSet.Medium")]
        public Tickmark Medium 
		{
			get { return tickmarks[(int) HitTestKind.Medium]; }
		}

        /// <summary>
        /// Provides settings for configuring minor tickmarks.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("TickmarkSet.Minor")]
        [NotifyParentProperty(true)]
        public Tickmark Minor 
		{
			get { return tickmarks[(int) HitTestKind.Minor]; }
		}

        /// <summary>
        /// Provides settings for configuring formatting.
        /// </summary>
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Behavior)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]        
		[LocalizedDescription("TickmarkSet.Format")]
        public ValueFormat Format
        {
            get { return format; }
        }
		
		#endregion

        #region IHasFormat

        IHasFormat IHasFormat.FormatLink
        {
            get 
            { 
                // custom sections don't inherit from the scale
                Section scaleSection = section as Section;
                if (scaleSection == null)
                    return null;
                return scaleSection.RelatedScale.Tickmarks;
            }
        }

        BaseSection IHasFormat.RelatedBaseSection
        {
            get { return section; }
        }

        #endregion

        #region IViewable
        internal override IViewable ViewableLink
        {
            get 
            {
                // custom sections don't inherit from the scale
                Section scaleSection = section as Section;
                if (scaleSection == null)
                    return null;
                return scaleSection.RelatedScale.Tickmarks;
            }
        }
        #endregion
        
        #region IColorable

        internal override IColorable ColorableLink
        {
            get 
            {
                // Null for custom sections, and also when the scale's set does not implement
                // IColorable.
                return ViewableLink as IColorable;
            }
        }
        
        internal override PaletteKind PaletteTarget
        {
            // The set itself has no palette entry; each Tickmark maps its own kind.
            get { return PaletteKind.None; }
        }

        #endregion

        #region Automatic Step

	    private Calculator Calculator 
	    {
		    get 
		    {
		        // Built once from the owning section and reused until UnlinkMainEntities clears
		        // it.
		        if (calculator == null)
		            calculator = new Calculator(section);
				return calculator;
		    }
	    }

        // AreBestAndSecondToBestMajorStepEqual()
        internal bool AreBestAndSecondToBestMajorStepEqual 
		{
			get 
			{
				return Calculator.TestBestStepsEquality();
			}
	    }
	    
        // IsStepRemainderAwayFromZero()
        internal bool IsStepRemainderAwayFromZero 
		{
			get 
			{
				return Calculator.TestRemainderIsNotZero(MajorAutoStepComputation);
			}
	    }
	    
        // ComputeOptimumMajorTickmarkStep()
		public double ComputeOptimumMajorTickmarkStep() 
		{
			// Tickmark.AppliedStep calls this for automatic major steps, under the current
			// MajorAutoStepComputation mode.
			return Calculator.ComputeOptimumMajorTickmarkStep(MajorAutoStepComputation);
		}

        // MajorAutoStepComputation
		internal StepComputationMode MajorAutoStepComputation 
		{ 
			get { return majorAutoStepComputationMode; } 
			set
			{
				// Assigning the current mode again leaves the changed flag untouched.
				if (majorAutoStepComputationMode != value)
				{
					majorAutoStepComputationMode = value;
					hasMajorAutoStepComputationModeChanged = true;
				}
			}
		}

        // ResetMajorAutoStepComputationMode()
		internal void ResetMajorAutoStepComputationMode() 
		{
			// Restores Strict and clears the flag; going through the setter instead would mark the
			// mode as changed.
			majorAutoStepComputationMode = defMajorAutoStepComputationMode;
			hasMajorAutoStepComputationModeChanged = false;
		}
        
        // HasMajorAutoStepComputationModeChanged
        internal bool HasMajorAutoStepComputationModeChanged
        {
            get { return hasMajorAutoStepComputationModeChanged; }
            set { hasMajorAutoStepComputationModeChanged = value; }
        }

       
		// UnlinkMainEntities()
		internal void UnlinkMainEntities() 
		{
			majorAutoStepComputationMode = defMajorAutoStepComputationMode;
			hasMajorAutoStepComputationModeChanged = false;
			// Also drops the calculator, so the next automatic step request builds a new one from
			// the section.
			calculator = null;			
		}
		
		#endregion Automatic Step

        #region Items

        /// <summary>
        /// Holds one object per tickmark kind, indexed by the kind's integer value; BuildItems uses
        /// it to remember each kind's group node.
        /// </summary>
        internal class AutoStepValues {
            private readonly object[] tickmarkValues;

            public AutoStepValues() 
            {
                tickmarkValues = new object[TickmarkCount];
            }
            public object this[Tickmark tickmark] 
            {
                get 
                {
                    return this[tickmark.Type];
                }
                set 
                {
                    this[tickmark.Type] = value;
                }
            }
            public object this[HitTestKind index] 
            {
                get 
                {
                    return tickmarkValues[(int)index];
                }
                set 
                {
                    tickmarkValues[(int)index] = value;
                }
            }
        }

        internal void BuildItems(RenderEventArgs args, ScaleLayout viewableArea) 
		{
            // A fresh table on every call, so each build creates new group nodes and appends them
            // to RootNode.
            AutoStepValues propertyList = new AutoStepValues();

            foreach (TickLayout pixel in viewableArea) 
            {
				if (pixel.Tickmark.RelatedBaseSection != this.section)    // exclude external tickmarks due to sibling section overlaps
					continue; 
                Tickmark tickmark = pixel.Tickmark;

                string label = null;
                // Ticks with hidden labels keep a null label; otherwise a custom label for the
                // tick's value takes precedence over the section format.
                if (tickmark.Label.Visible) 
                {
                    label = section.RelatedScale.CustomLabels[pixel.Value];
                    if (label == null)
                        label = Format.FormatValue(pixel.Value);
                }

                ElementNode node = new ElementNode();

                // The first tick of each kind creates that kind's group node under RootNode, so
                // groups appear in the order in which their kinds first occur in the layout.
                if (propertyList[pixel.Tickmark] == null) 
                {
                    ElementNode tickmarkType = new ElementNode();
                    propertyList[pixel.Tickmark] = tickmarkType;
                    RootNode.Children.Add(tickmarkType);
                }
                ((ElementNode)propertyList[pixel.Tickmark]).Children.Add(node);

                // Each tick becomes a property item holding its node, label, distance and value,
                // and the builder's Build is then called with the layout entry and the render
                // arguments.
                LabelItemBuilder item = new LabelItemBuilder(new PropertyItem(node, label, pixel.Distance, pixel.Value));
                item.Build(pixel, args);
			}
		}
		#endregion
	}
}
