/*
 * Adds to an element the collection it belongs to and its index there, both set by the collection
 * through IElementItem.SetCollection, and persists the index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Designer;

namespace ChartFX.WinForms.Gauge.Primitives {
    [TypeConverter(typeof(GaugePropertyConverter))]
    public class BaseElementItem : BaseElement, IElementItem {
        ElementItemCollection m_collection;

        int m_nIndex;

        internal BaseElementItem(Color color) : base(color) {
            m_nIndex = -1;
        }

        internal BaseElementItem() : this(Color.Empty) {
        }

        internal override BaseGauge RelatedGauge {
            get { throw new NotImplementedException("Should never be called."); }
        }

        #region IElementItem Members
        ElementItemCollection IElementItem.Collection {
            get { return m_collection; }
        }

        void IElementItem.SetCollection(ElementItemCollection collection, int index) {
            // Either both are cleared (null with -1), or a collection is paired with a
            // non-negative index. Any other pairing throws ArgumentException.
            if((collection == null && index != -1)
                || (collection != null && index < 0))
                throw new ArgumentException();

            m_nIndex = index;
            m_collection = collection;
        }

        #endregion

        protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
            base.SerializeImpl(bSaving, pers);
            // Index defaults to -1, the value used for an item outside any collection.
            pers.Serialize("Index", ref m_nIndex, -1);
        }
    }

}
