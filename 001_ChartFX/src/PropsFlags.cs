using System;

/// <summary>
/// What a leaf knows about the element it draws
/// </summary>
[Flags]
internal enum PropsFlags
{
	None = 0,
	IsLinear = 1,
}
