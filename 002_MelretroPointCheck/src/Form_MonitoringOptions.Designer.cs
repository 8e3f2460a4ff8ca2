namespace Melretro.PointCheck
{
    partial class Form_MonitoringOptions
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MonitoringOptions));
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxSchedulePing = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboNever = new DevComponents.Editors.ComboItem();
            this.combo15sec = new DevComponents.Editors.ComboItem();
            this.combo30Sec = new DevComponents.Editors.ComboItem();
            this.comboMinute = new DevComponents.Editors.ComboItem();
            this.combo5min = new DevComponents.Editors.ComboItem();
            this.combo15min = new DevComponents.Editors.ComboItem();
            this.combo30min = new DevComponents.Editors.ComboItem();
            this.comboHour = new DevComponents.Editors.ComboItem();
            this.combo8hours = new DevComponents.Editors.ComboItem();
            this.labelPing = new DevComponents.DotNetBar.LabelX();
            this.comboBoxScheduleAlerts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.comboItem14 = new DevComponents.Editors.ComboItem();
            this.comboItem15 = new DevComponents.Editors.ComboItem();
            this.comboBoxScheduleDetails = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem24 = new DevComponents.Editors.ComboItem();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.integerDiskTime = new DevComponents.Editors.IntegerInput();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.integerDiskFreeSpace = new DevComponents.Editors.IntegerInput();
            this.checkBoxAlertOnDiskTime = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAlertOnDiskFreeSpace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupWhenToSendEmails = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboEmailInterval = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.combo5Minutes = new DevComponents.Editors.ComboItem();
            this.combo15Minutes = new DevComponents.Editors.ComboItem();
            this.combo30Minutes = new DevComponents.Editors.ComboItem();
            this.comboOneHour = new DevComponents.Editors.ComboItem();
            this.comboFourHours = new DevComponents.Editors.ComboItem();
            this.comboEightHours = new DevComponents.Editors.ComboItem();
            this.combo24Hours = new DevComponents.Editors.ComboItem();
            this.radioSendOnOverallStateChange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioSendOnNewAlert = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.integerConnections = new DevComponents.Editors.IntegerInput();
            this.checkBoxAlertOnConnections = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.integerRequestQueue = new DevComponents.Editors.IntegerInput();
            this.checkBoxAlertOnRequestQueue = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonResetSubject = new DevComponents.DotNetBar.ButtonX();
            this.textEmailSubject = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelEmailSubject = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.integerCpuUsage = new DevComponents.Editors.IntegerInput();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.integerResponseTime = new DevComponents.Editors.IntegerInput();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.integerAspRequests = new DevComponents.Editors.IntegerInput();
            this.labelMemPages = new DevComponents.DotNetBar.LabelX();
            this.integerMemoryPages = new DevComponents.Editors.IntegerInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.integerMemoryUsage = new DevComponents.Editors.IntegerInput();
            this.checkBoxAlertOnCpuUsage = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAlertOnReponseTime = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAlertOnAspRequests = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAlertOnMemoryPages = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAlertOnMemoryUsage = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.linkConfigureEmail = new System.Windows.Forms.LinkLabel();
            this.checkBoxAlertOnServerDown = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textEmailRecipient = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelEmailRecipient = new DevComponents.DotNetBar.LabelX();
            this.checkBoxAlertEmail = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAlertPopup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.linkMonitorMore = new System.Windows.Forms.LinkLabel();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerDiskTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerDiskFreeSpace)).BeginInit();
            this.groupWhenToSendEmails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerRequestQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerCpuUsage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerResponseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerAspRequests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerMemoryPages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerMemoryUsage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(644, 497);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 61;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Location = new System.Drawing.Point(563, 497);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 60;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.comboBoxSchedulePing);
            this.groupPanel2.Controls.Add(this.labelPing);
            this.groupPanel2.Controls.Add(this.comboBoxScheduleAlerts);
            this.groupPanel2.Controls.Add(this.comboBoxScheduleDetails);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Controls.Add(this.labelX1);
            this.groupPanel2.Location = new System.Drawing.Point(6, 8);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(715, 95);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 0;
            this.groupPanel2.Text = "Specify Collection Schedules";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(349, 7);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(315, 15);
            this.labelX3.TabIndex = 2;
            this.labelX3.Text = "when Melretro SharePoint performance monitor is not minimized.";
            this.labelX3.WordWrap = true;
            // 
            // comboBoxSchedulePing
            // 
            this.comboBoxSchedulePing.DisplayMember = "Text";
            this.comboBoxSchedulePing.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSchedulePing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSchedulePing.FormattingEnabled = true;
            this.comboBoxSchedulePing.ItemHeight = 14;
            this.comboBoxSchedulePing.Items.AddRange(new object[] {
            this.comboNever,
            this.combo15sec,
            this.combo30Sec,
            this.comboMinute,
            this.combo5min,
            this.combo15min,
            this.combo30min,
            this.comboHour,
            this.combo8hours});
            this.comboBoxSchedulePing.Location = new System.Drawing.Point(274, 28);
            this.comboBoxSchedulePing.Name = "comboBoxSchedulePing";
            this.comboBoxSchedulePing.Size = new System.Drawing.Size(105, 20);
            this.comboBoxSchedulePing.TabIndex = 4;
            // 
            // comboNever
            // 
            this.comboNever.Text = "Never";
            // 
            // combo15sec
            // 
            this.combo15sec.Text = "15 seconds";
            // 
            // combo30Sec
            // 
            this.combo30Sec.Text = "30 seconds";
            // 
            // comboMinute
            // 
            this.comboMinute.Text = "1 minute";
            // 
            // combo5min
            // 
            this.combo5min.Text = "5 minutes";
            // 
            // combo15min
            // 
            this.combo15min.Text = "15 minutes";
            // 
            // combo30min
            // 
            this.combo30min.Text = "30 minutes";
            // 
            // comboHour
            // 
            this.comboHour.Text = "1 hour";
            // 
            // combo8hours
            // 
            this.combo8hours.Text = "8 hours";
            // 
            // labelPing
            // 
            this.labelPing.AutoSize = true;
            this.labelPing.BackColor = System.Drawing.Color.Transparent;
            this.labelPing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelPing.Location = new System.Drawing.Point(6, 30);
            this.labelPing.Name = "labelPing";
            this.labelPing.Size = new System.Drawing.Size(261, 15);
            this.labelPing.TabIndex = 3;
            this.labelPing.Text = "Check the response time of the SharePoint site every";
            // 
            // comboBoxScheduleAlerts
            // 
            this.comboBoxScheduleAlerts.DisplayMember = "Text";
            this.comboBoxScheduleAlerts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxScheduleAlerts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScheduleAlerts.FormattingEnabled = true;
            this.comboBoxScheduleAlerts.ItemHeight = 14;
            this.comboBoxScheduleAlerts.Items.AddRange(new object[] {
            this.comboItem9,
            this.comboItem10,
            this.comboItem11,
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15});
            this.comboBoxScheduleAlerts.Location = new System.Drawing.Point(375, 50);
            this.comboBoxScheduleAlerts.Name = "comboBoxScheduleAlerts";
            this.comboBoxScheduleAlerts.Size = new System.Drawing.Size(105, 20);
            this.comboBoxScheduleAlerts.TabIndex = 6;
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "Never";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "5 minutes";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "15 minutes";
            // 
            // comboItem12
            // 
            this.comboItem12.Text = "30 minutes";
            // 
            // comboItem13
            // 
            this.comboItem13.Text = "1 hour";
            // 
            // comboItem14
            // 
            this.comboItem14.Text = "8 hours";
            // 
            // comboItem15
            // 
            this.comboItem15.Text = "24 hours";
            // 
            // comboBoxScheduleDetails
            // 
            this.comboBoxScheduleDetails.DisplayMember = "Text";
            this.comboBoxScheduleDetails.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxScheduleDetails.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScheduleDetails.FormattingEnabled = true;
            this.comboBoxScheduleDetails.ItemHeight = 14;
            this.comboBoxScheduleDetails.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem24});
            this.comboBoxScheduleDetails.Location = new System.Drawing.Point(239, 5);
            this.comboBoxScheduleDetails.Name = "comboBoxScheduleDetails";
            this.comboBoxScheduleDetails.Size = new System.Drawing.Size(105, 20);
            this.comboBoxScheduleDetails.TabIndex = 1;
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "Never";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "2 seconds";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "5 seconds";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "15 seconds";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "30 seconds";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "1 minute";
            // 
            // comboItem24
            // 
            this.comboItem24.Text = "15 minutes";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(6, 52);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(366, 15);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "Check the status of the host server and Internet Information Services every";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 7);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(231, 15);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Collect performance snapshot for graphs every";
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.labelX12);
            this.groupPanel3.Controls.Add(this.integerDiskTime);
            this.groupPanel3.Controls.Add(this.labelX7);
            this.groupPanel3.Controls.Add(this.integerDiskFreeSpace);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnDiskTime);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnDiskFreeSpace);
            this.groupPanel3.Controls.Add(this.groupWhenToSendEmails);
            this.groupPanel3.Controls.Add(this.integerConnections);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnConnections);
            this.groupPanel3.Controls.Add(this.labelX11);
            this.groupPanel3.Controls.Add(this.integerRequestQueue);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnRequestQueue);
            this.groupPanel3.Controls.Add(this.buttonResetSubject);
            this.groupPanel3.Controls.Add(this.textEmailSubject);
            this.groupPanel3.Controls.Add(this.labelEmailSubject);
            this.groupPanel3.Controls.Add(this.labelX10);
            this.groupPanel3.Controls.Add(this.integerCpuUsage);
            this.groupPanel3.Controls.Add(this.labelX9);
            this.groupPanel3.Controls.Add(this.integerResponseTime);
            this.groupPanel3.Controls.Add(this.labelX8);
            this.groupPanel3.Controls.Add(this.integerAspRequests);
            this.groupPanel3.Controls.Add(this.labelMemPages);
            this.groupPanel3.Controls.Add(this.integerMemoryPages);
            this.groupPanel3.Controls.Add(this.labelX6);
            this.groupPanel3.Controls.Add(this.integerMemoryUsage);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnCpuUsage);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnReponseTime);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnAspRequests);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnMemoryPages);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnMemoryUsage);
            this.groupPanel3.Controls.Add(this.labelX5);
            this.groupPanel3.Controls.Add(this.linkConfigureEmail);
            this.groupPanel3.Controls.Add(this.checkBoxAlertOnServerDown);
            this.groupPanel3.Controls.Add(this.textEmailRecipient);
            this.groupPanel3.Controls.Add(this.labelX4);
            this.groupPanel3.Controls.Add(this.labelEmailRecipient);
            this.groupPanel3.Controls.Add(this.checkBoxAlertEmail);
            this.groupPanel3.Controls.Add(this.checkBoxAlertPopup);
            this.groupPanel3.Location = new System.Drawing.Point(4, 109);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(716, 380);
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 1;
            this.groupPanel3.Text = "Alerting";
            // 
            // labelX12
            // 
            this.labelX12.AutoSize = true;
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(231, 132);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(20, 15);
            this.labelX12.TabIndex = 16;
            this.labelX12.Text = "ms.";
            // 
            // integerDiskTime
            // 
            this.integerDiskTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerDiskTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerDiskTime.Enabled = false;
            this.integerDiskTime.Location = new System.Drawing.Point(202, 129);
            this.integerDiskTime.MaxValue = 100;
            this.integerDiskTime.MinValue = 0;
            this.integerDiskTime.Name = "integerDiskTime";
            this.integerDiskTime.Size = new System.Drawing.Size(26, 20);
            this.integerDiskTime.TabIndex = 15;
            this.integerDiskTime.Value = 90;
            // 
            // labelX7
            // 
            this.labelX7.AutoSize = true;
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(231, 110);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(15, 15);
            this.labelX7.TabIndex = 13;
            this.labelX7.Text = "%.";
            // 
            // integerDiskFreeSpace
            // 
            this.integerDiskFreeSpace.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerDiskFreeSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerDiskFreeSpace.Enabled = false;
            this.integerDiskFreeSpace.Location = new System.Drawing.Point(202, 107);
            this.integerDiskFreeSpace.MaxValue = 100;
            this.integerDiskFreeSpace.MinValue = 0;
            this.integerDiskFreeSpace.Name = "integerDiskFreeSpace";
            this.integerDiskFreeSpace.Size = new System.Drawing.Size(26, 20);
            this.integerDiskFreeSpace.TabIndex = 12;
            this.integerDiskFreeSpace.Value = 90;
            // 
            // checkBoxAlertOnDiskTime
            // 
            this.checkBoxAlertOnDiskTime.AutoSize = true;
            this.checkBoxAlertOnDiskTime.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnDiskTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnDiskTime.Location = new System.Drawing.Point(17, 130);
            this.checkBoxAlertOnDiskTime.Name = "checkBoxAlertOnDiskTime";
            this.checkBoxAlertOnDiskTime.Size = new System.Drawing.Size(179, 15);
            this.checkBoxAlertOnDiskTime.TabIndex = 14;
            this.checkBoxAlertOnDiskTime.Text = "Disk time per operation exceeds";
            this.checkBoxAlertOnDiskTime.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnDiskTime_CheckedChanged);
            // 
            // checkBoxAlertOnDiskFreeSpace
            // 
            this.checkBoxAlertOnDiskFreeSpace.AutoSize = true;
            this.checkBoxAlertOnDiskFreeSpace.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnDiskFreeSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnDiskFreeSpace.Location = new System.Drawing.Point(17, 109);
            this.checkBoxAlertOnDiskFreeSpace.Name = "checkBoxAlertOnDiskFreeSpace";
            this.checkBoxAlertOnDiskFreeSpace.Size = new System.Drawing.Size(183, 15);
            this.checkBoxAlertOnDiskFreeSpace.TabIndex = 11;
            this.checkBoxAlertOnDiskFreeSpace.Text = "Disk free space is reduced below ";
            this.checkBoxAlertOnDiskFreeSpace.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnDiskFreeSpace_CheckedChanged);
            // 
            // groupWhenToSendEmails
            // 
            this.groupWhenToSendEmails.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupWhenToSendEmails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupWhenToSendEmails.Controls.Add(this.comboEmailInterval);
            this.groupWhenToSendEmails.Controls.Add(this.radioSendOnOverallStateChange);
            this.groupWhenToSendEmails.Controls.Add(this.radioSendOnNewAlert);
            this.groupWhenToSendEmails.Location = new System.Drawing.Point(36, 275);
            this.groupWhenToSendEmails.Name = "groupWhenToSendEmails";
            this.groupWhenToSendEmails.Size = new System.Drawing.Size(519, 77);
            this.groupWhenToSendEmails.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupWhenToSendEmails.Style.BackColorGradientAngle = 90;
            this.groupWhenToSendEmails.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupWhenToSendEmails.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWhenToSendEmails.Style.BorderBottomWidth = 1;
            this.groupWhenToSendEmails.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupWhenToSendEmails.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWhenToSendEmails.Style.BorderLeftWidth = 1;
            this.groupWhenToSendEmails.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWhenToSendEmails.Style.BorderRightWidth = 1;
            this.groupWhenToSendEmails.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupWhenToSendEmails.Style.BorderTopWidth = 1;
            this.groupWhenToSendEmails.Style.CornerDiameter = 4;
            this.groupWhenToSendEmails.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupWhenToSendEmails.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupWhenToSendEmails.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupWhenToSendEmails.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupWhenToSendEmails.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupWhenToSendEmails.TabIndex = 37;
            this.groupWhenToSendEmails.Text = "When to send emails";
            // 
            // comboEmailInterval
            // 
            this.comboEmailInterval.DisplayMember = "Text";
            this.comboEmailInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboEmailInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEmailInterval.FormattingEnabled = true;
            this.comboEmailInterval.ItemHeight = 14;
            this.comboEmailInterval.Items.AddRange(new object[] {
            this.combo5Minutes,
            this.combo15Minutes,
            this.combo30Minutes,
            this.comboOneHour,
            this.comboFourHours,
            this.comboEightHours,
            this.combo24Hours});
            this.comboEmailInterval.Location = new System.Drawing.Point(337, 29);
            this.comboEmailInterval.Name = "comboEmailInterval";
            this.comboEmailInterval.Size = new System.Drawing.Size(114, 20);
            this.comboEmailInterval.TabIndex = 2;
            // 
            // combo5Minutes
            // 
            this.combo5Minutes.Text = "5 minutes";
            // 
            // combo15Minutes
            // 
            this.combo15Minutes.Text = "15 minutes";
            // 
            // combo30Minutes
            // 
            this.combo30Minutes.Text = "30 minutes";
            // 
            // comboOneHour
            // 
            this.comboOneHour.Text = "1 hour";
            // 
            // comboFourHours
            // 
            this.comboFourHours.Text = "4 hours";
            // 
            // comboEightHours
            // 
            this.comboEightHours.Text = "8 hours";
            // 
            // combo24Hours
            // 
            this.combo24Hours.Text = "24 hours";
            // 
            // radioSendOnOverallStateChange
            // 
            this.radioSendOnOverallStateChange.AutoSize = true;
            this.radioSendOnOverallStateChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioSendOnOverallStateChange.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioSendOnOverallStateChange.Checked = true;
            this.radioSendOnOverallStateChange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioSendOnOverallStateChange.CheckValue = "Y";
            this.radioSendOnOverallStateChange.Location = new System.Drawing.Point(6, 7);
            this.radioSendOnOverallStateChange.Name = "radioSendOnOverallStateChange";
            this.radioSendOnOverallStateChange.Size = new System.Drawing.Size(319, 15);
            this.radioSendOnOverallStateChange.TabIndex = 0;
            this.radioSendOnOverallStateChange.Text = "Send only when alert level first reaches warning or error level";
            // 
            // radioSendOnNewAlert
            // 
            this.radioSendOnNewAlert.AutoSize = true;
            this.radioSendOnNewAlert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioSendOnNewAlert.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioSendOnNewAlert.Location = new System.Drawing.Point(6, 30);
            this.radioSendOnNewAlert.Name = "radioSendOnNewAlert";
            this.radioSendOnNewAlert.Size = new System.Drawing.Size(323, 15);
            this.radioSendOnNewAlert.TabIndex = 1;
            this.radioSendOnNewAlert.Text = "Send when a new alert is raised but not more than once every";
            this.radioSendOnNewAlert.CheckedChanged += new System.EventHandler(this.radioSendOnNewAlert_CheckedChanged);
            // 
            // integerConnections
            // 
            this.integerConnections.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerConnections.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerConnections.Enabled = false;
            this.integerConnections.Location = new System.Drawing.Point(541, 64);
            this.integerConnections.MaxValue = 10000;
            this.integerConnections.MinValue = 0;
            this.integerConnections.Name = "integerConnections";
            this.integerConnections.Size = new System.Drawing.Size(35, 20);
            this.integerConnections.TabIndex = 24;
            this.integerConnections.Value = 200;
            // 
            // checkBoxAlertOnConnections
            // 
            this.checkBoxAlertOnConnections.AutoSize = true;
            this.checkBoxAlertOnConnections.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnConnections.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnConnections.Location = new System.Drawing.Point(376, 65);
            this.checkBoxAlertOnConnections.Name = "checkBoxAlertOnConnections";
            this.checkBoxAlertOnConnections.Size = new System.Drawing.Size(159, 15);
            this.checkBoxAlertOnConnections.TabIndex = 23;
            this.checkBoxAlertOnConnections.Text = "Current connections exceed";
            this.checkBoxAlertOnConnections.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnConnections_CheckedChanged);
            // 
            // labelX11
            // 
            this.labelX11.AutoSize = true;
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(649, 48);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(48, 15);
            this.labelX11.TabIndex = 22;
            this.labelX11.Text = "requests.";
            // 
            // integerRequestQueue
            // 
            this.integerRequestQueue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerRequestQueue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerRequestQueue.Enabled = false;
            this.integerRequestQueue.Location = new System.Drawing.Point(611, 45);
            this.integerRequestQueue.MaxValue = 10000;
            this.integerRequestQueue.MinValue = 0;
            this.integerRequestQueue.Name = "integerRequestQueue";
            this.integerRequestQueue.Size = new System.Drawing.Size(35, 20);
            this.integerRequestQueue.TabIndex = 21;
            this.integerRequestQueue.Value = 2000;
            // 
            // checkBoxAlertOnRequestQueue
            // 
            this.checkBoxAlertOnRequestQueue.AutoSize = true;
            this.checkBoxAlertOnRequestQueue.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnRequestQueue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnRequestQueue.Location = new System.Drawing.Point(376, 46);
            this.checkBoxAlertOnRequestQueue.Name = "checkBoxAlertOnRequestQueue";
            this.checkBoxAlertOnRequestQueue.Size = new System.Drawing.Size(233, 15);
            this.checkBoxAlertOnRequestQueue.TabIndex = 20;
            this.checkBoxAlertOnRequestQueue.Text = "Active Server Page request queue exceeds";
            this.checkBoxAlertOnRequestQueue.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnRequestQueue_CheckedChanged);
            // 
            // buttonResetSubject
            // 
            this.buttonResetSubject.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonResetSubject.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonResetSubject.Location = new System.Drawing.Point(468, 249);
            this.buttonResetSubject.Name = "buttonResetSubject";
            this.buttonResetSubject.Size = new System.Drawing.Size(88, 20);
            this.buttonResetSubject.TabIndex = 36;
            this.buttonResetSubject.Text = "&Reset Subject";
            this.buttonResetSubject.Click += new System.EventHandler(this.buttonResetSubject_Click);
            // 
            // textEmailSubject
            // 
            this.textEmailSubject.Border.Class = "TextBoxBorder";
            this.textEmailSubject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textEmailSubject.Enabled = false;
            this.textEmailSubject.Location = new System.Drawing.Point(115, 249);
            this.textEmailSubject.Name = "textEmailSubject";
            this.textEmailSubject.Size = new System.Drawing.Size(347, 20);
            this.textEmailSubject.TabIndex = 35;
            this.textEmailSubject.Text = "Melretro SharePoint performance monitor Alert for SharePoint site '<site>'";
            this.toolTip1.SetToolTip(this.textEmailSubject, "Enter the subject line for alert emails. Melretro SharePoint performance monitor will substitute the site URL for the string <site> in the subject line.");
            this.textEmailSubject.WatermarkText = "Enter subject for alert emails";
            // 
            // labelEmailSubject
            // 
            this.labelEmailSubject.AutoSize = true;
            this.labelEmailSubject.BackColor = System.Drawing.Color.Transparent;
            this.labelEmailSubject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEmailSubject.Enabled = false;
            this.labelEmailSubject.Location = new System.Drawing.Point(35, 251);
            this.labelEmailSubject.Name = "labelEmailSubject";
            this.labelEmailSubject.Size = new System.Drawing.Size(71, 15);
            this.labelEmailSubject.TabIndex = 34;
            this.labelEmailSubject.Text = "Email subject:";
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(167, 90);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(15, 15);
            this.labelX10.TabIndex = 10;
            this.labelX10.Text = "%.";
            // 
            // integerCpuUsage
            // 
            this.integerCpuUsage.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerCpuUsage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerCpuUsage.Enabled = false;
            this.integerCpuUsage.Location = new System.Drawing.Point(139, 87);
            this.integerCpuUsage.MaxValue = 100;
            this.integerCpuUsage.MinValue = 0;
            this.integerCpuUsage.Name = "integerCpuUsage";
            this.integerCpuUsage.Size = new System.Drawing.Size(26, 20);
            this.integerCpuUsage.TabIndex = 9;
            this.integerCpuUsage.Value = 90;
            // 
            // labelX9
            // 
            this.labelX9.AutoSize = true;
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(636, 86);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(20, 15);
            this.labelX9.TabIndex = 27;
            this.labelX9.Text = "ms.";
            // 
            // integerResponseTime
            // 
            this.integerResponseTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerResponseTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerResponseTime.Location = new System.Drawing.Point(591, 84);
            this.integerResponseTime.MaxValue = 30000;
            this.integerResponseTime.MinValue = 0;
            this.integerResponseTime.Name = "integerResponseTime";
            this.integerResponseTime.Size = new System.Drawing.Size(42, 20);
            this.integerResponseTime.TabIndex = 26;
            this.integerResponseTime.Value = 2000;
            // 
            // labelX8
            // 
            this.labelX8.AutoSize = true;
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(605, 26);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(60, 15);
            this.labelX8.TabIndex = 19;
            this.labelX8.Text = "per second.";
            // 
            // integerAspRequests
            // 
            this.integerAspRequests.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerAspRequests.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerAspRequests.Enabled = false;
            this.integerAspRequests.Location = new System.Drawing.Point(567, 24);
            this.integerAspRequests.MaxValue = 5000;
            this.integerAspRequests.MinValue = 0;
            this.integerAspRequests.Name = "integerAspRequests";
            this.integerAspRequests.Size = new System.Drawing.Size(35, 20);
            this.integerAspRequests.TabIndex = 18;
            this.integerAspRequests.Value = 200;
            // 
            // labelMemPages
            // 
            this.labelMemPages.AutoSize = true;
            this.labelMemPages.BackColor = System.Drawing.Color.Transparent;
            this.labelMemPages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMemPages.Location = new System.Drawing.Point(304, 69);
            this.labelMemPages.Name = "labelMemPages";
            this.labelMemPages.Size = new System.Drawing.Size(60, 15);
            this.labelMemPages.TabIndex = 7;
            this.labelMemPages.Text = "per second.";
            // 
            // integerMemoryPages
            // 
            this.integerMemoryPages.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerMemoryPages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerMemoryPages.Location = new System.Drawing.Point(265, 66);
            this.integerMemoryPages.MaxValue = 5000;
            this.integerMemoryPages.MinValue = 0;
            this.integerMemoryPages.Name = "integerMemoryPages";
            this.integerMemoryPages.Size = new System.Drawing.Size(35, 20);
            this.integerMemoryPages.TabIndex = 6;
            this.integerMemoryPages.Value = 200;
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(183, 48);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(15, 15);
            this.labelX6.TabIndex = 4;
            this.labelX6.Text = "%.";
            // 
            // integerMemoryUsage
            // 
            this.integerMemoryUsage.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerMemoryUsage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerMemoryUsage.Location = new System.Drawing.Point(154, 45);
            this.integerMemoryUsage.MaxValue = 100;
            this.integerMemoryUsage.MinValue = 0;
            this.integerMemoryUsage.Name = "integerMemoryUsage";
            this.integerMemoryUsage.Size = new System.Drawing.Size(26, 20);
            this.integerMemoryUsage.TabIndex = 3;
            this.integerMemoryUsage.Value = 90;
            // 
            // checkBoxAlertOnCpuUsage
            // 
            this.checkBoxAlertOnCpuUsage.AutoSize = true;
            this.checkBoxAlertOnCpuUsage.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnCpuUsage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnCpuUsage.Location = new System.Drawing.Point(17, 88);
            this.checkBoxAlertOnCpuUsage.Name = "checkBoxAlertOnCpuUsage";
            this.checkBoxAlertOnCpuUsage.Size = new System.Drawing.Size(123, 15);
            this.checkBoxAlertOnCpuUsage.TabIndex = 8;
            this.checkBoxAlertOnCpuUsage.Text = "CPU usage exceeds";
            this.checkBoxAlertOnCpuUsage.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnCpuUsage_CheckedChanged);
            // 
            // checkBoxAlertOnReponseTime
            // 
            this.checkBoxAlertOnReponseTime.AutoSize = true;
            this.checkBoxAlertOnReponseTime.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnReponseTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnReponseTime.Checked = true;
            this.checkBoxAlertOnReponseTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlertOnReponseTime.CheckValue = "Y";
            this.checkBoxAlertOnReponseTime.Location = new System.Drawing.Point(376, 85);
            this.checkBoxAlertOnReponseTime.Name = "checkBoxAlertOnReponseTime";
            this.checkBoxAlertOnReponseTime.Size = new System.Drawing.Size(213, 15);
            this.checkBoxAlertOnReponseTime.TabIndex = 25;
            this.checkBoxAlertOnReponseTime.Text = "SharePoint site response time exceeds";
            this.checkBoxAlertOnReponseTime.CheckedChanged += new System.EventHandler(this.checkAlertOnReponseTime_CheckedChanged);
            // 
            // checkBoxAlertOnAspRequests
            // 
            this.checkBoxAlertOnAspRequests.AutoSize = true;
            this.checkBoxAlertOnAspRequests.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnAspRequests.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnAspRequests.Location = new System.Drawing.Point(376, 25);
            this.checkBoxAlertOnAspRequests.Name = "checkBoxAlertOnAspRequests";
            this.checkBoxAlertOnAspRequests.Size = new System.Drawing.Size(189, 15);
            this.checkBoxAlertOnAspRequests.TabIndex = 17;
            this.checkBoxAlertOnAspRequests.Text = "ASP Application Requests exceed";
            this.checkBoxAlertOnAspRequests.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnAspRequests_CheckedChanged);
            // 
            // checkBoxAlertOnMemoryPages
            // 
            this.checkBoxAlertOnMemoryPages.AutoSize = true;
            this.checkBoxAlertOnMemoryPages.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnMemoryPages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnMemoryPages.Checked = true;
            this.checkBoxAlertOnMemoryPages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlertOnMemoryPages.CheckValue = "Y";
            this.checkBoxAlertOnMemoryPages.Location = new System.Drawing.Point(17, 67);
            this.checkBoxAlertOnMemoryPages.Name = "checkBoxAlertOnMemoryPages";
            this.checkBoxAlertOnMemoryPages.Size = new System.Drawing.Size(246, 15);
            this.checkBoxAlertOnMemoryPages.TabIndex = 5;
            this.checkBoxAlertOnMemoryPages.Text = "Memory page reads and writes to disk exceed";
            this.checkBoxAlertOnMemoryPages.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnMemoryPages_CheckedChanged);
            // 
            // checkBoxAlertOnMemoryUsage
            // 
            this.checkBoxAlertOnMemoryUsage.AutoSize = true;
            this.checkBoxAlertOnMemoryUsage.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnMemoryUsage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnMemoryUsage.Checked = true;
            this.checkBoxAlertOnMemoryUsage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlertOnMemoryUsage.CheckValue = "Y";
            this.checkBoxAlertOnMemoryUsage.Location = new System.Drawing.Point(17, 46);
            this.checkBoxAlertOnMemoryUsage.Name = "checkBoxAlertOnMemoryUsage";
            this.checkBoxAlertOnMemoryUsage.Size = new System.Drawing.Size(139, 15);
            this.checkBoxAlertOnMemoryUsage.TabIndex = 2;
            this.checkBoxAlertOnMemoryUsage.Text = "Memory usage exceeds";
            this.checkBoxAlertOnMemoryUsage.CheckedChanged += new System.EventHandler(this.checkBoxAlertOnMemoryUsage_CheckedChanged);
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(7, 161);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(78, 15);
            this.labelX5.TabIndex = 28;
            this.labelX5.Text = "Raise alerts by:";
            // 
            // linkConfigureEmail
            // 
            this.linkConfigureEmail.AutoSize = true;
            this.linkConfigureEmail.Enabled = false;
            this.linkConfigureEmail.Location = new System.Drawing.Point(376, 203);
            this.linkConfigureEmail.Name = "linkConfigureEmail";
            this.linkConfigureEmail.Size = new System.Drawing.Size(180, 13);
            this.linkConfigureEmail.TabIndex = 31;
            this.linkConfigureEmail.TabStop = true;
            this.linkConfigureEmail.Text = "Click here to Configure email settings";
            this.linkConfigureEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkConfigureEmail_LinkClicked);
            // 
            // checkBoxAlertOnServerDown
            // 
            this.checkBoxAlertOnServerDown.AutoSize = true;
            this.checkBoxAlertOnServerDown.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnServerDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertOnServerDown.Checked = true;
            this.checkBoxAlertOnServerDown.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlertOnServerDown.CheckValue = "Y";
            this.checkBoxAlertOnServerDown.Location = new System.Drawing.Point(17, 25);
            this.checkBoxAlertOnServerDown.Name = "checkBoxAlertOnServerDown";
            this.checkBoxAlertOnServerDown.Size = new System.Drawing.Size(292, 15);
            this.checkBoxAlertOnServerDown.TabIndex = 1;
            this.checkBoxAlertOnServerDown.Text = "The host server, IIS or SharePoint become unavailable.";
            // 
            // textEmailRecipient
            // 
            this.textEmailRecipient.Border.Class = "TextBoxBorder";
            this.textEmailRecipient.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textEmailRecipient.Enabled = false;
            this.textEmailRecipient.Location = new System.Drawing.Point(115, 225);
            this.textEmailRecipient.Name = "textEmailRecipient";
            this.textEmailRecipient.Size = new System.Drawing.Size(441, 20);
            this.textEmailRecipient.TabIndex = 33;
            this.textEmailRecipient.WatermarkText = "Enter email addresses separated by semi-colons";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(6, 4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(93, 15);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "Raise alerts when:";
            // 
            // labelEmailRecipient
            // 
            this.labelEmailRecipient.AutoSize = true;
            this.labelEmailRecipient.BackColor = System.Drawing.Color.Transparent;
            this.labelEmailRecipient.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEmailRecipient.Enabled = false;
            this.labelEmailRecipient.Location = new System.Drawing.Point(35, 227);
            this.labelEmailRecipient.Name = "labelEmailRecipient";
            this.labelEmailRecipient.Size = new System.Drawing.Size(78, 15);
            this.labelEmailRecipient.TabIndex = 32;
            this.labelEmailRecipient.Text = "Email recipient:";
            // 
            // checkBoxAlertEmail
            // 
            this.checkBoxAlertEmail.AutoSize = true;
            this.checkBoxAlertEmail.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertEmail.Location = new System.Drawing.Point(15, 203);
            this.checkBoxAlertEmail.Name = "checkBoxAlertEmail";
            this.checkBoxAlertEmail.Size = new System.Drawing.Size(265, 15);
            this.checkBoxAlertEmail.TabIndex = 30;
            this.checkBoxAlertEmail.Text = "Sending emails when an alertable event happens:";
            this.checkBoxAlertEmail.CheckedChanged += new System.EventHandler(this.checkBoxAlertEmail_CheckedChanged);
            // 
            // checkBoxAlertPopup
            // 
            this.checkBoxAlertPopup.AutoSize = true;
            this.checkBoxAlertPopup.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertPopup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAlertPopup.Checked = true;
            this.checkBoxAlertPopup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlertPopup.CheckValue = "Y";
            this.checkBoxAlertPopup.Location = new System.Drawing.Point(15, 182);
            this.checkBoxAlertPopup.Name = "checkBoxAlertPopup";
            this.checkBoxAlertPopup.Size = new System.Drawing.Size(487, 15);
            this.checkBoxAlertPopup.TabIndex = 29;
            this.checkBoxAlertPopup.Text = "Showing system tray popup message when Melretro SharePoint performance monitor is minimized";
            // 
            // linkMonitorMore
            // 
            this.linkMonitorMore.Font = new System.Drawing.Font("Arial", 9F);
            this.linkMonitorMore.Image = ((System.Drawing.Image)(resources.GetObject("linkMonitorMore.Image")));
            this.linkMonitorMore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkMonitorMore.Location = new System.Drawing.Point(5, 491);
            this.linkMonitorMore.Name = "linkMonitorMore";
            this.linkMonitorMore.Size = new System.Drawing.Size(532, 35);
            this.linkMonitorMore.TabIndex = 62;
            this.linkMonitorMore.TabStop = true;
            this.linkMonitorMore.Text = "Monitor, alert and view 100s of additional metrics with Melretro SharePoint diagnostic manager";
            this.linkMonitorMore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkMonitorMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMonitorMore_LinkClicked);
            // 
            // Form_MonitoringOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(726, 525);
            this.Controls.Add(this.linkMonitorMore);
            this.Controls.Add(this.groupPanel3);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_MonitoringOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Monitoring and Alerting Options";
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerDiskTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerDiskFreeSpace)).EndInit();
            this.groupWhenToSendEmails.ResumeLayout(false);
            this.groupWhenToSendEmails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerRequestQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerCpuUsage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerResponseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerAspRequests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerMemoryPages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerMemoryUsage)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxScheduleAlerts;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.Editors.ComboItem comboItem12;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.Editors.ComboItem comboItem14;
        private DevComponents.Editors.ComboItem comboItem15;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxScheduleDetails;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem24;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertPopup;
        private System.Windows.Forms.LinkLabel linkConfigureEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX textEmailRecipient;
        private DevComponents.DotNetBar.LabelX labelEmailRecipient;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertEmail;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnServerDown;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnMemoryUsage;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxSchedulePing;
        private DevComponents.Editors.ComboItem comboNever;
        private DevComponents.Editors.ComboItem combo5min;
        private DevComponents.Editors.ComboItem combo15min;
        private DevComponents.Editors.ComboItem combo30min;
        private DevComponents.Editors.ComboItem comboHour;
        private DevComponents.Editors.ComboItem combo8hours;
        private DevComponents.DotNetBar.LabelX labelPing;
        private DevComponents.Editors.ComboItem combo30Sec;
        private DevComponents.Editors.ComboItem comboMinute;
        private DevComponents.Editors.ComboItem combo15sec;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnAspRequests;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnMemoryPages;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnReponseTime;
        private DevComponents.Editors.IntegerInput integerMemoryUsage;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnCpuUsage;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.Editors.IntegerInput integerCpuUsage;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.Editors.IntegerInput integerResponseTime;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.Editors.IntegerInput integerAspRequests;
        private DevComponents.DotNetBar.LabelX labelMemPages;
        private DevComponents.Editors.IntegerInput integerMemoryPages;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textEmailSubject;
        private DevComponents.DotNetBar.LabelX labelEmailSubject;
        private DevComponents.DotNetBar.ButtonX buttonResetSubject;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.Editors.IntegerInput integerRequestQueue;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnRequestQueue;
        private DevComponents.Editors.IntegerInput integerConnections;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnConnections;
        private DevComponents.DotNetBar.Controls.GroupPanel groupWhenToSendEmails;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioSendOnOverallStateChange;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioSendOnNewAlert;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboEmailInterval;
        private DevComponents.Editors.ComboItem combo5Minutes;
        private DevComponents.Editors.ComboItem combo15Minutes;
        private DevComponents.Editors.ComboItem combo30Minutes;
        private DevComponents.Editors.ComboItem comboOneHour;
        private DevComponents.Editors.ComboItem comboFourHours;
        private DevComponents.Editors.ComboItem combo24Hours;
        private DevComponents.Editors.ComboItem comboEightHours;
        private System.Windows.Forms.LinkLabel linkMonitorMore;
        private DevComponents.Editors.IntegerInput integerDiskTime;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.Editors.IntegerInput integerDiskFreeSpace;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnDiskTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAlertOnDiskFreeSpace;
        private DevComponents.DotNetBar.LabelX labelX12;
    }
}
