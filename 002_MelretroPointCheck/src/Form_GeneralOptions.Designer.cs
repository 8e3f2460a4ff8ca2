namespace Melretro.PointCheck
{
    partial class Form_GeneralOptions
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
            this.groupSystemTray = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkRunInSystemTray = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkMinimizeToSystemTray = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWarnOnExit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWarnOnMinimize = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkLaunchAtStartup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupGraphs = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelGraphPoints = new DevComponents.DotNetBar.LabelX();
            this.integerGraphPoints = new DevComponents.Editors.IntegerInput();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.groupSystemTray.SuspendLayout();
            this.groupGraphs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerGraphPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // groupSystemTray
            // 
            this.groupSystemTray.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupSystemTray.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupSystemTray.Controls.Add(this.checkRunInSystemTray);
            this.groupSystemTray.Controls.Add(this.checkMinimizeToSystemTray);
            this.groupSystemTray.Controls.Add(this.checkWarnOnExit);
            this.groupSystemTray.Controls.Add(this.checkWarnOnMinimize);
            this.groupSystemTray.Controls.Add(this.checkLaunchAtStartup);
            this.groupSystemTray.Location = new System.Drawing.Point(8, 8);
            this.groupSystemTray.Name = "groupSystemTray";
            this.groupSystemTray.Size = new System.Drawing.Size(384, 140);
            this.groupSystemTray.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupSystemTray.Style.BackColorGradientAngle = 90;
            this.groupSystemTray.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupSystemTray.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSystemTray.Style.BorderBottomWidth = 1;
            this.groupSystemTray.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupSystemTray.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSystemTray.Style.BorderLeftWidth = 1;
            this.groupSystemTray.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSystemTray.Style.BorderRightWidth = 1;
            this.groupSystemTray.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSystemTray.Style.BorderTopWidth = 1;
            this.groupSystemTray.Style.CornerDiameter = 4;
            this.groupSystemTray.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupSystemTray.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupSystemTray.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupSystemTray.TabIndex = 0;
            this.groupSystemTray.Text = "Start-up and system tray";
            // 
            // checkRunInSystemTray
            // 
            this.checkRunInSystemTray.BackColor = System.Drawing.Color.Transparent;
            this.checkRunInSystemTray.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkRunInSystemTray.Location = new System.Drawing.Point(8, 8);
            this.checkRunInSystemTray.Name = "checkRunInSystemTray";
            this.checkRunInSystemTray.Size = new System.Drawing.Size(360, 18);
            this.checkRunInSystemTray.TabIndex = 1;
            this.checkRunInSystemTray.Text = "Keep running in the system tray when the window is closed";
            // 
            // checkMinimizeToSystemTray
            // 
            this.checkMinimizeToSystemTray.BackColor = System.Drawing.Color.Transparent;
            this.checkMinimizeToSystemTray.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkMinimizeToSystemTray.Location = new System.Drawing.Point(8, 30);
            this.checkMinimizeToSystemTray.Name = "checkMinimizeToSystemTray";
            this.checkMinimizeToSystemTray.Size = new System.Drawing.Size(360, 18);
            this.checkMinimizeToSystemTray.TabIndex = 2;
            this.checkMinimizeToSystemTray.Text = "Minimize to the system tray";
            // 
            // checkWarnOnExit
            // 
            this.checkWarnOnExit.BackColor = System.Drawing.Color.Transparent;
            this.checkWarnOnExit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkWarnOnExit.Location = new System.Drawing.Point(8, 52);
            this.checkWarnOnExit.Name = "checkWarnOnExit";
            this.checkWarnOnExit.Size = new System.Drawing.Size(360, 18);
            this.checkWarnOnExit.TabIndex = 3;
            this.checkWarnOnExit.Text = "Ask before closing the window to the system tray";
            // 
            // checkWarnOnMinimize
            // 
            this.checkWarnOnMinimize.BackColor = System.Drawing.Color.Transparent;
            this.checkWarnOnMinimize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkWarnOnMinimize.Location = new System.Drawing.Point(8, 74);
            this.checkWarnOnMinimize.Name = "checkWarnOnMinimize";
            this.checkWarnOnMinimize.Size = new System.Drawing.Size(360, 18);
            this.checkWarnOnMinimize.TabIndex = 4;
            this.checkWarnOnMinimize.Text = "Warn when minimizing to the system tray";
            // 
            // checkLaunchAtStartup
            // 
            this.checkLaunchAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.checkLaunchAtStartup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkLaunchAtStartup.Location = new System.Drawing.Point(8, 96);
            this.checkLaunchAtStartup.Name = "checkLaunchAtStartup";
            this.checkLaunchAtStartup.Size = new System.Drawing.Size(360, 18);
            this.checkLaunchAtStartup.TabIndex = 5;
            this.checkLaunchAtStartup.Text = "Launch when Windows starts";
            // 
            // groupGraphs
            // 
            this.groupGraphs.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupGraphs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupGraphs.Controls.Add(this.labelGraphPoints);
            this.groupGraphs.Controls.Add(this.integerGraphPoints);
            this.groupGraphs.Location = new System.Drawing.Point(8, 154);
            this.groupGraphs.Name = "groupGraphs";
            this.groupGraphs.Size = new System.Drawing.Size(384, 60);
            this.groupGraphs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupGraphs.Style.BackColorGradientAngle = 90;
            this.groupGraphs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupGraphs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGraphs.Style.BorderBottomWidth = 1;
            this.groupGraphs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupGraphs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGraphs.Style.BorderLeftWidth = 1;
            this.groupGraphs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGraphs.Style.BorderRightWidth = 1;
            this.groupGraphs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGraphs.Style.BorderTopWidth = 1;
            this.groupGraphs.Style.CornerDiameter = 4;
            this.groupGraphs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupGraphs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupGraphs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupGraphs.TabIndex = 6;
            this.groupGraphs.Text = "Graphs";
            // 
            // labelGraphPoints
            // 
            this.labelGraphPoints.BackColor = System.Drawing.Color.Transparent;
            this.labelGraphPoints.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelGraphPoints.Location = new System.Drawing.Point(8, 10);
            this.labelGraphPoints.Name = "labelGraphPoints";
            this.labelGraphPoints.Size = new System.Drawing.Size(300, 18);
            this.labelGraphPoints.TabIndex = 7;
            this.labelGraphPoints.Text = "Points kept in each graph (10 to 100, from the next start):";
            // 
            // integerGraphPoints
            // 
            this.integerGraphPoints.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerGraphPoints.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerGraphPoints.Location = new System.Drawing.Point(314, 9);
            this.integerGraphPoints.MaxValue = 100;
            this.integerGraphPoints.MinValue = 10;
            this.integerGraphPoints.Name = "integerGraphPoints";
            this.integerGraphPoints.Size = new System.Drawing.Size(50, 20);
            this.integerGraphPoints.TabIndex = 8;
            this.integerGraphPoints.Value = 30;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Location = new System.Drawing.Point(236, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(317, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            // 
            // Form_GeneralOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 253);
            this.Controls.Add(this.groupSystemTray);
            this.Controls.Add(this.groupGraphs);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_GeneralOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "General Options";
            this.groupSystemTray.ResumeLayout(false);
            this.groupGraphs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.integerGraphPoints)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupSystemTray;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkRunInSystemTray;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkMinimizeToSystemTray;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWarnOnExit;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWarnOnMinimize;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkLaunchAtStartup;
        private DevComponents.DotNetBar.Controls.GroupPanel groupGraphs;
        private DevComponents.DotNetBar.LabelX labelGraphPoints;
        private DevComponents.Editors.IntegerInput integerGraphPoints;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
    }
}
