/*
 * Defines the coloured bands drawn along a gauge scale between a minimum and maximum value. A
 * round variant is placed at a radius and a straight variant at an offset, and typed collections
 * hold them on a scale. A strip learns its scale through IScaleElement.ParentScale, and from that
 * scale gets its gauge and its position in the scale's strip list; that position picks the palette
 * colour used when no alternate colour is set. On each render update the strip replaces its node's
 * children with one ScaleStripRenderer, which reads its settings through a private adapter, while
 * subclasses supply the default thickness and the end value the adapter reports. Every setter
 * stores the new value then invalidates the gauge, and SerializeImpl saves or loads all settings
 * under fixed keys, base class first.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;

using SysaVo.ChartFX.Base;
using System.Drawing;
using System.Drawing.Drawing2D;
using EldevexCategoryType = ChartFX.WinForms.Gauge.Designer.EldevexCategoryType;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// The elements inheriting from the <see cref="Strip"/> class are used to define a colored band within your chart.
    /// </summary>
    /// <remarks>
    /// The minimum and maximum values bind the strip to the chart.
    /// </remarks>
    [TypeConverter(typeof(StripPropertyConverter))]
    public abstract partial class Strip
        : Range, IRangeBar, IScaleElement
    {
        #region fields, constructors

        /// <summary>
        /// These defaults are also passed to the persistence calls and named in DefaultValue
        /// attributes, so changing one changes both the starting value and what the designer and
        /// the serializer treat as the default.
        /// </summary>
        private const HatchStyle DefaultPattern = HatchStyle.BackwardDiagonal;
        private const StripFillType DefaultFillType = StripFillType.Solid;
        private const bool DefaultUseFullRangeForGradient = false;

        /// <summary>
        /// Kept in the range (0, 1] by the Thickness setter; ShouldSerializeThickness,
        /// ResetThickness and the serializer compare it with the subclass's DefaultThickness.
        /// </summary>
        float m_thickness;

        /// <summary>
        /// Color.Empty means no explicit alternate colour. In that case the AlternateColor getter
        /// falls back to a palette colour once the strip sits on a scale that belongs to a gauge.
        /// </summary>
        Color m_alternateColor = Color.Empty;
        private HatchStyle m_pattern = DefaultPattern;
        StripFillType m_fillType = DefaultFillType;

        private bool m_useFullRangeForGradient;

        /// <summary>
        /// Never replaced after construction; callers change the border's settings in place through
        /// the Border property.
        /// </summary>
        readonly BarBorder m_border;

        /// <summary>
        /// Set only through IScaleElement.ParentScale. It is null while the strip is not on a
        /// scale, which makes RelatedScale and RelatedGauge null and the palette number -1.
        /// </summary>
        Scale m_parentScale;

        /// <summary>
        /// Returns the strip's position in its scale's strip collection, so the first strip gets 0
        /// and the third gets 2, while a detached strip gets -1. The number changes when strips are
        /// inserted or removed before this one, so palette-derived colours follow the position
        /// rather than the strip.
        /// </summary>
        private int GetPaletteColorNumber()
        {
            return RelatedScale == null ? -1 : RelatedScale.GetStripes().IndexOfStrip(this);
        }

        #endregion

        #region properties

        /// <summary>
        /// Passes the current palette number, -1 when detached, to
        /// PaletteSet.GetPaletteGaugeElementColor, so the result depends on the strip's position
        /// and not on any stored setting.
        /// </summary>
        internal override PaletteKind PaletteTarget
        {
            get
            {
                return PaletteSet.GetPaletteGaugeElementColor(GetPaletteColorNumber());
            }
        }

        /// <summary>
        /// Reached through the parent scale. It is null for a detached strip, which the
        /// AlternateColor getter checks before asking the gauge for a palette colour.
        /// </summary>
        internal override BaseGauge RelatedGauge
        {
            get
            {
                return m_parentScale != null ? m_parentScale.RelatedGauge : null;
            }
        }

        #endregion

        #region implementation

        /// <summary>
        /// Abstract class implementing strip common functionality.
        /// </summary>
        internal Strip()
            : this(0, 100)
        {
        }

        /// <summary>
        /// Abstract class implementing strip common functionality.
        /// </summary>
        internal Strip(double min, double max)
            : this(min, max, Color.Empty)
        {
        }

        internal Strip(double min, double max, Color color)
            : base(min, max, color)
        {
            m_thickness = DefaultThickness;
            m_border = new BarBorder(this, PaletteKind.StripBorder);
        }

        /// <summary>
        /// Also backs RelatedScale. Assigning it changes the scale, the gauge and the palette
        /// number the strip reports, so the gauge is invalidated right after the field is set.
        /// </summary>
        Scale IScaleElement.ParentScale
        {
            get { return m_parentScale; }
            set
            {
                m_parentScale = value;

                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Runs for both saving and loading, chosen by bSaving: the base range data first, then the
        /// strip's own values under fixed keys. The ref overloads write back into the fields on
        /// load, and the FillType and Pattern calls return the value to store. The keys are how
        /// saved gauges find these values, so they must not be renamed; the Thickness default comes
        /// from the subclass, 0.2 for radial and 0.15 for linear strips.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);

            pers.Serialize("AlternateColor", ref m_alternateColor);
            // The border instance is passed by value, not by ref, so this call never replaces the
            // field itself.
            pers.Serialize("Border", m_border, null, (ObjFlags) 256);
            m_fillType = (StripFillType) pers.Serialize("FillType", m_fillType, StripFillType.Solid);
            m_pattern = (HatchStyle) pers.Serialize("Pattern", m_pattern, DefaultPattern);
            pers.Serialize("Thickness", ref m_thickness, DefaultThickness);
            pers.Serialize("UseFullRangeForGradient", ref m_useFullRangeForGradient, DefaultUseFullRangeForGradient);
        }

        /// <summary>
        /// Rebuilds the strip's render subtree on every update. Children are cleared first, so a
        /// hidden strip leaves nothing drawn and a visible one never ends up with two renderers.
        /// </summary>
        internal override void rootNode_Update(Object sender, RenderEventArgs e)
        {
            RootNode.Children.Clear();

            // Don't draw element if it is not visible.
            if (!Visible)
                return;

            // The adapter holds only a reference to this strip and reads each property when the
            // renderer asks, so later property changes are seen without building a new adapter.
            var visitor = new LeafAdapter(this);
            RootNode.Children.Add(new ScaleStripRenderer(this, visitor, RelatedScale));
        }

        #endregion

        #region public methods and properties

        /// <summary>
        /// Gets or sets the element thickness. The value passed should be a value greater than zero
        /// and smaller or equal to one.
        /// </summary>
        /// <exception cref="InvalidOperationException">The thickness was incorrectly defined.</exception>
        /// <value>The elements thickness in the range between 0 and 1.</value>
        [EldevexCategory(EldevexCategoryType.Layout)]
        [Percentage(0.1f, 1.0f)]
        [NotifyParentProperty(true)] 
        [LocalizedDescription("Strip.Thickness")]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
		public float Thickness
        {
            get { return m_thickness; }
            // Accepts values in (0, 1]: 0.15 and 1 are stored, while 0, negative values and 1.01
            // throw InvalidOperationException and leave the old value in place.
            set
            {
                if (value <= 0 || value > 1)
                {
                    throw new InvalidOperationException("The tickness should be between 0 and 1.");
                }
                m_thickness = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Follows the ShouldSerialize naming pattern that the designer finds by reflection.
        /// Thickness is written only when it differs from this subclass's default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeThickness()
        {
            return Thickness != DefaultThickness;
        }

        /// <summary>
        /// Goes through the setter, so the gauge is invalidated; the defaults of 0.2 and 0.15 both
        /// pass its range check.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetThickness()
        {
            Thickness = DefaultThickness;
        }

        /// <summary>
        /// Returns the same field as IScaleElement.ParentScale and is hidden from designer
        /// serialization and the property grid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal override Scale RelatedScale
        {
            get { return m_parentScale; }
        }

        internal override IColorable Support
        {
            get { return this; }
        }

        internal override bool IsMinValueClose
        {
            get { return true; }
        }

        internal override bool IsMaxValueClose
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Gets the <see cref="BarBorder"/> used by the element level.
        /// Access this property to change the border's actual <see cref="BarBorder.Style"/>.
        /// </summary>
        /// <value>A <see cref="BarBorder"/> which is the border used by the strip.</value>
        /// <seealso cref="BarBorder"/>
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("Strip.Border")]
        public BarBorder Border
        {
            get { return m_border; }
        }

        [LocalizedDescription("Strip.AlternateColor")]
        [TypeConverter(typeof(ColorStateConverter))]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [NotifyParentProperty(true)]
        public Color AlternateColor
        {
            // When no explicit colour is stored and the strip is on a scale of a gauge, returns
            // the gauge's palette colour at the strip's palette number. Otherwise it returns the
            // stored value, which is Color.Empty for a detached strip with no colour set. A
            // palette-derived value is never written back to the field.
            get
            {
                if (m_alternateColor == Color.Empty && RelatedScale != null && RelatedGauge != null)
                {
                    return ((Gauge) RelatedGauge).GetPaletteColor(GetPaletteColorNumber());
                }
                return m_alternateColor;
            }
            set
            {
                m_alternateColor = value;
                InvalidateRelatedGauge();
            }
        }

        private bool IsPaletteAlternateColor
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Checks the field, not the property, so a colour that only comes from the palette is not
        /// serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAlternateColor()
        {
            return m_alternateColor != Color.Empty;
        }

        /// <summary>
        /// Storing Color.Empty brings back the palette fallback in the getter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAlternateColor()
        {
            AlternateColor = Color.Empty;
        }

        [EldevexCategory(EldevexCategoryType.Appearance)]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultPattern)]
        [LocalizedDescription("Strip.Pattern")]
        public HatchStyle Pattern
        {
            get
            {
                return m_pattern;
            }
            set
            {
                m_pattern = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// RefreshProperties.All makes the property grid re-read every property after the fill type
        /// changes.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [EldevexCategory(EldevexCategoryType.Appearance)]
        [LocalizedDescription("Strip.FillType")]
        [DefaultValue(StripFillType.Solid)]
        public StripFillType FillType
        {
            get { return m_fillType; }
            set 
            {
                // The value passes through EnumStrings.Validate before anything is stored or
                // invalidated.
                EnumStrings.Validate(value);
                m_fillType = value;
                InvalidateRelatedGauge();
            }
        }

        [EldevexCategory(EldevexCategoryType.Appearance)]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultUseFullRangeForGradient)]
        [LocalizedDescription("Strip.UseFullRangeForGradient")]
        public bool UseFullRangeForGradient
        {
            get
            {
                return m_useFullRangeForGradient;
            }
            set
            {
                m_useFullRangeForGradient = value;
                InvalidateRelatedGauge();
            }
        }

        #region LeafAdapter

        /// <summary>
        /// Exposes the strip's settings to ScaleStripRenderer through IStripStyle, so the renderer
        /// does not depend on the public strip API. Every method reads the strip's current value
        /// when called.
        /// </summary>
        private class LeafAdapter : IStripStyle
        {
            private readonly Strip m_strip;

            public LeafAdapter(Strip strip)
            {
                m_strip = strip;
            }

            /// <summary>
            /// Passes the thickness through the gauge's rendering system, so the strip must be
            /// attached to a gauge when this is called.
            /// </summary>
            float IStripStyle.GetStartValue()
            {
                return m_strip.RelatedGauge.RenderingSystem.GraphicNorma(m_strip.Thickness) * m_strip.RelatedGauge.RenderingSystem.ScaleFactorRatio;
            }

            /// <summary>
            /// Delegates to the subclass: radial strips return their radius, and linear strips
            /// return a signed value derived from their offset.
            /// </summary>
            float IStripStyle.GetEndValue()
            {
                return m_strip.GetRangeLeafAdapterRadius();
            }

            double IStripStyle.GetMinValue()
            {
                return m_strip.MinValue;
            }

            double IStripStyle.GetMaxValue()
            {
                return m_strip.MaxValue;
            }

            bool IStripStyle.IsVisible()
            {
                return m_strip.UseFullRangeForGradient;
            }

            BarBorder IStripStyle.GetBorder()
            {
                return m_strip.Border;
            }

            /// <summary>
            /// Goes through the AlternateColor property, so the palette fallback applies here too.
            /// </summary>
            Color IStripStyle.GetSecondaryColor()
            {
                return m_strip.AlternateColor;
            }

            /// <summary>
            /// Supplies the main fill colour from AppliedColorImpl, which the base range class
            /// provides.
            /// </summary>
            Color IStripStyle.GetFillColor()
            {
                return m_strip.AppliedColorImpl;
            }

            HatchStyle IStripStyle.GetHatchStyle()
            {
                return m_strip.Pattern;
            }

            StripFillType IStripStyle.GetFillType()
            {
                return m_strip.FillType;
            }
        }

        #endregion
        /// <summary>
        /// The end value the adapter hands to the renderer; each subclass computes it from its own
        /// position setting.
        /// </summary>
        internal abstract float GetRangeLeafAdapterRadius();

        /// <summary>
        /// Per-subclass default thickness, used by ShouldSerializeThickness, ResetThickness and
        /// serialization.
        /// </summary>
        protected abstract float DefaultThickness
        {
            get;
        }
    }

    /// <summary>
    /// Represents a typed collection of strips.
    /// </summary>
    [Editor("ChartFX.Designer.Gauge.StripCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
    public abstract partial class StripCollection : ScaleElementCollection
    {
        internal StripCollection(Scale scale)
            : base(scale)
        {
        }

        /// <summary>
        /// Gives internal code a common Strip view of the items in either typed subclass
        /// collection.
        /// </summary>
        internal Strip StripAt(int index)
        {
            return (Strip) List[index];
        }

        /// <summary>
        /// GetPaletteColorNumber uses this index to pick palette colours, so the order of the
        /// collection decides which palette entry each strip uses.
        /// </summary>
        internal int IndexOfStrip(Strip strip)
        {
            return IndexOfItem(strip);
        }
    }

    /// <summary>
    /// The elements inheriting from the <see cref="RadialStrip"/> class are used to define a colored band within your chart.
    /// </summary>
    /// <remarks>
    /// The <see cref="Strip.MinValue"/> and <see cref="Strip.MaxValue"/> properties bind the strip to the chart.
    /// </remarks>
    public sealed class RadialStrip : Strip
    {
        /// <summary>
        /// Default radius, also passed as the serialization default for Radius.
        /// </summary>
        private const float DefaultDistance = .85f;
        private const float DefaultRadialThickness = .2f;

        private float m_radius = DefaultDistance;

        /// <overloads>
        /// Overloaded. Initializes a new instance of the <see cref="RadialStrip"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialStrip"/> class with sets its minimal and maximal value and fill color.
        /// </summary>
        /// <param name="min">The minimal value.</param>
        /// <param name="max">The maximal value.</param>
        /// <param name="color">The color.</param>
        public RadialStrip(double min, double max, Color color)
            : base(min, max, color)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialStrip"/> class.
        /// </summary>
        /// <param name="min">The minimal value.</param>
        /// <param name="max">The maximal value.</param>
        public RadialStrip(double min, double max)
            : base(min, max)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialStrip"/> class.
        /// </summary>
        public RadialStrip()
        {
        }

        /// <summary>
        /// Saves or loads the radius after the shared strip values, under its own key.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("Radius", ref m_radius, DefaultDistance);
        }

        /// <summary>
        /// Returns the radius unchanged as the adapter's end value.
        /// </summary>
        internal override float GetRangeLeafAdapterRadius()
        {
            return m_radius;
        }

        /// <summary>
        /// Gets or sets the radius of the circle where the strip is drawn.
        /// </summary>
        /// <value>The base radius of the circle where the strip is drawn.</value>
        [EditorAttribute("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [Percentage(0.3f, 1.2f)]
        [DefaultValue(DefaultDistance)]
        [Description("The size of the strip. 100% indicates that the diameter of the strip equals the diameter of the gauge")]
        public float Radius
        {
            get
            {
                return m_radius;
            }
            set
            {
                // Rejects only zero and negative values, with ArgumentException rather than the
                // InvalidOperationException that Thickness throws; values above 1, such as 1.5,
                // are stored.
                if (value <= 0)
                {
                    throw new ArgumentException("The radius should be greater than zero.");
                }
                
                m_radius = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Returns 0.2, which ShouldSerializeThickness, ResetThickness and serialization use for
        /// radial strips.
        /// </summary>
        protected override float DefaultThickness
        {
            get { return DefaultRadialThickness; }
        }
    }

    /// <summary>
    /// Represents a typed collection of <see cref="RadialStrip"/> objects. Contained in the <see cref="Scale"/> class.
    /// </summary>
    public sealed class RadialStripCollection : StripCollection
    {
        /// <summary>
        /// Internal, so only library code creates a collection for a scale.
        /// </summary>
        internal RadialStripCollection(Scale scale)
            : base(scale)
        {
        }

        /// <summary>
        /// Gets the <see cref="RadialStrip"/> in the collection at the specified index.
        /// </summary>
        [NotifyParentProperty(true)]
        public RadialStrip this[int index]
        {
            get
            {
                return (RadialStrip) List[index];
            }
        }

        public int IndexOf(RadialStrip strip)
        {
            return IndexOfStrip(strip);
        }

        public int Add(RadialStrip strip)
        {
            return AddItem(strip);
        }

        public void Insert(int index, RadialStrip strip)
        {
            InsertItem(index, strip);
        }

        public void Remove(RadialStrip strip)
        {
            RemoveItem(strip);
        }

        /// <summary>
        /// Adds the strips one at a time, in array order, through Add. A null array throws when it
        /// is enumerated, and if one add fails partway, the strips added before it stay in the
        /// collection.
        /// </summary>
        public void AddRange(RadialStrip[] stripes)
        {
            foreach (RadialStrip strip in stripes)
            {
                Add(strip);
            }
        }

        public bool Contains(RadialStrip strip)
        {
            return ContainsItem(strip);
        }
    }

    /// <summary>
    /// The elements inheriting from the <see cref="LinearStrip"/> class are used to define a colored band within your chart.
    /// </summary>
    /// <remarks>
    /// The <see cref="Strip.MinValue"/> and <see cref="Strip.MaxValue"/> properties bind the strip to the chart.
    /// </remarks>
    public sealed class LinearStrip : Strip
    {
        /// <summary>
        /// Default offset, also passed as the serialization default for Offset.
        /// </summary>
        private const float DefaultOffset = .25f;
        private const float DefaultLinearThickness = .15f;

        private float m_offset = DefaultOffset;

        /// <overloads>
        /// Overloaded. Initializes a new instance of the <see cref="LinearStrip"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearStrip"/> class with sets its minimal and maximal value and fill color.
        /// </summary>
        /// <param name="min">The minimal value.</param>
        /// <param name="max">The maximal value.</param>
        /// <param name="color">The color.</param>
        public LinearStrip(double min, double max, Color color)
            : base(min, max, color)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearStrip"/> class.
        /// </summary>
        /// <param name="min">The minimal value.</param>
        /// <param name="max">The maximal value.</param>
        public LinearStrip(double min, double max)
            : base(min, max)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearStrip"/> class.
        /// </summary>
        public LinearStrip()
        {
        }

        /// <summary>
        /// Saves or loads the offset after the shared strip values, under its own key.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("Offset", ref m_offset, DefaultOffset);
        }

        [EditorAttribute("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [Percentage(-0.5f, 0.5f, 2)]
        [DefaultValue(DefaultOffset)]
        [Description("The size of the strip. 100% indicates that the diameter of the strip equals the diameter of the gauge")]
        public float Offset
        {
            get
            {
                return m_offset;
            }
            // No range check is made here, so negative offsets are stored as given.
            set
            {
                m_offset = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Returns 0.15, thinner than the radial default of 0.2.
        /// </summary>
        protected override float DefaultThickness
        {
            get
            {
                return DefaultLinearThickness;
            }
        }

        /// <summary>
        /// Multiplies the rendering system's value for the offset by the sign of the negated
        /// offset. Offset 0.25 gives -1 times GraphicNorma(0.25), offset -0.25 gives +1 times
        /// GraphicNorma(-0.25), and offset 0 gives 0. The strip must be attached to a gauge when
        /// this is called.
        /// </summary>
        internal override float GetRangeLeafAdapterRadius()
        {
            return Math.Sign(-Offset) * RelatedGauge.RenderingSystem.GraphicNorma(Offset) * RelatedGauge.RenderingSystem.ScaleFactorRatio;
        }
    }

    /// <summary>
    /// Represents a typed collection of <see cref="LinearStrip"/> objects contained in <see cref="LinearScale"/> class.
    /// </summary>
    public sealed class LinearStripCollection : StripCollection
    {
        /// <summary>
        /// Takes a LinearScale, so linear strip collections are created only for linear scales.
        /// </summary>
        internal LinearStripCollection(LinearScale scale)
            : base(scale)
        {
        }

        /// <summary>
        /// Gets the <see cref="LinearStrip"/> in the collection at the specified index.
        /// </summary>
        [NotifyParentProperty(true)]
        public LinearStrip this[int index]
        {
            get
            {
                return (LinearStrip) List[index];
            }
        }

        public int IndexOf(LinearStrip strip)
        {
            return IndexOfStrip(strip);
        }

        public int Add(LinearStrip strip)
        {
            return AddItem(strip);
        }

        public void Insert(int index, LinearStrip strip)
        {
            InsertItem(index, strip);
        }

        public void Remove(LinearStrip strip)
        {
            RemoveItem(strip);
        }

        /// <summary>
        /// Works like the radial AddRange: one Add per element in order, with nothing undone if an
        /// add fails.
        /// </summary>
        public void AddRange(LinearStrip[] stripes)
        {
            foreach (LinearStrip strip in stripes)
            {
                Add(strip);
            }
        }

        public bool Contains(LinearStrip strip)
        {
            return ContainsItem(strip);
        }
    }
}
