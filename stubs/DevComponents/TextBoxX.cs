/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: TextBoxX is a TextBox
 * (Text, UseSystemPasswordChar) that shows its WatermarkText in grey while it is empty and not focused. The
 * Border style is a plain property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private const int WmPaint = 0x000F;
        private string watermarkText = "";

        public ElementStyle Border { get; } = new ElementStyle();

        public string WatermarkText
        {
            get { return watermarkText; }
            set { watermarkText = value ?? ""; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WmPaint && watermarkText.Length > 0 && TextLength == 0 && !Focused)
            {
                using (Graphics graphics = CreateGraphics())
                {
                    TextRenderer.DrawText(graphics, watermarkText, Font, ClientRectangle, SystemColors.GrayText, BackColor,
                                          TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPrefix);
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }
    }
}
