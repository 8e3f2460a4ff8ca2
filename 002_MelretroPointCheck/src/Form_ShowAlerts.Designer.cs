namespace Melretro.PointCheck
{
    partial class Form_ShowAlerts
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupAlerts = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textAlerts = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.groupAlerts.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupAlerts
            // 
            this.groupAlerts.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupAlerts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupAlerts.Controls.Add(this.textAlerts);
            this.groupAlerts.Location = new System.Drawing.Point(8, 8);
            this.groupAlerts.Name = "groupAlerts";
            this.groupAlerts.Size = new System.Drawing.Size(484, 260);
            this.groupAlerts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupAlerts.Style.BackColorGradientAngle = 90;
            this.groupAlerts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupAlerts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupAlerts.Style.BorderBottomWidth = 1;
            this.groupAlerts.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupAlerts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupAlerts.Style.BorderLeftWidth = 1;
            this.groupAlerts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupAlerts.Style.BorderRightWidth = 1;
            this.groupAlerts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupAlerts.Style.BorderTopWidth = 1;
            this.groupAlerts.Style.CornerDiameter = 4;
            this.groupAlerts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupAlerts.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupAlerts.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupAlerts.TabIndex = 0;
            this.groupAlerts.Text = "Current alerts of the monitored site";
            // 
            // textAlerts
            // 
            this.textAlerts.Border.Class = "TextBoxBorder";
            this.textAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textAlerts.Multiline = true;
            this.textAlerts.Name = "textAlerts";
            this.textAlerts.ReadOnly = true;
            this.textAlerts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textAlerts.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(417, 276);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            // 
            // Form_ShowAlerts
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(500, 307);
            this.Controls.Add(this.groupAlerts);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ShowAlerts";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Current Alert Information";
            this.groupAlerts.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupAlerts;
        private DevComponents.DotNetBar.Controls.TextBoxX textAlerts;
        private DevComponents.DotNetBar.ButtonX btnClose;
    }
}
