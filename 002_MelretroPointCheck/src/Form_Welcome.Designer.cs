namespace Melretro.PointCheck
{
    partial class Form_Welcome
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Welcome));
            this.groupWelcome = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonClose = new DevComponents.DotNetBar.ButtonX();
            this.linkLabelAddTarget = new System.Windows.Forms.LinkLabel();
            this.labelDescription = new DevComponents.DotNetBar.LabelX();
            this.labelTitle = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.groupWelcome.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupWelcome
            // 
            this.groupWelcome.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupWelcome.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupWelcome.Controls.Add(this.buttonClose);
            this.groupWelcome.Controls.Add(this.linkLabelAddTarget);
            this.groupWelcome.Controls.Add(this.labelDescription);
            this.groupWelcome.Controls.Add(this.labelTitle);
            this.groupWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupWelcome.Location = new System.Drawing.Point(0, 0);
            this.groupWelcome.Name = "groupWelcome";
            this.groupWelcome.Size = new System.Drawing.Size(663, 258);
            this.groupWelcome.Style.BackColor = System.Drawing.Color.White;
            this.groupWelcome.Style.BackColor2 = System.Drawing.Color.White;
            this.groupWelcome.Style.BackColorGradientAngle = 90;
            this.groupWelcome.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWelcome.Style.BorderBottomWidth = 1;
            this.groupWelcome.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupWelcome.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWelcome.Style.BorderLeftWidth = 1;
            this.groupWelcome.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWelcome.Style.BorderRightWidth = 1;
            this.groupWelcome.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWelcome.Style.BorderTopWidth = 1;
            this.groupWelcome.Style.CornerDiameter = 4;
            this.groupWelcome.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupWelcome.Style.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupWelcome.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupWelcome.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupWelcome.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(224, 216);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(209, 26);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Close SharePoint performance monitor";
            // 
            // linkLabelAddTarget
            // 
            this.linkLabelAddTarget.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelAddTarget.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAddTarget.Image = ((System.Drawing.Image)(resources.GetObject("linkLabelAddTarget.Image")));
            this.linkLabelAddTarget.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelAddTarget.Location = new System.Drawing.Point(121, 138);
            this.linkLabelAddTarget.Name = "linkLabelAddTarget";
            this.linkLabelAddTarget.Size = new System.Drawing.Size(414, 46);
            this.linkLabelAddTarget.TabIndex = 8;
            this.linkLabelAddTarget.TabStop = true;
            this.linkLabelAddTarget.Text = "Get started by selecting a SharePoint site to monitor";
            this.linkLabelAddTarget.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelAddTarget.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddTarget_LinkClicked);
            // 
            // labelDescription
            // 
            this.labelDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelDescription.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(9, 72);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(639, 56);
            this.labelDescription.TabIndex = 7;
            this.labelDescription.Text = resources.GetString("labelDescription.Text");
            this.labelDescription.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelDescription.WordWrap = true;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Location = new System.Drawing.Point(9, 19);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.ReflectionEnabled = false;
            this.labelTitle.Size = new System.Drawing.Size(641, 34);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.TabStop = false;
            this.labelTitle.Text = "<b><font size=\"+12\">Welcome to Melretro <font color=\"#fd4703\">SharePoint performance monitor</font></font></b>";
            // 
            // Form_Welcome
            // 
            this.AcceptButton = this.linkLabelAddTarget;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(663, 258);
            this.Controls.Add(this.groupWelcome);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Welcome";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Melretro SharePoint performance monitor";
            this.groupWelcome.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupWelcome;
        private System.Windows.Forms.LinkLabel linkLabelAddTarget;
        private DevComponents.DotNetBar.LabelX labelDescription;
        private DevComponents.DotNetBar.Controls.ReflectionLabel labelTitle;
        private DevComponents.DotNetBar.ButtonX buttonClose;
    }
}
