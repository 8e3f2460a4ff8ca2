/*
 * Welcome dialog whose link asks the main form to choose a site; a successful choice sets the
 * result to OK, while the close button cancels.
 */
using System.Windows.Forms;

using Melretro.PointCheckCore;

using DevComponents.Tree;

namespace Melretro.PointCheck
{
    public partial class Form_Welcome : Form
    {
        public Form_Welcome()
        {
            this.InitializeComponent();
            Helpers.AlignLinksOnMono(this.linkLabelAddTarget);
        }

        void linkLabelAddTarget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A false return leaves the dialog result unchanged.
            if (Globals.mainForm.ChooseSite())
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
