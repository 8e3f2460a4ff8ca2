using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// The hit target of drawings that belong to no element: no gauge, no tooltip.
/// </summary>
internal sealed class NullHitTarget : IHitTestTarget
{
	public static readonly NullHitTarget Instance = new NullHitTarget();

	private NullHitTarget()
	{
	}

	string IHitTestTarget.ToolTip
	{
		get { return string.Empty; }
		set { }
	}

	string IHitTestTarget.DisplayedToolTip
	{
		get { return string.Empty; }
	}

	BaseGauge IElement.RelatedGauge
	{
		get { return null; }
	}

	void IElement.InvalidateGauge()
	{
	}

	object ChartFX.WinForms.Gauge.Designer.Services.IGaugeServiceProviderContainer.GetProvider()
	{
		return null;
	}
}
