/*
 * Modal choice dialog whose layout and text come from the form's resources: OK starts disabled and
 * is enabled by the first CheckedChanged from either radio button, and afterwards
 * IsReadyToPurchase reports whether rbMoreInfo is the checked one.
 */
using System.Windows.Forms;

namespace ChartFX.WinForms.Gauge.UI {
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Summary description for DevStudioPrompt.
    /// </summary>
    internal class DevStudioPrompt : System.Windows.Forms.Form {
        private RadioButton rbMoreInfo;
        private RadioButton rbShowChart;
        private Label lbMsg4;
        private Label lbMsg3;
        private Label lbMsg2;
        private Label lbMsg1;
        private Button btnOk;
        private System.ComponentModel.Container components = null;

        public DevStudioPrompt() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Disabled after the designer setup so OK cannot be pressed before the user has
            // changed one of the two options.
            btnOk.Enabled = false;
        }

        /// <summary>
        /// Both radio buttons share this handler; it only ever enables the button and never
        /// disables it again.
        /// </summary>
        private void rb_CheckedChanged(object sender, System.EventArgs e) { btnOk.Enabled = true; }

        public bool IsReadyToPurchase { get { return rbMoreInfo.Checked; } }

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevStudioPrompt));
            this.btnOk = new System.Windows.Forms.Button();
            this.rbMoreInfo = new System.Windows.Forms.RadioButton();
            this.rbShowChart = new System.Windows.Forms.RadioButton();
            this.lbMsg4 = new System.Windows.Forms.Label();
            this.lbMsg3 = new System.Windows.Forms.Label();
            this.lbMsg2 = new System.Windows.Forms.Label();
            this.lbMsg1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            // 
            // rbMoreInfo
            // 
            resources.ApplyResources(this.rbMoreInfo, "rbMoreInfo");
            this.rbMoreInfo.Name = "rbMoreInfo";
            this.rbMoreInfo.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbShowChart
            // 
            resources.ApplyResources(this.rbShowChart, "rbShowChart");
            this.rbShowChart.Name = "rbShowChart";
            this.rbShowChart.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // lbMsg4
            // 
            resources.ApplyResources(this.lbMsg4, "lbMsg4");
            this.lbMsg4.Name = "lbMsg4";
            // 
            // lbMsg3
            // 
            resources.ApplyResources(this.lbMsg3, "lbMsg3");
            this.lbMsg3.Name = "lbMsg3";
            // 
            // lbMsg2
            // 
            resources.ApplyResources(this.lbMsg2, "lbMsg2");
            this.lbMsg2.Name = "lbMsg2";
            // 
            // lbMsg1
            // 
            resources.ApplyResources(this.lbMsg1, "lbMsg1");
            this.lbMsg1.Name = "lbMsg1";
            // 
            // DevStudioPrompt
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rbMoreInfo);
            this.Controls.Add(this.rbShowChart);
            this.Controls.Add(this.lbMsg4);
            this.Controls.Add(this.lbMsg3);
            this.Controls.Add(this.lbMsg2);
            this.Controls.Add(this.lbMsg1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DevStudioPrompt";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
