/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: LabelX is a Label
 * that draws its Text with the markup the program writes (see Markup.cs), its Image at the left, its
 * BackgroundStyle behind, and the text aligned by TextAlignment and TextLineAlignment, wrapped when WordWrap
 * is set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        private StringAlignment textAlignment = StringAlignment.Near;
        private StringAlignment textLineAlignment = StringAlignment.Center;
        private bool wordWrap;

        public LabelX()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Invalidate(); }
        }

        public StringAlignment TextLineAlignment
        {
            get { return textLineAlignment; }
            set { textLineAlignment = value; Invalidate(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            BackgroundStyle.Paint(e.Graphics, bounds);
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, bounds.X, bounds.Y + (bounds.Height - Image.Height) / 2, Image.Width, Image.Height);
                bounds = new Rectangle(bounds.X + Image.Width + 2, bounds.Y, bounds.Width - Image.Width - 2, bounds.Height);
            }
            Markup.Draw(e.Graphics, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, bounds,
                        textAlignment, textLineAlignment, wordWrap);
        }
    }
}
