namespace Melretro.PointCheck
{
    partial class Form_ExplainMetrics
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
            this.groupExplain = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textExplain = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.groupExplain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupExplain
            // 
            this.groupExplain.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupExplain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupExplain.Controls.Add(this.textExplain);
            this.groupExplain.Location = new System.Drawing.Point(8, 8);
            this.groupExplain.Name = "groupExplain";
            this.groupExplain.Size = new System.Drawing.Size(584, 380);
            this.groupExplain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupExplain.Style.BackColorGradientAngle = 90;
            this.groupExplain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupExplain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExplain.Style.BorderBottomWidth = 1;
            this.groupExplain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupExplain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExplain.Style.BorderLeftWidth = 1;
            this.groupExplain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExplain.Style.BorderRightWidth = 1;
            this.groupExplain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExplain.Style.BorderTopWidth = 1;
            this.groupExplain.Style.CornerDiameter = 4;
            this.groupExplain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupExplain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupExplain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupExplain.TabIndex = 0;
            this.groupExplain.Text = "What the charts and gauges of the main window show";
            // 
            // textExplain
            // 
            this.textExplain.Border.Class = "TextBoxBorder";
            this.textExplain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textExplain.Multiline = true;
            this.textExplain.Name = "textExplain";
            this.textExplain.ReadOnly = true;
            this.textExplain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textExplain.TabIndex = 1;
            this.textExplain.Text = "HOST SERVER\r\n"
                + "\r\n"
                + "CPU Usage (%): the share of processor time in use on the host server, over all its processors. Values that stay above 80-90% slow every page the server delivers; look for the process that keeps the processors busy.\r\n"
                + "\r\n"
                + "Memory Usage (%): the share of the host server's physical memory in use. When it stays high, the server starts paging to disk.\r\n"
                + "\r\n"
                + "Disk Time Per Operation (ms): the average time the disks take for one read or write. Values above 20 ms point to an overloaded or slow disk.\r\n"
                + "\r\n"
                + "Memory Pages Per Second: the pages read from or written to disk to resolve memory faults. A sustained high rate means the server lacks physical memory.\r\n"
                + "\r\n"
                + "Used vs Total Physical Memory: the memory in use (red) against the physical memory installed in the host server.\r\n"
                + "\r\n"
                + "Disk Free Space (%): the free space left on each drive of the host server. Free up or add space on a drive that runs low.\r\n"
                + "\r\n"
                + "INTERNET INFORMATION SERVICES\r\n"
                + "\r\n"
                + "ASP Application Requests Per Second: the ASP.NET requests the web applications of the host server execute each second; it shows how busy the web server is.\r\n"
                + "\r\n"
                + "ASP Requests Queued vs Rejected: the requests waiting in the ASP.NET queue, and in red those rejected because the queue was full. Requests that keep queuing or are rejected mean the server cannot keep up with its load.\r\n"
                + "\r\n"
                + "SHAREPOINT\r\n"
                + "\r\n"
                + "Current vs Maximum Connections: the connections open to the web service now (red) and the highest number since the service started.\r\n"
                + "\r\n"
                + "Site Response Time (ms): the time the SharePoint site takes to answer a request from this computer. It rises with server load and network delays; no answer means the site is down.\r\n"
                + "\r\n"
                + "Most of these values can raise an alert when it passes the threshold set in Options > Monitoring and Alerting Options. Hold the mouse over a point of a chart or over a gauge to read its value.";
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(517, 396);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            // 
            // Form_ExplainMetrics
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 427);
            this.Controls.Add(this.groupExplain);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ExplainMetrics";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Explain Metrics";
            this.groupExplain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupExplain;
        private DevComponents.DotNetBar.Controls.TextBoxX textExplain;
        private DevComponents.DotNetBar.ButtonX btnClose;
    }
}
