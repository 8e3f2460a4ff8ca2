using System;
using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Shows the current alert information of the monitored site: the same report, with its
    /// level and alert lines, that an alert e-mail carries.
    /// </summary>
    public partial class Form_ShowAlerts : Form
    {
        public Form_ShowAlerts()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The menu item that opens this form is enabled only once an alert check has stored
            // a non-OK result, so alertData is set here.
            this.textAlerts.Text = Globals.monitoredSite.alertData.Message;
            this.textAlerts.Select(0, 0);
        }
    }
}
