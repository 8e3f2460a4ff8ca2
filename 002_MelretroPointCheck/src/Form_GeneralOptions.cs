using System;
using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Edits the options that no other dialog sets: the system tray behaviour, launching at
    /// startup, the exit and minimize warnings, and the number of points each graph keeps. OK
    /// stores them in Globals and writes them to the registry.
    /// </summary>
    public partial class Form_GeneralOptions : Form
    {
        public Form_GeneralOptions()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.checkRunInSystemTray.Checked = Globals.RunInSystemTray;
            this.checkMinimizeToSystemTray.Checked = Globals.MinimizeToSystemTray;
            this.checkLaunchAtStartup.Checked = Globals.LaunchAtStartup;
            this.checkWarnOnExit.Checked = Globals.warnOnExit;
            this.checkWarnOnMinimize.Checked = Globals.warnOnMinimize;
            this.integerGraphPoints.Value = Globals.GraphPoints;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.RunInSystemTray = this.checkRunInSystemTray.Checked;
            Globals.MinimizeToSystemTray = this.checkMinimizeToSystemTray.Checked;
            Globals.LaunchAtStartup = this.checkLaunchAtStartup.Checked;
            Globals.warnOnExit = this.checkWarnOnExit.Checked;
            Globals.warnOnMinimize = this.checkWarnOnMinimize.Checked;
            Globals.GraphPoints = this.integerGraphPoints.Value;
            Globals.WriteOptions();

            this.DialogResult = DialogResult.OK;
        }
    }
}
