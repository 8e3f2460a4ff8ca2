/*
 * Holds GradientFill items in a list, returns the first whose Id equals a given string or null if
 * none match, and disposes every held item when disposed.
 */
using System;
using System.Collections;

internal class GradientFillCollection : System.Collections.CollectionBase, IDisposable {
	#region IDisposable Members

	public void Dispose() {
		foreach (GradientFill ipr in this) {
			ipr.Dispose();
		}
	}

	#endregion

	public GradientFill FindById(String id) {
		foreach (GradientFill ipr in this) {
			if (ipr.Id == id)
				return ipr;
		}

		return null;
	}
	
	public void Add(GradientFill imageInfo) {
		List.Add(imageInfo);
	}

	public GradientFill this[int index] {
		get { return (GradientFill)List[index]; }
	}
}
