/*
 * Gives each colorable element its own root render node, owned by the element, and routes that
 * node's Update event to rootNode_Update, which subclasses override to rebuild their child nodes.
 */
using System.Drawing;

namespace ChartFX.WinForms.Gauge.Primitives {
    public abstract class BaseElement : BaseColorable, ITreeElement {
        private readonly ElementNode m_RootNode;

        internal BaseElement(Color color) : base(color) {
            m_RootNode = new ElementNode();
            m_RootNode.Update += new NodeUpdateHandler(rootNode_Update);
            m_RootNode.SetOwner(this);
        }

        internal BaseElement() : this(Color.Empty) {
        }

        internal ElementNode RootNode {
            get { return m_RootNode; }
        }

        object ITreeElement.Root {
            get { return m_RootNode; }
        }

        internal virtual void rootNode_Update(object sender, RenderEventArgs e) { }
    }
}
