namespace ChartFX.WinForms.Gauge.HitDetection
{
	/// <summary>
	/// The inside of a border, hit where its image carries the inside colour.
	/// </summary>
	public sealed class MaterialInsideBorderHitTestTarget : BorderHitTestTarget
	{
		internal MaterialInsideBorderHitTestTarget(Border target)
			: base(target, BorderZone.InsideBorder)
		{
		}
	}

	/// <summary>
	/// The frame of a border.
	/// </summary>
	public sealed class MaterialOutsideBorderHitTestTarget : BorderHitTestTarget
	{
		internal MaterialOutsideBorderHitTestTarget(Border target)
			: base(target, BorderZone.OutsideBorder)
		{
		}
	}

	/// <summary>
	/// The glare drawn over a border.
	/// </summary>
	public sealed class MaterialGlareHitTestTarget : BorderHitTestTarget
	{
		internal MaterialGlareHitTestTarget(Border target)
			: base(target, BorderZone.Glare)
		{
		}
	}
}
