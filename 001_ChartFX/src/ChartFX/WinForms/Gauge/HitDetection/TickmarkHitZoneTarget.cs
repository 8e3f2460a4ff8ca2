/*
 * Hit target for a tickmark: the tickmark is kept as the base element and read back with an as
 * cast, and Range follows the tickmark's related section, so both reflect the tickmark passed in
 * when the hit was recorded.
 */
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.HitDetection
{
	/// <summary>
	/// Class holding information about the Tickmark that has been hit and the actural value that caused the hit
	/// </summary>
	public sealed class TickmarkHitZoneTarget : BaseValueHitZoneTarget
	{
		internal TickmarkHitZoneTarget(Tickmark tickmark, double value) : base(tickmark, value)
		{
		}

		/// <summary>
		/// Returns the tickmark that was hit
		/// </summary>
		public Tickmark Tickmark
		{
			get { return Element as Tickmark; }
		}

		/// <summary>
		/// Gets the range to which the hit tickmark is associated
		/// </summary>
		public BaseSection Range
		{
			get { return Tickmark.RelatedBaseSection; }
		}
	}
}
