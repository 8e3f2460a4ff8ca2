/*
 * Keeps the indicators of one scale and refuses any whose exact run-time type is not among the
 * child types allowed for that scale. The check runs in OnInsert, so Add, Insert and AddRange all
 * pass through it. The allowed list is looked up from RelatedScale on every insert, so it follows
 * the scale's current type.
 */
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Indicators collection class.
	/// </summary>
	[TypeConverter(typeof(ServicedCollectionConverter))]
	public class IndicatorCollection : ScaleElementCollection
	{
		internal IndicatorCollection(Scale scale) : base(scale)
		{
		}

		protected override void OnInsert(int index, object obj)
		{
			// Types are compared exactly, so a subclass of an allowed type is also refused.
			if (!IsSupportedType(obj.GetType()))
				throw new ArgumentException(string.Format("The type of indicator ({0}) is not supported by the collection.", obj.GetType()));
			// Only a supported item reaches the base insertion, so a refused item never enters the
			// list.
			base.OnInsert(index, obj);
		}
		/// <summary>
		/// Inserts the specified indicator at a positions in the collection.
		/// </summary>
		/// <param name="index">The position in the collection.</param>
		/// <param name="indicator">The indicator to insert.</param>
		public void Insert(int index, Indicator indicator)
		{
			InsertItem(index, indicator);
		}
		/// <summary>
		/// Adds the specified indicator at the end of the collection.
		/// </summary>
		/// <param name="indicator">The indicator to add.</param>
		public int Add(Indicator indicator)
		{
			return AddItem(indicator);
		}
		/// <summary>
		/// Adds the indicators at the the end of the collection.
		/// </summary>
		/// <param name="indicators">The array of indicators to add.</param>
		public void AddRange(Indicator[] indicators)
		{
			// Indicators are added one at a time through Add, so each one is type-checked. If one
			// is refused, the indicators before it stay in the collection.
			foreach (Indicator i in indicators) Add(i);
		}
		/// <summary>
		/// Removes the specified indicator.
		/// </summary>
		/// <param name="indicator">The indicator to remove.</param>
		public void Remove(Indicator indicator)
		{
			RemoveItem(indicator);
		}
		/// <summary>
		/// Determines whether the collection contains the specified indicator.
		/// </summary>
		/// <param name="indicator">The indicator to look for.</param>
		/// <returns>True if the collection contains the indicator; otherwise false.</returns>
		public bool Contains(Indicator indicator)
		{
			return ContainsItem(indicator);
		}
		/// <summary>
		/// Searches for the specified indicator and returns the zero-based index of the
		/// first occurrence within the entire collection.
		/// </summary>
		/// <param name="indicator">The indicator to look for.</param>
		/// <returns>Index of the indicator if found; otherwise -1.</returns>
		public int IndexOf(Indicator indicator)
		{
			return IndexOfItem(indicator);
		}
		/// <summary>
		/// Gets the indicator at the specified position.
		/// </summary>
		/// <param name="index">The position in the collection.</param>
		/// <value>The indicator at the specified position.</value>
		[NotifyParentProperty(true)]
		public new Indicator this[int index] { get { return (Indicator)ItemAt(index); } }
		internal bool IsSupportedType(Type indicatorType)
		{
			// Linear scan using equality of Type objects; the first match returns true.
			foreach (var t in GetSupportedTypes())
				if (indicatorType == t) return true;
			return false;
		}
		internal Type[] GetSupportedTypes()
		{
			// The allowed types depend on the scale's concrete type. When RelatedScale is null
			// this call throws.
			return GaugeUtilities.GetAllowedChildTypes(RelatedScale.GetType());
		}
	}
}
