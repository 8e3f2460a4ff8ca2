/*
 * Gives the offset from an anchor to the top-left corner of a block of the given size.
 * Horizontally it is 0, minus half the width or minus the whole width for Near, Center and Far.
 * Vertically it is 0, half the height or the whole height, as a positive value. A 40 by 10 block
 * with Center and Far gives (-20, 10).
 */
using System.Drawing;

internal class TextAlignmentLayout
{
	private StringAlignment m_hAlign;
	private StringAlignment m_vAlign;
	private SizeF m_size;
	public TextAlignmentLayout(StringAlignment hAlign, StringAlignment vAlign, SizeF size)
	{
		m_hAlign = hAlign;
		m_vAlign = vAlign;
		m_size = size;
	}
	public PointF Location
	{
		get { return new PointF(this.HorizontalOffset, this.VerticalOffset); }
	}
	public float HorizontalOffset
	{
		get
		{
			float offset = 0f;
			switch(m_hAlign)
			{
				case StringAlignment.Far:
					offset -= m_size.Width;
					break;
				case StringAlignment.Center:
					offset -= m_size.Width / 2f;
					break;
				case StringAlignment.Near:
				default:
					offset += 0f;
					break;
			}
			return offset;
		}
	}
	public float VerticalOffset
	{
		get
		{
			float offset = 0f;
			switch(m_vAlign)
			{
				case StringAlignment.Far:
					offset = m_size.Height;
					break;
				case StringAlignment.Center:
					offset = m_size.Height / 2f;
					break;
				case StringAlignment.Near:
				default:
					offset = 0f;
					break;
			}
			return offset;
		}
	}
}
