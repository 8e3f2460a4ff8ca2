/*
 * Keeps an ordered list of element items in step with a render tree. On insert, each item's root
 * node is added under the collection's root node, the item is told its owning collection and
 * index, and the related gauge is asked to redraw; removal undoes the same steps. Removing an item
 * flagged as main is refused unless SetAllowMainRemoval(true) was called. The two derived
 * collections also attach each item to their gauge or scale before the base insert work, and
 * detach it before the base removal work.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.Designer;

namespace ChartFX.WinForms.Gauge.Primitives {
    /// <summary>
    /// Abstract class providing the notifications when an element is
    /// added or removed from the collection and provide a RootNode
    /// containing all the root nodes of each element in the collection.
    /// </summary>
    [TypeConverter(typeof(GaugeCollectionConverter))]
    [Editor("ChartFX.Designer.Gauge.ElementItemCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
    public abstract class ElementItemCollection : CollectionBase, ITreeElement {
        private readonly ElementNode m_RootNode;

        /// <summary>
        /// When false (the default), OnRemove refuses to remove an IMainObject whose Main is true.
        /// This also makes Clear throw when it reaches such an item.
        /// </summary>
        private bool m_notifyWhenRemoving;

        internal ElementItemCollection() {
            m_RootNode = new ElementNode();
            m_RootNode.SetOwner(this);
        }

        internal ElementNode CollectionNode {
            get { return m_RootNode; }
        }

        internal void SetAllowMainRemoval(bool bCanRemove) {
            m_notifyWhenRemoving = bCanRemove;
        }

        #region ITreeElement Members

        object ITreeElement.Root {
            get {
                return RootNode;
            }
        }

        #endregion

        internal ElementNode RootNode {
            get { return m_RootNode; }
        }

        #region IGaugeServiceProviderContainer Members

        object IGaugeServiceProviderContainer.GetProvider() {
            return ((IGaugeServiceProviderContainer)RelatedGauge).GetProvider();
        }

        #endregion

        #region IElement Members

        void IElement.InvalidateGauge() {
            InvalidateGauge();
        }

        #endregion

        /// <summary>
        /// Does nothing while no gauge is related, so a collection that is not yet attached can
        /// change without redraw requests.
        /// </summary>
        protected void InvalidateGauge() {
            if (RelatedGauge != null)
                RelatedGauge.RequestRedraw();
        }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract BaseGauge RelatedGauge {
            get;
        }

        internal IElementItem ItemAt(int index) {
            return (IElementItem) List[index];
        }

        protected override void OnInsertComplete(int index, Object value) {
            IElementItem ei = (IElementItem) value;

            // Children.Add appends, so the tree's child order follows insertion sequence rather
            // than the list position given by index.
            this.m_RootNode.Children.Add((ElementNode)ei.Root);

            ei.SetCollection(this, index);

            // Main-object items refresh their main status only once they know their collection.
            if (value is IMainObject)
                ((IMainObject) value).UpdateMainStatus();

            base.OnInsertComplete(index, value);
            InvalidateGauge();
        }

        protected override void OnClearComplete() {
            base.OnClearComplete();
            InvalidateGauge();
        }

        protected override void OnClear() {
            // Removing items one at a time runs OnRemove and OnRemoveComplete for each. Their
            // roots are therefore detached and their collection cleared before the list is
            // emptied.
            while (Count != 0)
                RemoveAt(0);

            base.OnClear();
        }

        protected override void OnRemoveComplete(int index, Object value) {
            IElementItem ei = (IElementItem) value;

            this.m_RootNode.Children.Remove((ElementNode)ei.Root);

            // Resets the item to the detached state (null, -1) that SetCollection accepts.
            ei.SetCollection(null, -1);
            InvalidateGauge();
            base.OnRemoveComplete(index, value);
        }

        protected override void OnRemove(int index, object value) {
            if (value is IMainObject && m_notifyWhenRemoving == false && ((IMainObject) value).Main == true)
                throw new ArgumentException("The main object cannot be removed.");

            base.OnRemove(index, value);
        }

        internal void RemoveItem(IElementItem ei) {
            if (ei == null)
                throw new ArgumentNullException();

            List.Remove(ei);
        }

        internal void InsertItem(int index, IElementItem ei) {
            // Null items and items already present are rejected. Without the duplicate check, the
            // same root node would be added twice to the tree.
            if (ei == null)
                throw new ArgumentNullException();

            if (List.Contains(ei))
                throw new ArgumentException("The element already exists in the collection");

            List.Insert(index, ei);
        }

        internal int AddItem(IElementItem ei) {
            if (ei == null)
                throw new ArgumentNullException();

            if (List.Contains(ei))
                throw new ArgumentException("The element already exists in the collection");

            return (List.Add(ei));
        }

        internal int IndexOfItem(IElementItem ei) {
            if (ei == null)
                throw new ArgumentNullException();

            return List.IndexOf(ei);
        }

        internal bool ContainsItem(IElementItem ei) {
            return List.Contains(ei);
        }

        public Array ToArray(Type type) {
            return InnerList.ToArray(type);
        }
    }

    public abstract class BaseGaugeElementCollection : ElementItemCollection {
        private BaseGauge m_gauge;

        internal BaseGaugeElementCollection(BaseGauge gauge) {
            m_gauge = gauge;
        }

        public override BaseGauge RelatedGauge {
            get { return m_gauge; }
        }

        protected override void OnInsertComplete(int index, object value) {
            IBaseGaugeElement bge = (IBaseGaugeElement) value;
            // The parent gauge is set before the base hook, so it is already in place when the
            // main status is updated and a redraw is requested.
            bge.ParentGauge = m_gauge;
            base.OnInsertComplete(index, value);
        }

        protected override void OnRemoveComplete(int index, object value) {
            // Removal detaches the parent gauge first. The base hook then removes the root node
            // and redraws through the collection's own gauge.
            IBaseGaugeElement bge = (IBaseGaugeElement) value;
            bge.ParentGauge = null;
            base.OnRemoveComplete(index, value);
        }
    }


    /// <summary>
    /// Scale element collection, notify each element when it's added or removed from the collection
    /// </summary>
    public abstract class ScaleElementCollection : ElementItemCollection {
        protected Scale m_scale;

        internal ScaleElementCollection(Scale scale) {
            m_scale = scale;
        }

        /// <summary>
        /// The gauge is read from the owning scale on each call, so it always reflects the scale's
        /// current gauge.
        /// </summary>
        public override BaseGauge RelatedGauge {
            get { return m_scale.RelatedGauge; }
        }

        internal Scale RelatedScale {
            get { return m_scale; }
        }

        protected override void OnInsertComplete(int index, object value) {
            IScaleElement se = (IScaleElement) value;
            // Uses the same attach-before-base order as the gauge collection, here with the parent
            // scale.
            se.ParentScale = m_scale;
            base.OnInsertComplete(index, value);
        }

        protected override void OnRemoveComplete(int index, object value) {
            IScaleElement se = (IScaleElement) value;
            se.ParentScale = null;
            base.OnRemoveComplete(index, value);
        }
    }
}
