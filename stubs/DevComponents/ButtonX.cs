/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: ButtonX is a Windows
 * Forms Button (DialogResult, usable as a form's AcceptButton or CancelButton); its colour set is a plain
 * property.
 */
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
    }
}
