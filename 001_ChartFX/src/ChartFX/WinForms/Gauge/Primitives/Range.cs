/*
 * Stores a pair of bounds that may be given in either order, and exposes normalized ends: MinValue
 * and MaxValue are the smaller and larger of Min and Max. Setting either bound raises its change
 * event and then invalidates the related gauge. A data binding on the gauge forces the bound to be
 * serialized and is cleared on reset. Subclasses decide the owning scale, the colorable support
 * and whether each end is closed.
 */
using System;
using System.ComponentModel;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Designer;
using System.Drawing;

namespace ChartFX.WinForms.Gauge.Primitives {
    /// <summary>
    /// Generic range between a minimum and a maximum value
    /// </summary>
    [DefaultProperty("Min")]
    [TypeConverter(typeof(ConstructorDescriptorConverter))]
    public abstract class Range : BaseElementItem, IRange {
        /// <summary>
        /// Defaults used by the parameterless constructor and as serialization defaults for Min and
        /// Max.
        /// </summary>
        internal const double DefaultMin = 0, DefaultMax = 100;

        private double m_dMin;
        private double m_dMax;

        /// <summary>
        /// Raised from the setters on every assignment, even when the value does not change.
        /// </summary>
        public event EventHandler MinChanged;
        public event EventHandler MaxChanged;

        #region IRange Members
        Scale IRange.RelatedScale {
            get { return RelatedScale; }
        }

        IColorable IRange.Support {
            get { return Support; }
        }
        #endregion

        internal abstract Scale RelatedScale { get; }
        internal abstract IColorable Support { get; }

        internal Range() : this(DefaultMin, DefaultMax) {
        }

        internal Range(double min, double max) : this(min, max, Color.Empty) {
        }

        /// <summary>
        /// Bounds are stored as given, without ordering, so Min may exceed Max. Code that needs
        /// ordered ends uses MinValue and MaxValue.
        /// </summary>
        internal Range(double min, double max, Color color) : base(color) {
            m_dMin = min;
            m_dMax = max;
        }

        #region IInterval Members
        bool IInterval.IsMinValueClose {
            get { return IsMinValueClose; }
        }

        bool IInterval.IsMaxValueClose {
            get { return IsMaxValueClose; }
        }

        internal abstract bool IsMinValueClose {
            get;
        }

        internal abstract bool IsMaxValueClose {
            get;
        }
        #endregion

        public override string ToString() {
            return GaugeUtilities.DescribeRange(this);
        }

        protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
            base.SerializeImpl(bSaving,pers);

            // Min and Max are persisted only when the file contents include the BaseRange flag.
            ContentFlags findObjFlags = (ContentFlags) pers.FileContents;

            if ((findObjFlags & ContentFlags.BaseRange) != 0) {
                // Subclasses can override GetPersistBaseForMinAndMax to read and write the bounds
                // through a different persistence object. The base returns pers unchanged.
                IPersistBase persForMinAndMax = GetPersistBaseForMinAndMax(bSaving, pers);
                persForMinAndMax.Serialize("Min", ref m_dMin, DefaultMin);
                persForMinAndMax.Serialize("Max", ref m_dMax, DefaultMax);
            }
        }

        #region Min
        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Behavior)]
        [Editor("ChartFX.Designer.Gauge.DataBoundPropertyEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(DataBoundDoubleConverter))]
        [Bindable(true)]
        [LocalizedDescription("Range.Min")]
        public virtual double Min {
            get { return m_dMin; }
            set {
                m_dMin = value;
                // The event fires before the gauge is invalidated, so handlers see the new value
                // before a redraw is requested.
                if (MinChanged != null)
                    MinChanged(this, EventArgs.Empty);

                InvalidateRelatedGauge();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeMin() {
            // A Min with a data binding is always reported for serialization. Otherwise Min is
            // saved only when it is not 0, which equals DefaultMin.
            if (RelatedGauge != null)
                if (RelatedGauge.BindingManager.HasBinding(this, "Min"))
                    return true;

            return (Min != 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetMin() {
            if (RelatedGauge != null)
                RelatedGauge.BindingManager.ClearBinding(this, "Min");

            this.Min = 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double MinValue {
            // Normalized lower end: for Min=80 and Max=20 this returns 20, and MaxValue returns
            // 80.
            get { return Math.Min(Min, Max); }
        }
        #endregion

        #region Max
        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Behavior)]
        [Editor("ChartFX.Designer.Gauge.DataBoundPropertyEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(DataBoundDoubleConverter))]
        [Bindable(true)]
        [LocalizedDescription("Range.Max")]
        public virtual double Max {
            get { return m_dMax; }
            set {
                m_dMax = value;
                if (MaxChanged != null)
                    MaxChanged(this, EventArgs.Empty);

                InvalidateRelatedGauge();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeMax() {
            if (RelatedGauge != null)
                if (RelatedGauge.BindingManager.HasBinding(this, "Max"))
                    return true;

            // Unlike Min, the comparison here is against DefaultMax (100).
            return (Max != DefaultMax);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetMax() {
            if (RelatedGauge != null)
                RelatedGauge.BindingManager.ClearBinding(this, "Max");

            this.Max = DefaultMax;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double MaxValue {
            get { return Math.Max(Min, Max); }
        }
        #endregion

        internal virtual IPersistBase GetPersistBaseForMinAndMax(bool bSaving, IPersistBase pers) {
            return pers;
        }
    }
}
