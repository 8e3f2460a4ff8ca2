/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: GroupPanel is a Panel
 * that draws its Style (background, rounded outline) and, when Text is set, a title band at the top with
 * the Text in Style.Font. The controls added to it go into an inner panel below the title band, so their
 * Locations count from under the title as the designers lay them out. A click anywhere raises its Click.
 * CanvasColor fills the panel behind the rounded outline; the other look settings are plain properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : Panel
    {
        private readonly Panel content = new Panel { BackColor = Color.Transparent };

        public GroupPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
                     | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            content.Click += (sender, e) => OnClick(e);
            Controls.Add(content);
        }

        public Color CanvasColor { get; set; } = Color.Empty;

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public bool DrawTitleBox { get; set; } = true;

        public bool IsShadowEnabled { get; set; }

        public ElementStyle Style { get; } = new ElementStyle();

        public ElementStyle StyleMouseDown { get; } = new ElementStyle();

        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        private Font TitleFont
        {
            get { return Style.Font ?? Font; }
        }

        private int TitleHeight
        {
            get { return string.IsNullOrEmpty(Text) ? 0 : TitleFont.Height + 4; }
        }

        protected override ControlCollection CreateControlsInstance()
        {
            return new GroupControls(this);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            content.SetBounds(0, TitleHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - TitleHeight));
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            content.Padding = Padding;
            base.OnPaddingChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            PerformLayout();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            PerformLayout();
            base.OnFontChanged(e);
        }

        /// <summary>The style and title are drawn as background, so the inner panel shows them through.</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (CanvasColor.A > 0)
            {
                using (SolidBrush canvas = new SolidBrush(CanvasColor))
                    e.Graphics.FillRectangle(canvas, ClientRectangle);
            }
            Style.Paint(e.Graphics, ClientRectangle);
            if (TitleHeight > 0)
            {
                Color color = ElementStyle.SchemeColor(Style.TextColorSchemePart);
                Rectangle title = new Rectangle(6, 2, Math.Max(0, Width - 12), TitleHeight - 2);
                Markup.Draw(e.Graphics, Text, TitleFont, color.IsEmpty ? ForeColor : color, title,
                            ElementStyle.ToStringAlignment(Style.TextAlignment), StringAlignment.Center, false);
            }
        }

        /// <summary>Sends the controls the designers add to the inner panel.</summary>
        private class GroupControls : ControlCollection
        {
            private readonly GroupPanel panel;

            public GroupControls(GroupPanel owner) : base(owner)
            {
                panel = owner;
            }

            public override void Add(Control value)
            {
                if (value == panel.content)
                    base.Add(value);
                else
                    panel.content.Controls.Add(value);
            }
        }
    }
}
