/*
 * Turns a label's text, font, colour, size and alignments into a drawable tree item. TextLabelInfo
 * adapts the label attributes to ITextStyle, and LabelPathRenderer reads everything it draws from
 * that interface. The renderer keeps two paths: a rectangle of the label's parent size, built once
 * by EvaluateLabel and used for bounds and Paths, and the glyph outline, built lazily by Path.
 * Setting Offset empties both, so they are rebuilt with the new offset.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;
using SysaVo.ChartFX;
using SysaVo.ChartFX.Base;

internal sealed class TextLabelInfo : ITextStyle
{
	private readonly LabelAttributes m_attributes;
	private readonly string m_textContent;
	private readonly StringAlignment m_hAlign;
	private readonly StringAlignment m_vAlign;
	private readonly SizeF m_contentSize;
	public TextLabelInfo(LabelAttributes io_attr, string io_text, SizeF io_size,
		StringAlignment io_hAlign, StringAlignment io_vAlign)
	{
		m_attributes = io_attr;
		m_vAlign = io_vAlign;
		m_hAlign = io_hAlign;
		m_textContent = io_text;
		m_contentSize = io_size;
	}
	public Color Color
	{
		get { return m_attributes.Color; }
	}
	Color ITextStyle.GetColor()
	{
		return this.Color;
	}
	/// <summary>
	/// The public members map as follows: GetFont returns the text, GetText the horizontal
	/// alignment, VAllign the vertical alignment and GetAlignment the font. Each explicit
	/// ITextStyle method returns the field its own name refers to.
	/// </summary>
	public string GetFont
	{
		get { return m_textContent; }
	}
	string ITextStyle.GetText()
	{
		return this.GetFont;
	}
	public SizeF ContentSize
	{
		get { return m_contentSize; }
	}
	SizeF ITextStyle.GetParentSize()
	{
		return this.ContentSize;
	}
	public StringAlignment GetText
	{
		get { return m_hAlign; }
	}
	StringAlignment ITextStyle.GetAlignment()
	{
		return this.GetText;
	}
	public StringAlignment VAllign
	{
		get { return m_vAlign; }
	}
	StringAlignment ITextStyle.GetLineAlignment()
	{
		return this.VAllign;
	}
	public GaugeFont GetAlignment
	{
		get { return m_attributes.Font; }
	}
	GaugeFont ITextStyle.GetFont()
	{
		return this.GetAlignment;
	}
}


#region Label
//{{{
/// <summary>
/// Label object
/// </summary>
internal sealed class LabelPathRenderer : DrawingContext
{
	private ITextStyle m_format;
	private PointF m_offset = PointF.Empty;
	private GraphicsPath m_path = new GraphicsPath();
	private GraphicsPath m_textPath;
	public LabelPathRenderer(IHitTestTarget io_target, ITextStyle io_format) : base(io_target)
	{
		m_format = io_format;
	}
	public override void Dispose()
	{
		if(m_textPath != null) m_textPath.Dispose();
		m_path.Dispose();
	}
	public override GraphicsPath Path
	{
		get
		{
			if(m_textPath == null)
			{
				m_textPath = new GraphicsPath();
				StringFormat format = GetFormatFlags();
				// Built a hundredfold, as OnPaint draws it (GDI+ under Mono lays out a font of a fraction of a unit wrongly)
				m_textPath.AddString(m_format.GetText(), m_format.GetFont().FontFamily, (int)m_format.GetFont().Style,
					m_format.GetFont().GdiFont.Size * 100, PointF.Empty, format);
				format.Dispose();
				// The combined transform flips Y, applies the offset and shrinks by 0.01, so the
				// outline and the painted text share one geometry.
				Matrix transform = CalcTransform();
				transform.Scale(0.01f, 0.01f);
				m_textPath.Transform(transform);
				transform.Dispose();
			}
			return m_textPath;
		}
	}
	public ITextStyle Label { get { return m_format; } }
	public PointF Offset { get { return m_offset; } set { m_path.Reset(); if(m_textPath != null) { m_textPath.Dispose(); m_textPath = null; } m_offset = value; } }
	public RectangleF GetBounds()
	{
		EvaluateLabel();
		return m_path.GetBounds();
	}
	private void EvaluateLabel()
	{
		// Runs only while the rectangle path is empty, so the work is done once per Offset value.
		if(m_path.PointCount != 0) return;

		// corrections for vertical alignment 
		StringAlignment vAlign;
		// Near and Far are swapped before layout because the origin's Y is negated below. For a 40
		// by 10 parent size, centred horizontally with Near line alignment, the layout gets Far
		// and returns (-20, 10), giving a rectangle at (-20, -10) of size 40 by 10.
		if(m_format.GetLineAlignment() == StringAlignment.Center) vAlign = StringAlignment.Center;
		else if(m_format.GetLineAlignment() == StringAlignment.Far)  vAlign = StringAlignment.Near;
		else vAlign = StringAlignment.Far;

		TextAlignmentLayout calc = new TextAlignmentLayout(m_format.GetAlignment(), vAlign, m_format.GetParentSize());
		PointF origin = calc.Location;
		m_path.AddRectangle(new RectangleF(new PointF(origin.X, -origin.Y), m_format.GetParentSize()));

		if(m_offset != PointF.Empty)
		{
			Matrix m = new Matrix();
			m.Translate(m_offset.X, m_offset.Y);
			m_path.Transform(m);
			m.Dispose();
		}
	}
	public override void Recalculate(RenderEventArgs desc)
	{
		base.Recalculate(desc);
		EvaluateLabel();
	}
	public override GraphicsPath[] Paths
	{
		get
		{
			return new GraphicsPath[] { m_path };
		}
	} 
	/// <summary>
	/// Because the flip is prepended, points are flipped in Y first and then translated by the
	/// offset.
	/// </summary>
	private Matrix CalcTransform()
	{
		Matrix temp = new Matrix();
		if(m_offset != PointF.Empty)
			temp.Translate(m_offset.X, m_offset.Y);

		using(Matrix yInvert = AngleMath.CreateFlipYMatrix())temp.Multiply(yInvert, MatrixOrder.Prepend);
		return temp;
	}
	private StringFormat GetFormatFlags()
	{
		StringFormat aFormat = new StringFormat();
		aFormat.FormatFlags = StringFormatFlags.NoClip|StringFormatFlags.NoWrap;// 20480
		aFormat.Alignment = m_format.GetAlignment();
		aFormat.LineAlignment = m_format.GetLineAlignment();
		return aFormat;

	}
	protected override void OnPaint(IGraphicsEx painter)
	{
		GraphicsState state = painter.Save();

		// A gauge font is a fraction of a unit high, which GDI+ under Mono does not draw: the text is
		// drawn a hundredfold under a transform scaled down as much, as RenderEventArgs measures it.
		Font gdiFont = m_format.GetFont().GdiFont;
		using(Matrix calcTransform = CalcTransform())
		using(Font enlarged = new Font(gdiFont.FontFamily, gdiFont.Size * 100, gdiFont.Style, gdiFont.Unit))
		using(Brush gdiBrush = new SolidBrush(m_format.GetColor()))
		using(StringFormat gdiFormat = GetFormatFlags())
		{
			calcTransform.Scale(0.01f, 0.01f);
			// Prepended, so the flip, offset and shrink act on the text before the painter's
			// existing transform.
			painter.MultiplyTransform(calcTransform, MatrixOrder.Prepend);

			// Text smoothing is turned on only for fixed-size fonts.
			if(m_format.GetFont().Size == GaugeFontSize.Fixed)
				painter.Smooth = SmoothFlags.Text;

			painter.DrawString(m_format.GetText(), enlarged, gdiBrush, 0, 0, gdiFormat);
		}
		painter.Restore(state);
	} 
}
//}}}
#endregion Label
