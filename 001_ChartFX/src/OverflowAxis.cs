using System;

/// <summary>
/// The axes along which a rectangle may overflow, grow or shrink.
/// </summary>
[Flags]
internal enum OverflowAxis
{
	None = 0,
	Horizontal = 1,
	Vertical = 2,
	Both = 3,
}
