using ChartFX.WinForms.Gauge.VectorialEngine;

/// <summary>
/// A border image whose masks can be switched on and off
/// </summary>
internal interface BorderTreeItem
{
	/// <summary>
	/// Enables the masks of the given types and disables the others when enabled is true, the reverse otherwise
	/// </summary>
	void UpdateMask(MaskTypes types, bool enabled);
	void SetMaskTypeEnabled(MaskTypes type, bool enabled);
	void SetExactMaskTypeEnabled(MaskTypes type, bool enabled);
}
