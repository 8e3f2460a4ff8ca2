/// <summary>
/// The GDI+ tools a drawing uses.
/// </summary>
internal enum DrawingToolKind
{
	Brush = 0,
	Pen = 1,
}
