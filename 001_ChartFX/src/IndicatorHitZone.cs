using System.Drawing.Drawing2D;

using ChartFX.WinForms.Gauge.Customization;

/// <summary>
/// A part of an indicator's image that the mouse can grab (MetaDataNeedle.AddDefaultHitZones),
/// telling which part it is.
/// </summary>
internal sealed class IndicatorHitZone : ChildShape
{
	private readonly IndicatorSubHitTests m_subHitTests;

	public IndicatorHitZone(IndicatorSubHitTests subHitTests, GraphicsPath path)
		: base(path)
	{
		m_subHitTests = subHitTests;
	}

	public IndicatorSubHitTests SubHitTests
	{
		get { return m_subHitTests; }
	}

	public override object Clone()
	{
		return new IndicatorHitZone(m_subHitTests, (GraphicsPath)this.Path().Clone());
	}
}
