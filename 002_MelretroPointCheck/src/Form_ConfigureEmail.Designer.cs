namespace Melretro.PointCheck
{
    partial class Form_ConfigureEmail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.integerPort = new DevComponents.Editors.IntegerInput();
            this.checkRequiresAuthentication = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelPassword = new DevComponents.DotNetBar.LabelX();
            this.textUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelUser = new DevComponents.DotNetBar.LabelX();
            this.textSender = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelSender = new DevComponents.DotNetBar.LabelX();
            this.labelPort = new DevComponents.DotNetBar.LabelX();
            this.textServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelSmtpServer = new DevComponents.DotNetBar.LabelX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxNoEncryption = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkSSL = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupTestEmail = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnSendTestEmail = new DevComponents.DotNetBar.ButtonX();
            this.textRecipient = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.integerPort)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.groupTestEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // integerPort
            // 
            this.integerPort.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerPort.Location = new System.Drawing.Point(160, 32);
            this.integerPort.MaxValue = 99999;
            this.integerPort.MinValue = 1;
            this.integerPort.Name = "integerPort";
            this.integerPort.Size = new System.Drawing.Size(49, 20);
            this.integerPort.TabIndex = 4;
            this.integerPort.Value = 25;
            // 
            // checkRequiresAuthentication
            // 
            this.checkRequiresAuthentication.BackColor = System.Drawing.Color.Transparent;
            this.checkRequiresAuthentication.Location = new System.Drawing.Point(3, 55);
            this.checkRequiresAuthentication.Name = "checkRequiresAuthentication";
            this.checkRequiresAuthentication.Size = new System.Drawing.Size(234, 23);
            this.checkRequiresAuthentication.TabIndex = 5;
            this.checkRequiresAuthentication.Text = "Outgoing name requires authentication:";
            this.checkRequiresAuthentication.CheckedChanged += new System.EventHandler(this.checkRequiresAuthentication_CheckedChanged);
            // 
            // textPassword
            // 
            this.textPassword.Border.Class = "TextBoxBorder";
            this.textPassword.Enabled = false;
            this.textPassword.Location = new System.Drawing.Point(160, 100);
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new System.Drawing.Size(140, 20);
            this.textPassword.TabIndex = 9;
            this.textPassword.UseSystemPasswordChar = true;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = System.Drawing.Color.Transparent;
            this.labelPassword.Enabled = false;
            this.labelPassword.Location = new System.Drawing.Point(22, 101);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(54, 15);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password:";
            // 
            // textUser
            // 
            this.textUser.Border.Class = "TextBoxBorder";
            this.textUser.Enabled = false;
            this.textUser.Location = new System.Drawing.Point(160, 78);
            this.textUser.Name = "textUser";
            this.textUser.Size = new System.Drawing.Size(211, 20);
            this.textUser.TabIndex = 7;
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.BackColor = System.Drawing.Color.Transparent;
            this.labelUser.Enabled = false;
            this.labelUser.Location = new System.Drawing.Point(22, 79);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(61, 15);
            this.labelUser.TabIndex = 6;
            this.labelUser.Text = "User Name:";
            // 
            // textSender
            // 
            this.textSender.Border.Class = "TextBoxBorder";
            this.textSender.Location = new System.Drawing.Point(160, 190);
            this.textSender.Name = "textSender";
            this.textSender.Size = new System.Drawing.Size(211, 20);
            this.textSender.TabIndex = 18;
            // 
            // labelSender
            // 
            this.labelSender.BackColor = System.Drawing.Color.Transparent;
            this.labelSender.Location = new System.Drawing.Point(8, 190);
            this.labelSender.Name = "labelSender";
            this.labelSender.Size = new System.Drawing.Size(91, 22);
            this.labelSender.TabIndex = 17;
            this.labelSender.Text = "Sender Address:";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            this.labelPort.Location = new System.Drawing.Point(8, 32);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(143, 15);
            this.labelPort.TabIndex = 3;
            this.labelPort.Text = "Outgoing name port number:";
            // 
            // textServer
            // 
            this.textServer.Border.Class = "TextBoxBorder";
            this.textServer.Location = new System.Drawing.Point(160, 9);
            this.textServer.Name = "textServer";
            this.textServer.Size = new System.Drawing.Size(211, 20);
            this.textServer.TabIndex = 2;
            // 
            // labelSmtpServer
            // 
            this.labelSmtpServer.AutoSize = true;
            this.labelSmtpServer.BackColor = System.Drawing.Color.Transparent;
            this.labelSmtpServer.Location = new System.Drawing.Point(8, 10);
            this.labelSmtpServer.Name = "labelSmtpServer";
            this.labelSmtpServer.Size = new System.Drawing.Size(122, 15);
            this.labelSmtpServer.TabIndex = 1;
            this.labelSmtpServer.Text = "Outgoing name (SMTP):";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(318, 344);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnOK.Location = new System.Drawing.Point(237, 344);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBoxNoEncryption);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelSmtpServer);
            this.groupPanel1.Controls.Add(this.textServer);
            this.groupPanel1.Controls.Add(this.labelPort);
            this.groupPanel1.Controls.Add(this.integerPort);
            this.groupPanel1.Controls.Add(this.labelSender);
            this.groupPanel1.Controls.Add(this.textSender);
            this.groupPanel1.Controls.Add(this.checkSSL);
            this.groupPanel1.Controls.Add(this.labelUser);
            this.groupPanel1.Controls.Add(this.checkRequiresAuthentication);
            this.groupPanel1.Controls.Add(this.textUser);
            this.groupPanel1.Controls.Add(this.textPassword);
            this.groupPanel1.Controls.Add(this.labelPassword);
            this.groupPanel1.Location = new System.Drawing.Point(8, 8);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(386, 240);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Text = "Specify email settings used to send alerts";
            // 
            // checkBoxNoEncryption
            // 
            this.checkBoxNoEncryption.AutoSize = true;
            this.checkBoxNoEncryption.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxNoEncryption.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxNoEncryption.Checked = true;
            this.checkBoxNoEncryption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNoEncryption.CheckValue = "Y";
            this.checkBoxNoEncryption.Location = new System.Drawing.Point(24, 143);
            this.checkBoxNoEncryption.Name = "checkBoxNoEncryption";
            this.checkBoxNoEncryption.Size = new System.Drawing.Size(155, 15);
            this.checkBoxNoEncryption.TabIndex = 11;
            this.checkBoxNoEncryption.Text = "Do not encrypt connections";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(8, 127);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(321, 15);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "Connect to outgoing name using the following encryption method:";
            // 
            // checkSSL
            // 
            this.checkSSL.AutoSize = true;
            this.checkSSL.BackColor = System.Drawing.Color.Transparent;
            this.checkSSL.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkSSL.Location = new System.Drawing.Point(24, 164);
            this.checkSSL.Name = "checkSSL";
            this.checkSSL.Size = new System.Drawing.Size(121, 15);
            this.checkSSL.TabIndex = 12;
            this.checkSSL.Text = "Use SSL Encryption";
            // 
            // groupTestEmail
            // 
            this.groupTestEmail.BackColor = System.Drawing.Color.Transparent;
            this.groupTestEmail.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupTestEmail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupTestEmail.Controls.Add(this.btnSendTestEmail);
            this.groupTestEmail.Controls.Add(this.textRecipient);
            this.groupTestEmail.Controls.Add(this.labelX2);
            this.groupTestEmail.IsShadowEnabled = true;
            this.groupTestEmail.Location = new System.Drawing.Point(8, 254);
            this.groupTestEmail.Name = "groupTestEmail";
            this.groupTestEmail.Size = new System.Drawing.Size(386, 82);
            this.groupTestEmail.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupTestEmail.Style.BackColorGradientAngle = 90;
            this.groupTestEmail.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupTestEmail.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTestEmail.Style.BorderBottomWidth = 1;
            this.groupTestEmail.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupTestEmail.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTestEmail.Style.BorderLeftWidth = 1;
            this.groupTestEmail.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTestEmail.Style.BorderRightWidth = 1;
            this.groupTestEmail.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTestEmail.Style.BorderTopWidth = 1;
            this.groupTestEmail.Style.CornerDiameter = 4;
            this.groupTestEmail.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupTestEmail.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupTestEmail.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupTestEmail.TabIndex = 19;
            this.groupTestEmail.Text = "Test email settings";
            // 
            // btnSendTestEmail
            // 
            this.btnSendTestEmail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSendTestEmail.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnSendTestEmail.Location = new System.Drawing.Point(63, 33);
            this.btnSendTestEmail.Name = "btnSendTestEmail";
            this.btnSendTestEmail.Size = new System.Drawing.Size(101, 23);
            this.btnSendTestEmail.TabIndex = 22;
            this.btnSendTestEmail.Text = "&Send Test Email";
            this.btnSendTestEmail.Click += new System.EventHandler(this.btnSendTestEmail_Click);
            // 
            // textRecipient
            // 
            this.textRecipient.Border.Class = "TextBoxBorder";
            this.textRecipient.Location = new System.Drawing.Point(63, 7);
            this.textRecipient.Name = "textRecipient";
            this.textRecipient.Size = new System.Drawing.Size(308, 20);
            this.textRecipient.TabIndex = 21;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Location = new System.Drawing.Point(8, 10);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(54, 11);
            this.labelX2.TabIndex = 20;
            this.labelX2.Text = "Recipient:";
            // 
            // Form_ConfigureEmail
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 373);
            this.Controls.Add(this.groupTestEmail);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ConfigureEmail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Email Settings";
            ((System.ComponentModel.ISupportInitialize)(this.integerPort)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupTestEmail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.Editors.IntegerInput integerPort;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkRequiresAuthentication;
        private DevComponents.DotNetBar.Controls.TextBoxX textPassword;
        private DevComponents.DotNetBar.LabelX labelPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX textUser;
        private DevComponents.DotNetBar.LabelX labelUser;
        private DevComponents.DotNetBar.Controls.TextBoxX textSender;
        private DevComponents.DotNetBar.LabelX labelSender;
        private DevComponents.DotNetBar.LabelX labelPort;
        private DevComponents.DotNetBar.Controls.TextBoxX textServer;
        private DevComponents.DotNetBar.LabelX labelSmtpServer;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxNoEncryption;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkSSL;
        private DevComponents.DotNetBar.Controls.GroupPanel groupTestEmail;
        private DevComponents.DotNetBar.ButtonX btnSendTestEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX textRecipient;
        private DevComponents.DotNetBar.LabelX labelX2;

    }
}
