/*
 * Hit target that carries a double fixed at construction and read through Value; its tooltip
 * behaviour is inherited unchanged from BaseHitTestTarget.
 */
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.HitDetection
{
	public class BaseValueHitZoneTarget : BaseHitTestTarget, IHitTestTarget
	{
		private double m_value;

		internal BaseValueHitZoneTarget(IElement element, double value) : base(element)
		{
			m_value = value;
		}

		#region Properties Methods

		/// <summary>
		/// Returns the value that was hit
		/// </summary>
		public double Value
		{
			get { return m_value; }
		}

		#endregion
	}
}
