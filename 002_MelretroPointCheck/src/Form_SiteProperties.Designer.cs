namespace Melretro.PointCheck
{
    partial class Form_SiteProperties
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
            this.groupSite = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelSiteUrl = new DevComponents.DotNetBar.LabelX();
            this.textSiteUrl = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelHostServer = new DevComponents.DotNetBar.LabelX();
            this.textHostServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.groupSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupSite
            // 
            this.groupSite.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupSite.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupSite.Controls.Add(this.labelSiteUrl);
            this.groupSite.Controls.Add(this.textSiteUrl);
            this.groupSite.Controls.Add(this.labelHostServer);
            this.groupSite.Controls.Add(this.textHostServer);
            this.groupSite.Location = new System.Drawing.Point(8, 8);
            this.groupSite.Name = "groupSite";
            this.groupSite.Size = new System.Drawing.Size(434, 96);
            this.groupSite.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupSite.Style.BackColorGradientAngle = 90;
            this.groupSite.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupSite.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSite.Style.BorderBottomWidth = 1;
            this.groupSite.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupSite.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSite.Style.BorderLeftWidth = 1;
            this.groupSite.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSite.Style.BorderRightWidth = 1;
            this.groupSite.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSite.Style.BorderTopWidth = 1;
            this.groupSite.Style.CornerDiameter = 4;
            this.groupSite.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupSite.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupSite.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupSite.TabIndex = 0;
            this.groupSite.Text = "Specify the SharePoint site and the server that hosts it";
            // 
            // labelSiteUrl
            // 
            this.labelSiteUrl.AutoSize = true;
            this.labelSiteUrl.BackColor = System.Drawing.Color.Transparent;
            this.labelSiteUrl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSiteUrl.Location = new System.Drawing.Point(8, 12);
            this.labelSiteUrl.Name = "labelSiteUrl";
            this.labelSiteUrl.Size = new System.Drawing.Size(104, 15);
            this.labelSiteUrl.TabIndex = 1;
            this.labelSiteUrl.Text = "SharePoint site URL:";
            // 
            // textSiteUrl
            // 
            this.textSiteUrl.Border.Class = "TextBoxBorder";
            this.textSiteUrl.Location = new System.Drawing.Point(120, 10);
            this.textSiteUrl.Name = "textSiteUrl";
            this.textSiteUrl.Size = new System.Drawing.Size(300, 20);
            this.textSiteUrl.TabIndex = 2;
            this.textSiteUrl.WatermarkText = "http://server/sites/site";
            // 
            // labelHostServer
            // 
            this.labelHostServer.AutoSize = true;
            this.labelHostServer.BackColor = System.Drawing.Color.Transparent;
            this.labelHostServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelHostServer.Location = new System.Drawing.Point(8, 42);
            this.labelHostServer.Name = "labelHostServer";
            this.labelHostServer.Size = new System.Drawing.Size(65, 15);
            this.labelHostServer.TabIndex = 3;
            this.labelHostServer.Text = "Host server:";
            // 
            // textHostServer
            // 
            this.textHostServer.Border.Class = "TextBoxBorder";
            this.textHostServer.Location = new System.Drawing.Point(120, 40);
            this.textHostServer.Name = "textHostServer";
            this.textHostServer.Size = new System.Drawing.Size(300, 20);
            this.textHostServer.TabIndex = 4;
            this.textHostServer.WatermarkText = "Name of the server that hosts the site";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Location = new System.Drawing.Point(286, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(367, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            // 
            // Form_SiteProperties
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 143);
            this.Controls.Add(this.groupSite);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SiteProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Monitored Site";
            this.groupSite.ResumeLayout(false);
            this.groupSite.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupSite;
        private DevComponents.DotNetBar.LabelX labelSiteUrl;
        private DevComponents.DotNetBar.Controls.TextBoxX textSiteUrl;
        private DevComponents.DotNetBar.LabelX labelHostServer;
        private DevComponents.DotNetBar.Controls.TextBoxX textHostServer;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
    }
}
