/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: CheckBoxX is a
 * CheckBox (Checked, CheckState, CheckedChanged). With CheckBoxStyle RadioButton it is drawn as a radio
 * button and acts as one: a click checks it, and checking it clears the other RadioButton-style CheckBoxX
 * controls of the same parent container. CheckValue is a plain property.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        private eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public string CheckValue { get; set; }

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set
            {
                checkBoxStyle = value;
                AutoCheck = value != eCheckBoxStyle.RadioButton;
                Invalidate();
            }
        }

        private bool IsRadio
        {
            get { return checkBoxStyle == eCheckBoxStyle.RadioButton; }
        }

        protected override void OnClick(System.EventArgs e)
        {
            if (IsRadio)
                Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (IsRadio && Checked && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    if (sibling != this && sibling is CheckBoxX other && other.IsRadio)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRadio)
            {
                base.OnPaint(e);
                return;
            }
            const int glyph = 13;
            Rectangle box = new Rectangle(0, (Height - glyph) / 2, glyph, glyph);
            ButtonState state = (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? 0 : ButtonState.Inactive);
            ControlPaint.DrawRadioButton(e.Graphics, box, state);
            Rectangle text = new Rectangle(glyph + 3, 0, Width - glyph - 3, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText,
                                  TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, text);
        }
    }
}
