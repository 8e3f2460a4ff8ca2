/// <summary>
/// Whether the arc between two values of a radial scale runs along the scale's sweep or against it.
/// </summary>
internal enum RangeSide
{
	SweepedIn = 0,
	SweepedOut = 1,
}
