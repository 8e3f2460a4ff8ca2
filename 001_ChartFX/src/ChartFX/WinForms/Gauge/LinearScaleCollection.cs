/*
 * Typed list of linear scales that only a linear gauge can create, through the internal
 * constructor. Each public member forwards to the base's item methods, so adding, inserting,
 * removing, finding and indexing all act on the same inherited list. The indexer casts each entry
 * back to LinearScale.
 */
using System.ComponentModel;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	///     Represents a collection of <see cref="LinearScale" />s on a <see cref="LinearGauge" />.
	/// </summary>
	public sealed class LinearScaleCollection : ScaleCollection
	{
		internal LinearScaleCollection(LinearGauge g)
			: base(g)
		{
		}

		/// <summary>
		///     Gets the <see cref="LinearScale" /> at the specified index.
		/// </summary>
		[NotifyParentProperty(true)]
		public LinearScale this[int index] => (LinearScale) List[index];

		/// <summary>
		///     Removes a specified <see cref="LinearScale" /> from this <see cref="LinearScaleCollection" />.
		/// </summary>
		/// <param name="scale">The <see cref="LinearScale" /> to remove.</param>
		public void Remove(LinearScale scale)
		{
			RemoveItem(scale);
		}

		/// <summary>
		///     Determines the index of a specified <see cref="LinearScale" />.
		/// </summary>
		/// <param name="scale">The <see cref="LinearScale" /> to locate.</param>
		public int IndexOf(LinearScale scale)
		{
			return IndexOfItem(scale);
		}

		/// <summary>
		///     Adds a <see cref="LinearScale" /> to the end of this <see cref="LinearScaleCollection" />.
		/// </summary>
		/// <param name="scale">The <see cref="LinearScale" /> to add.</param>
		public int Add(LinearScale scale)
		{
			// Returns the index that AddItem reports.
			return AddItem(scale);
		}

		/// <summary>
		///     Inserts a <see cref="LinearScale" /> to this <see cref="LinearScaleCollection" />.
		/// </summary>
		/// <param name="index">The zero-based index where the <see cref="LinearScale" /> must be inserted.</param>
		/// <param name="scale">The <see cref="LinearScale" /> to insert.</param>
		public void Insert(int index, LinearScale scale)
		{
			// The index is passed straight to InsertItem, which decides what counts as a valid
			// position.
			InsertItem(index, scale);
		}

		/// <summary>
		///     Adds the elements of the specified array to the end of this collection.
		/// </summary>
		/// <param name="scales">An array of <see cref="LinearScale" /> to add to the collection.</param>
		public void AddRange(LinearScale[] scales)
		{
			// Adds the scales in array order through Add, so each one goes through AddItem; a null
			// array throws when the loop enumerates it.
			foreach (LinearScale t in scales)
				Add(t);
		}

		/// <summary>
		///     Determines whether a specified <see cref="LinearScale" /> is in this
		///     <see cref="LinearScaleCollection" />
		/// </summary>
		/// <param name="scale">The <see cref="LinearScale" /> to locate.</param>
		public bool Contains(LinearScale scale)
		{
			return ContainsItem(scale);
		}
	}
}
