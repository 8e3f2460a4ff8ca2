namespace Melretro.PointCheck
{
    partial class Form_EmailError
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
            this.labelFailed = new DevComponents.DotNetBar.LabelX();
            this.textError = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelQuestion = new DevComponents.DotNetBar.LabelX();
            this.btnYes = new DevComponents.DotNetBar.ButtonX();
            this.btnNo = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelFailed
            // 
            this.labelFailed.BackColor = System.Drawing.Color.Transparent;
            this.labelFailed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelFailed.Location = new System.Drawing.Point(12, 12);
            this.labelFailed.Name = "labelFailed";
            this.labelFailed.Size = new System.Drawing.Size(396, 18);
            this.labelFailed.TabIndex = 0;
            this.labelFailed.Text = "The alert email could not be sent:";
            // 
            // textError
            // 
            this.textError.Border.Class = "TextBoxBorder";
            this.textError.Location = new System.Drawing.Point(12, 34);
            this.textError.Multiline = true;
            this.textError.Name = "textError";
            this.textError.ReadOnly = true;
            this.textError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textError.Size = new System.Drawing.Size(396, 90);
            this.textError.TabIndex = 1;
            // 
            // labelQuestion
            // 
            this.labelQuestion.BackColor = System.Drawing.Color.Transparent;
            this.labelQuestion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelQuestion.Location = new System.Drawing.Point(12, 132);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(396, 32);
            this.labelQuestion.TabIndex = 2;
            this.labelQuestion.Text = "Do you want to turn off email alerts? You can turn them on again in Options > Monitoring and Alerting Options.";
            this.labelQuestion.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelQuestion.WordWrap = true;
            // 
            // btnYes
            // 
            this.btnYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnYes.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(252, 172);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 3;
            this.btnYes.Text = "&Yes";
            // 
            // btnNo
            // 
            this.btnNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(333, 172);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 4;
            this.btnNo.Text = "&No";
            // 
            // Form_EmailError
            // 
            this.AcceptButton = this.btnNo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(420, 203);
            this.Controls.Add(this.labelFailed);
            this.Controls.Add(this.textError);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_EmailError";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alert Email Failed";
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelFailed;
        private DevComponents.DotNetBar.Controls.TextBoxX textError;
        private DevComponents.DotNetBar.LabelX labelQuestion;
        private DevComponents.DotNetBar.ButtonX btnYes;
        private DevComponents.DotNetBar.ButtonX btnNo;
    }
}
