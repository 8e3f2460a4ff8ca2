/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: ComboBoxEx is a
 * ComboBox that draws its items itself (the designers set DrawMode.OwnerDrawFixed), each by its display text.
 * Its items are ComboItems (namespace DevComponents.Editors), whose ToString() gives their Text.
 */
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
