/*
 * Typed list of IPersistentAnnotation layers that disposes each layer when it is disposed. The
 * layers stay in the list afterwards, and each must be non-null.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;

internal sealed class LayerCollection : CollectionBase, IDisposable
{
    public LayerCollection()
    {
    }

    public void Dispose()
    {
        foreach (IPersistentAnnotation layer in base.List)
        {
            layer.Dispose();
        }
    }

    public int Add(IPersistentAnnotation shape)
    {
        return base.List.Add(shape);
    }

    public IPersistentAnnotation this[int index]
    {
        get
        {
            return (IPersistentAnnotation) base.List[index];
        }
    }
}
