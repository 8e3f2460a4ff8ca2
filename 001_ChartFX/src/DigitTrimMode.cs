/// <summary>
/// How DecimalPlaceCounter treats the trailing digits of a value.
/// </summary>
internal enum DigitTrimMode
{
	Default = 0,
	AllDecimals = 1,
}
