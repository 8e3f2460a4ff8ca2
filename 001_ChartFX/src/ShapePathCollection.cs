/*
 * Typed list of ShapePath objects that disposes each path when it is disposed and then refuses
 * further use. Once the disposed flag is set, Add, IndexOf and the indexer throw
 * ArgumentException. The paths stay in the list.
 */
using System;
using System.Collections;

internal sealed class ShapePathCollection : CollectionBase, IDisposable
{
    private bool disposed;

    public ShapePathCollection()
    {
    }

    public void Dispose()
    {
        foreach (ShapePath shape in base.List)
        {
            shape.Dispose();
        }
        // Set only after every shape has been disposed.
        this.disposed = true;
    }

    public int IndexOf(ShapePath shape)
    {
        if (this.disposed)
        {
            throw new ArgumentException();
        }
        return base.List.IndexOf(shape);
    }

    public int Add(ShapePath shape)
    {
        if (this.disposed)
        {
            throw new ArgumentException();
        }
        return base.List.Add(shape);
    }

    public ShapePath this[int index]
    {
        get
        {
            if (this.disposed)
            {
                throw new ArgumentException("The collection has already been disposed.");
            }
            return (ShapePath) base.List[index];
        }
    }
}
