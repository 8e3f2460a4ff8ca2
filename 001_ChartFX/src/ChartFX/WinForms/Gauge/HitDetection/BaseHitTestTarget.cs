/*
 * Common base for objects returned by hit testing. It wraps the element that was hit and forwards
 * the element's gauge, service provider and invalidation to it. It also supplies a tooltip that a
 * caller can override.
 */
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.HitDetection
{
	public abstract class BaseHitTestTarget : IHitTestTarget
	{
		private string m_overridedToolTip;
		private bool m_overridden;
		private readonly ChartFX.WinForms.Gauge.Primitives.IElement m_element;

		protected BaseHitTestTarget(IElement element)
		{
			m_overridden = false;
			m_element = element;
		}

		public string ToolTip
		{
			get
			{
				// Once ToolTip is assigned, the override always wins, and assigning null gives an
				// empty string rather than the default.
				if (m_overridden)
				{
					return m_overridedToolTip == null ? string.Empty : m_overridedToolTip;
				}
				return DefaultToolTip;
			}
			set
			{
				m_overridedToolTip = value;
				m_overridden = true;
			}
		}

		protected ChartFX.WinForms.Gauge.Primitives.IElement Element
		{
			get { return m_element; }
		}

		internal virtual string DefaultToolTip
		{
			// Empty unless a derived class supplies its own text.
			get { return string.Empty; }
		}

		string IHitTestTarget.DisplayedToolTip
		{
			get { return GaugeUtilities.GetDisplayText(this); }
		}

		BaseGauge ChartFX.WinForms.Gauge.Primitives.IElement.RelatedGauge
		{
			get { return Element.RelatedGauge; }
		}

		object ChartFX.WinForms.Gauge.Designer.Services.IGaugeServiceProviderContainer.GetProvider()
		{
			// Assumes the element's gauge implements IGaugeServiceProviderContainer; the cast
			// throws otherwise.
			return ((IGaugeServiceProviderContainer) Element.RelatedGauge).GetProvider();
		}

		void IElement.InvalidateGauge()
		{
			Element.InvalidateGauge();
		}
	}
}
