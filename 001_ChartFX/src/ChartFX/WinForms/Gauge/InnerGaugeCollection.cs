/*
 * Holds the inner gauges of one host gauge and keeps nesting to a single level. A gauge already
 * nested elsewhere, or any insert into a host that is itself nested, is refused before the item
 * enters the list. After an insert completes, the new element copies the host's value when linking
 * is on. The public methods pass to the base collection, so every add path runs these checks.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using Object=System.Object;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Collection of inner gauges.
	/// </summary>
	[Editor("ChartFX.Designer.Gauge.InnerGaugeCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", 
		typeof(UITypeEditor))]
	public sealed class InnerGaugeCollection : BaseGaugeElementCollection
	{
		internal InnerGaugeCollection(BaseGauge gauge) : base(gauge)
		{
		}
		/// <summary>
		/// Gets the inner gauge at the specified index.
		/// </summary>
		/// <param name="index">A position in the collection.</param>
		/// <value>Returns the indexed inner gauge.</value>
		[NotifyParentProperty(true)]
		public InnerBaseGauge this[int index] { get { return (InnerBaseGauge)List[index]; } }
		protected override void OnInsert(int index, Object value)
		{
			var ig = value as InnerBaseGauge;
			if(ig!=null)
			{
				// An OuterGauge set on the wrapped gauge means it already sits inside a host, so
				// inserting it a second time throws.
				if (ig.GetInnerGauge().OuterGauge != null)
					throw new InvalidOperationException("The gauge is already inserted in another InnerGauge collection.");
				// A host that is itself inside another gauge cannot take inner gauges, so nesting
				// stays one level deep.
				if (base.RelatedGauge.OuterGauge != null)
					throw new InvalidOperationException("An InnerGauge cannot have another InnerGauge.");
			}
			base.OnInsert(index, value);
		}
		protected override void OnInsertComplete(int index, Object value)
		{
			base.OnInsertComplete(index, value);
			// Runs after the base insertion completes; SyncLinkedValue does nothing while
			// RelatedGauge is null or linking is off.
			InnerBaseGauge ig = (InnerBaseGauge)value;

			ig.SyncLinkedValue();
		}
		/// <summary>
		/// Removes the first occurrence of a specific innerGauge from the collection.
		/// </summary>
		/// <param name="innerGauge">The innerGauge to remove.</param>
		public void Remove(InnerBaseGauge innerGauge)
		{
			RemoveItem(innerGauge);
		}
		/// <summary>
		/// Determines the index of a specific innerGauge in the collection.
		/// </summary>
		/// <param name="innerGauge">The innerGauge to locate.</param>
		/// <returns>The index of value of list if found in the list; otherwise, -1.</returns>
		public int IndexOf(InnerBaseGauge innerGauge)
		{
			return IndexOfItem(innerGauge);
		}
		/// <summary>
		/// Adds the specified innerGauge at the end of the collection.
		/// </summary>
		/// <param name="innerGauge">The innerGauge to add.</param>
		/// <returns>Position where the innerGauge was inserted.</returns>
		public int Add(InnerBaseGauge innerGauge)
		{
			return AddItem(innerGauge);
		}
		/// <summary>
		/// Inserts the specified innerGauge at a positions in the collection.
		/// </summary>
		/// <param name="index">The position in the collection.</param>
		/// <param name="innerGauge">The innerGauge to insert.</param>
		public void Insert(int index, InnerBaseGauge innerGauge)
		{
			InsertItem(index, innerGauge);
		}
		/// <summary>
		/// Adds the elements of an array to the end of the collection.
		/// </summary>
		/// <param name="innerGauges">The array of innerGauges to add.</param>
		public void AddRange(InnerBaseGauge[] innerGauges)
		{
			// Gauges are added one at a time, so each one passes the nesting checks. If one
			// throws, the gauges before it stay in the collection.
			foreach (InnerBaseGauge t in innerGauges) Add(t);
		}
		/// <summary>
		/// Determines whether a specfic innerGauge is in the collection.
		/// </summary>
		/// <param name="innerGauge">The innerGauge to locate.</param>
		/// <returns>true if innerGauge is found; otherwise, false.</returns>
		public bool Contains(InnerBaseGauge innerGauge)
		{
			return ContainsItem(innerGauge);
		}
	}
}
