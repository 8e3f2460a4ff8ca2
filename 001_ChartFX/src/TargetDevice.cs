/// <summary>
/// The kind of machine the gauges are drawn on.
/// </summary>
internal enum TargetDevice
{
	Default = 0,
	LowEnd = 1,
}
