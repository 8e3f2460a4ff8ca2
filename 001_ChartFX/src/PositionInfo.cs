/*
 * Holds a width, a polar outline and an offset for ILeafElement. GetOffset returns the width,
 * GetWidth the outline and GetOutline the offset, and each interface method routes to whichever of
 * these returns its field.
 */
using System.Drawing;

internal class PositionInfo : ILeafElement
{
	private float m_width;
	private PolarPoint m_outline;
	private PointF m_offset;
	public PositionInfo()
	{
	}
	public float GetOffset()
	{
		return m_width;
	}
	float ILeafElement.GetWidth()
	{
		return this.GetOffset();
	}
	public void SetWidth(float width)
	{
		m_width = width;
	}
	public PolarPoint GetWidth()
	{
		return m_outline;
	}
	PolarPoint ILeafElement.GetOutline()
	{
		return this.GetWidth();
	}
	public void SetOutline(PolarPoint outline)
	{
		m_outline = outline;
	}
	public PointF GetOutline()
	{
		return m_offset;
	}
	PointF ILeafElement.GetOffset()
	{
		return this.GetOutline();
	}
	public void SetOffset(PointF offset)
	{
		m_offset = offset;
	}
}
