using System;
using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Asks for the address of the SharePoint site to monitor and the server that hosts it. An
    /// empty site address opens it for a new site; the current site's values open it for editing.
    /// </summary>
    public partial class Form_SiteProperties : Form
    {
        public Form_SiteProperties(string siteUrl, string hostServer)
        {
            this.InitializeComponent();

            this.textSiteUrl.Text = siteUrl;
            this.textHostServer.Text = hostServer;
        }

        public string SiteUrl
        {
            get { return this.textSiteUrl.Text.Trim(); }
        }

        public string HostServer
        {
            get { return this.textHostServer.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.SiteUrl.Length == 0)
            {
                Messaging.ShowError(this, "Enter the address of the SharePoint site to monitor.");
                this.textSiteUrl.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.HostServer.Length == 0)
            {
                Messaging.ShowError(this, "Enter the name of the server that hosts the SharePoint site.");
                this.textHostServer.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
