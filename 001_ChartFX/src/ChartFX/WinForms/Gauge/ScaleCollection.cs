/*
 * Base for the typed scale lists. It keeps scales in the inherited list, adds arrays one item at a
 * time, and provides an internal indexed fetch that casts entries back to Scale.
 */
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	///     Represents a collection of <see cref="Scale" />s on a gauge.
	/// </summary>
	public abstract class ScaleCollection : BaseGaugeElementCollection
	{
		internal ScaleCollection(BaseGauge gauge)
			: base(gauge)
		{
		}

		/// <summary>
		///     Adds the elements of the specified array to the end of this collection.
		/// </summary>
		/// <param name="scales">An array of <see cref="Scale" /> to add to the collection.</param>
		protected void AddRange(Scale[] scales)
		{
			foreach (Scale scale in scales)
				AddItem(scale);
		}

		internal Scale GetScaleAt(int index) => (Scale) List[index];
	}
}
