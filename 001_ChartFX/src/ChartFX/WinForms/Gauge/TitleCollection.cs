/*
 * Typed wrapper over BaseGaugeElementCollection that gives Title-only add, insert, remove, search
 * and index operations. Each call is forwarded to the matching base item method, and list entries
 * are cast back to Title.
 */
using System.Drawing.Design;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
	[Editor("ChartFX.Designer.Gauge.TitleCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
	public sealed class TitleCollection : BaseGaugeElementCollection
	{
		internal TitleCollection(BaseGauge gauge) : base(gauge)
		{
		}

		[NotifyParentProperty(true)]
		public Title this[int index] { get { return (Title) List[index]; } }
		/// <summary>
		/// Removing an element.
		/// </summary>
		public void Remove(Title title) {
			RemoveItem(title); 
		}
		/// <summary>
		/// Gives index of the specified element.
		/// </summary>
		public int IndexOf(Title title) {
			return IndexOfItem(title); 
		}
		/// <summary>
		/// Adding an element.
		/// </summary>
		public int Add(Title title) {
			return AddItem(title); 
		}
		/// <summary>
		/// Inserts an element before the element with the specified index.
		/// </summary>
		public void Insert(int index, Title title) {
			InsertItem(index, title); 
		}
		public void AddRange(Title[] titles) {
			// Adds titles one at a time in array order through Add, so each gets the same base
			// handling as a single add. A null array throws when enumerated.
			foreach (Title s in titles) {
				Add(s); 
			}
		}
		/// <summary>
		/// Checks existence of the required item in the collection
		/// </summary>
		/// <param name="title">Item to search for.</param>
		/// <returns>True if the item is contained in the collection, false otherwise.</returns>
		public bool Contains(Title title) { 
			return ContainsItem(title); 
		}
	}
}
