/*
 * Caches brushes and pens per key object in two hashtables: callers look a key up first and create
 * or store on a miss. Dispose releases every cached brush and pen and then empties both tables.
 */
using System;
using System.Drawing;
using System.Collections;

internal abstract class PaintCache : System.IDisposable
{
	private Hashtable brushes;
	private Hashtable pens;

	private Type type;

	protected PaintCache(Type type) {
		this.type = type;

		this.brushes = new Hashtable();
		this.pens = new Hashtable();	
	}
	
	#region IDisposable Members

	public void Dispose()
	{
		foreach (DictionaryEntry brushEntry in brushes) {
			Brush brush = (Brush)brushEntry.Value;
			brush.Dispose();
		}
	
		foreach (DictionaryEntry penEntry in pens) {
			Pen pen = (Pen)penEntry.Value;
			pen.Dispose();
		}

		brushes.Clear();
		pens.Clear();
	}

	#endregion
	
	/// <summary>
	/// Returns null for a key with no stored brush, because the Hashtable indexer yields null on a
	/// miss.
	/// </summary>
	public Brush GetBrush(Object dobj) {
		return (Brush)brushes[dobj];
	}
	
	public void SetBrush(Object dobj, Brush b) {
		brushes[dobj] = b;
	}

	public Pen GetPen(Object dobj) {
		return (Pen)pens[dobj];
	}
	
	/// <summary>
	/// Creates a new Pen and stores it under the key, so Dispose later releases it with the rest of
	/// the cache.
	/// </summary>
	public Pen CreatePen(Object dobj, Color color, float thickness)
	{
		Pen ret = new Pen(color, thickness);
		pens[dobj] = ret;

		return ret;
	}
}


internal sealed class BrushCache : PaintCache
{
	public BrushCache() : base(typeof(ShapePath))
	{
	}
}

internal sealed class StyleCache : PaintCache
{
	public StyleCache() : base(typeof(MaskInfo))
	{
	}
}
