/*
 * Base for gauge parts with a three-state Visible: an element never set follows its ViewableLink
 * when one exists, otherwise DefaultVisible, and once set its own stored value wins until
 * ResetVisible clears the flag. Setting Visible raises VisibilityChanged and asks the related
 * gauge to redraw. Persistence and the designer's ShouldSerialize and Reset pair all key off the
 * same visibleModified flag. Invalidation and service-provider lookup are forwarded to
 * RelatedGauge and do nothing when no gauge is attached.
 */
namespace ChartFX.WinForms.Gauge.Primitives {
    using System;
    using System.ComponentModel;
    using ChartFX.WinForms.Gauge.Designer;
    using ChartFX.WinForms.Gauge.Designer.Services;
    using SysaVo.ChartFX.Base;

    /// <summary>
    /// Represents an element that can be hidden without removing it.
    /// </summary>
    /// <remarks>
    /// The visibility property in <see cref="BaseViewable"/> works differently from the standard
    /// <see cref="System.Windows.Forms.Control.Visible"/> property. It uses three-state logic so that:
    /// <list type="number">
    /// <item>The object explicitly states it wants to show / hide.</item>
    /// <item>The object inherits parent's property (useful for colors etc).</item>
    /// <item>The object relies on the default value, which may be different from true / false.</item>
    /// </list>
    /// </remarks>
    [TypeConverter(typeof(GaugePropertyConverter))]
    public abstract class BaseViewable: IPersistable, IViewable, IElement {
        private bool visible;
        /// <summary>
        /// True once Visible has been assigned or loaded; while false, the getter ignores the
        /// stored visible value.
        /// </summary>
        private bool visibleModified;

        internal event EventHandler VisibilityChanged;

        internal abstract BaseGauge RelatedGauge { get; }

        internal BaseViewable() {
            this.visible = false;
            this.visibleModified = false;
        }

        internal virtual IViewable ViewableLink { get { return null; } }

        /// <summary>
        /// Gets or sets whether the element is visible.
        /// </summary>
        [NotifyParentProperty(true), TypeConverter(typeof(BooleanStateConverter)), EldevexCategory(EldevexCategoryType.Layout), LocalizedDescription("BaseViewable.Visible")]
        public bool Visible {
            get {
                // Order matters: a link is consulted only while unmodified, so an unset element
                // linked to a hidden element reports false even though DefaultVisible is true.
                if(IsLinkedVisible()) return ViewableLink.Visible;
                else if(visibleModified) return visible;
                else return DefaultVisible;
            }
            set {
                visible = value;
                // Any assignment, even of the value already shown, marks the element modified and
                // so cuts it loose from its link.
                visibleModified = true;
                if(VisibilityChanged != null) VisibilityChanged(this, EventArgs.Empty);
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Returns whether <see cref="Visible"/> is taken from the linked element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsLinkedVisible() {
            return ViewableLink != null && !visibleModified;
        }

        /// <summary>
        /// Returns whether <see cref="Visible"/> is dirty and needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible() {
            // Linked values belong to the link and are not persisted; an explicit value equal to
            // DefaultVisible is skipped as well unless a link exists to fall back to.
            return !IsLinkedVisible() && (ViewableLink != null || Visible != DefaultVisible);
        }

        /// <summary>
        /// Makes <see cref="Visible"/> reset its internal state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetVisible() {
            // Returns to the default or linked state without raising VisibilityChanged or
            // requesting a redraw.
            visible = false;
            visibleModified = false;
        }

        /// <summary>
        /// Gets the default <see cref="BaseViewable"/>'s visibility
        /// </summary>
        protected internal virtual bool DefaultVisible { get { return true; } }

        #region IElement Members
        void IElement.InvalidateGauge() { InvalidateRelatedGauge(); }

        internal void InvalidateRelatedGauge() { if(RelatedGauge != null) RelatedGauge.RequestRedraw(); }

        BaseGauge IElement.RelatedGauge { get { return RelatedGauge; } }
        #endregion

        #region IGaugeServiceProviderContainer Members
        object IGaugeServiceProviderContainer.GetProvider() {
            if(RelatedGauge != null) return ((IGaugeServiceProviderContainer)RelatedGauge).GetProvider();
            return null;
        }
        #endregion

        #region IPersistable Members
        void IPersistable.Serialize(bool bSaving, IPersistBase pers) { SerializeImpl(bSaving, pers); }

        /// <summary>
        /// Provides a way to serialize the properties of an object that exposes this method in a useful way.
        /// </summary>
        protected virtual void SerializeImpl(bool bSaving, IPersistBase pers) {
            if((pers.Flags & PersFlags.InStyle) != 0) {
                // Style mode saves only explicit values and passes the negated value as the
                // default argument, so the default never equals what is saved; on load, a true
                // result from Serialize marks the value explicit.
                if(bSaving && visibleModified) pers.Serialize("Visible", ref visible, !visible);
                else if(!bSaving)
                    if(pers.Serialize("Visible", ref visible, false)) visibleModified = true;
            }else {
                // Outside style mode both the flag and the value are persisted, so the three-state
                // choice survives a round trip.
                pers.Serialize("VisibleModified", ref visibleModified, false);
                pers.Serialize("Visible", ref visible, false);
            }
        }
        #endregion
    } // class BaseViewable
} // namespace
