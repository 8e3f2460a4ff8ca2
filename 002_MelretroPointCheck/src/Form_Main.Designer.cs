namespace Melretro.PointCheck
{
public partial class Form_Main : System.Windows.Forms.Form
{
	private void  InitializeComponent()
	{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
			ChartFX.WinForms.Gauge.RadialScale radialScale1 = new ChartFX.WinForms.Gauge.RadialScale();
			ChartFX.WinForms.Gauge.Needle needle1 = new ChartFX.WinForms.Gauge.Needle();
			ChartFX.WinForms.Gauge.Section section1 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Gauge.Section section2 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Gauge.Section section3 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground1 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.SeriesAttributes seriesAttributes1 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes2 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes3 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.Gauge.RadialScale radialScale2 = new ChartFX.WinForms.Gauge.RadialScale();
			ChartFX.WinForms.Gauge.Needle needle2 = new ChartFX.WinForms.Gauge.Needle();
			ChartFX.WinForms.Gauge.Section section4 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Gauge.Section section5 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Gauge.Section section6 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground2 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.SeriesAttributes seriesAttributes4 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes5 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes6 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.Gauge.RadialScale radialScale3 = new ChartFX.WinForms.Gauge.RadialScale();
			ChartFX.WinForms.Gauge.Needle needle3 = new ChartFX.WinForms.Gauge.Needle();
			ChartFX.WinForms.Gauge.Section section7 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Gauge.Section section8 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Gauge.Section section9 = new ChartFX.WinForms.Gauge.Section();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground3 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.SeriesAttributes seriesAttributes7 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes8 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes9 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground4 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground5 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.SeriesAttributes seriesAttributes10 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes11 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes12 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground6 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.SeriesAttributes seriesAttributes13 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes14 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes15 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.Adornments.GradientBackground gradientBackground7 = new ChartFX.WinForms.Adornments.GradientBackground();
			ChartFX.WinForms.SeriesAttributes seriesAttributes16 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes17 = new ChartFX.WinForms.SeriesAttributes();
			ChartFX.WinForms.SeriesAttributes seriesAttributes18 = new ChartFX.WinForms.SeriesAttributes();
			this.colServer = new System.Windows.Forms.ColumnHeader();
			this.contextMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuAddSite = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuEditServer = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuRemoveSite = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuEnable = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuRaiseAlerts = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
			this.groupServer = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.linkDiscoverMore = new System.Windows.Forms.LinkLabel();
			this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.label13 = new System.Windows.Forms.Label();
			this.labelServerName = new System.Windows.Forms.Label();
			this.labelTotalVirtualMemory = new System.Windows.Forms.Label();
			this.labelOperatingSystem = new System.Windows.Forms.Label();
			this.labelMemory = new System.Windows.Forms.Label();
			this.labelOsVersion = new System.Windows.Forms.Label();
			this.labelPhysicalProcessors = new System.Windows.Forms.Label();
			this.labelLogicalProcessors = new System.Windows.Forms.Label();
			this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelDiskTime = new DevComponents.DotNetBar.LabelX();
			this.gaugeDiskTime = new ChartFX.WinForms.Gauge.RadialGauge();
			this.labelDiskSpace = new DevComponents.DotNetBar.LabelX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.chartMemoryPagesPerSec = new ChartFX.WinForms.Chart();
			this.gaugeCPU = new ChartFX.WinForms.Gauge.RadialGauge();
			this.chartMemory = new ChartFX.WinForms.Chart();
			this.gaugeMemory = new ChartFX.WinForms.Gauge.RadialGauge();
			this.chartDiskSpace = new ChartFX.WinForms.Chart();
			this.label10 = new System.Windows.Forms.Label();
			this.labelServerStatus = new System.Windows.Forms.LinkLabel();
			this.pictureServer = new System.Windows.Forms.PictureBox();
			this.groupIIS = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.label12 = new System.Windows.Forms.Label();
			this.labelIisVersion = new System.Windows.Forms.Label();
			this.labelAspState = new System.Windows.Forms.Label();
			this.labelIisState = new System.Windows.Forms.Label();
			this.labelAspVersion = new System.Windows.Forms.Label();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.chartRequests = new ChartFX.WinForms.Chart();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.chartAspRequests = new ChartFX.WinForms.Chart();
			this.label9 = new System.Windows.Forms.Label();
			this.labelIisStatus = new System.Windows.Forms.LinkLabel();
			this.pictureIis = new System.Windows.Forms.PictureBox();
			this.groupSharePoint = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelSiteDown = new DevComponents.DotNetBar.LabelX();
			this.labelSpSiteProduct = new System.Windows.Forms.Label();
			this.labelSpSiteStatus = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.labelSpSiteVersion = new System.Windows.Forms.Label();
			this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.chartConnections = new ChartFX.WinForms.Chart();
			this.chartResponseTime = new ChartFX.WinForms.Chart();
			this.label8 = new System.Windows.Forms.Label();
			this.labelSiteStatus = new System.Windows.Forms.LinkLabel();
			this.pictureSite = new System.Windows.Forms.PictureBox();
			this.columnIcon = new System.Windows.Forms.ColumnHeader();
			this.columnServer = new System.Windows.Forms.ColumnHeader();
			this.columnStatus = new System.Windows.Forms.ColumnHeader();
			this.columnIgnore = new System.Windows.Forms.ColumnHeader();
			this.columnError = new System.Windows.Forms.ColumnHeader();
			this.contextMenuResults = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuIgnoreServer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuStartServer = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStopServer = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuPauseServer = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuResumeServer = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuRestartServer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.contextCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonGetMoreFreeTools = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelTitle = new DevComponents.DotNetBar.Controls.ReflectionLabel();
			this.labelSubtitle = new DevComponents.DotNetBar.LabelX();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileCloseToSystemTray = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearGraphs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuShowCurrentAlertInformation = new System.Windows.Forms.ToolStripMenuItem();
			this.alertingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGeneralOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.setMonitoringOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuConfigureEmailSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuShowHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuContactTechnicalSupport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDownloadMoreFreeTools = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLearnAboutSPDM = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAboutMelretroProducts = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuOpenHealthCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListBig = new System.Windows.Forms.ImageList(this.components);
			this.panelBottom = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.panelDetails = new System.Windows.Forms.Panel();
			this.webBrowser21 = new WebBrowser2();
			this.panelSiteBanner = new System.Windows.Forms.Panel();
			this.labelShowAlerts = new DevComponents.DotNetBar.LabelX();
			this.labelSiteBanner = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.toolbar = new DevComponents.DotNetBar.Bar();
			this.buttonChangeSite = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonEditSite = new DevComponents.DotNetBar.ButtonItem();
			this.buttonOptions = new DevComponents.DotNetBar.ButtonItem();
			this.buttonPause = new DevComponents.DotNetBar.ButtonItem();
			this.buttonResume = new DevComponents.DotNetBar.ButtonItem();
			this.buttonForce = new DevComponents.DotNetBar.ButtonItem();
			this.buttonPingNow = new DevComponents.DotNetBar.ButtonItem();
			this.buttonExplainMetrics = new DevComponents.DotNetBar.ButtonItem();
			this.contextMenuList.SuspendLayout();
			this.groupServer.SuspendLayout();
			this.groupPanel5.SuspendLayout();
			this.groupPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeDiskTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMemoryPagesPerSec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCPU)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMemory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeMemory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartDiskSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureServer)).BeginInit();
			this.groupIIS.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartRequests)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartAspRequests)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureIis)).BeginInit();
			this.groupSharePoint.SuspendLayout();
			this.groupPanel7.SuspendLayout();
			this.groupPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartConnections)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartResponseTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSite)).BeginInit();
			this.contextMenuResults.SuspendLayout();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.contextMenuNotify.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelDetails.SuspendLayout();
			this.panelSiteBanner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbar)).BeginInit();
			this.SuspendLayout();
			//
			// colServer
			//
			this.colServer.Width = 220;
			//
			// contextMenuList
			//
			this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuAddSite,
            this.contextMenuEditServer,
            this.contextMenuRemoveSite,
            this.toolStripMenuItem7,
            this.contextMenuEnable,
            this.contextMenuRaiseAlerts,
            this.toolStripMenuItem2,
            this.contextMenuRefresh});
			this.contextMenuList.Name = "contextMenuList";
			this.contextMenuList.Size = new System.Drawing.Size(267, 148);
			//
			// contextMenuAddSite
			//
			this.contextMenuAddSite.Name = "contextMenuAddSite";
			this.contextMenuAddSite.Size = new System.Drawing.Size(266, 22);
			this.contextMenuAddSite.Text = "&Add Server";
			//
			// contextMenuEditServer
			//
			this.contextMenuEditServer.Name = "contextMenuEditServer";
			this.contextMenuEditServer.Size = new System.Drawing.Size(266, 22);
			this.contextMenuEditServer.Text = "&Edit Server";
			//
			// contextMenuRemoveSite
			//
			this.contextMenuRemoveSite.Name = "contextMenuRemoveSite";
			this.contextMenuRemoveSite.Size = new System.Drawing.Size(266, 22);
			this.contextMenuRemoveSite.Text = "&Remove Server";
			//
			// toolStripMenuItem7
			//
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(263, 6);
			//
			// contextMenuEnable
			//
			this.contextMenuEnable.Name = "contextMenuEnable";
			this.contextMenuEnable.Size = new System.Drawing.Size(266, 22);
			this.contextMenuEnable.Text = "E&nable automatic monitoring for this site";
			//
			// contextMenuRaiseAlerts
			//
			this.contextMenuRaiseAlerts.Name = "contextMenuRaiseAlerts";
			this.contextMenuRaiseAlerts.Size = new System.Drawing.Size(266, 22);
			this.contextMenuRaiseAlerts.Text = "&Raise Alerts for this site";
			//
			// toolStripMenuItem2
			//
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(263, 6);
			//
			// contextMenuRefresh
			//
			this.contextMenuRefresh.Name = "contextMenuRefresh";
			this.contextMenuRefresh.Size = new System.Drawing.Size(266, 22);
			this.contextMenuRefresh.Text = "&Refresh site status";
			//
			// imageListSmall
			//
			this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
			this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSmall.Images.SetKeyName(0, "unknown.ico");
			this.imageListSmall.Images.SetKeyName(1, "check2.ico");
			this.imageListSmall.Images.SetKeyName(2, "warning.ico");
			this.imageListSmall.Images.SetKeyName(3, "error.ico");
			this.imageListSmall.Images.SetKeyName(4, "check2_disabled.ico");
			this.imageListSmall.Images.SetKeyName(5, "server_unknown.ico");
			this.imageListSmall.Images.SetKeyName(6, "server_ok.ico");
			this.imageListSmall.Images.SetKeyName(7, "server_warning.ico");
			this.imageListSmall.Images.SetKeyName(8, "server_error.ico");
			//
			// groupServer
			//
			this.groupServer.BackColor = System.Drawing.Color.Transparent;
			this.groupServer.CanvasColor = System.Drawing.Color.Transparent;
			this.groupServer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupServer.Controls.Add(this.linkDiscoverMore);
			this.groupServer.Controls.Add(this.groupPanel5);
			this.groupServer.Controls.Add(this.groupPanel3);
			this.groupServer.Controls.Add(this.label10);
			this.groupServer.Controls.Add(this.labelServerStatus);
			this.groupServer.Controls.Add(this.pictureServer);
			this.groupServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.groupServer.Location = new System.Drawing.Point(4, 328);
			this.groupServer.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.groupServer.Name = "groupServer";
			this.groupServer.Padding = new System.Windows.Forms.Padding(3, 4, 3, 0);
			this.groupServer.Size = new System.Drawing.Size(996, 202);
			this.groupServer.Style.BackColor = System.Drawing.Color.White;
			this.groupServer.Style.BackColor2 = System.Drawing.Color.White;
			this.groupServer.Style.BackColorGradientAngle = 90;
			this.groupServer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupServer.Style.BorderBottomWidth = 1;
			this.groupServer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupServer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupServer.Style.BorderLeftWidth = 1;
			this.groupServer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupServer.Style.BorderRightWidth = 1;
			this.groupServer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupServer.Style.BorderTopWidth = 1;
			this.groupServer.Style.CornerDiameter = 12;
			this.groupServer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupServer.Style.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.groupServer.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
			this.groupServer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupServer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupServer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupServer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupServer.TabIndex = 11;
			// 
			// linkDiscoverMore
			// 
			this.linkDiscoverMore.Font = new System.Drawing.Font("Arial", 9F);
			this.linkDiscoverMore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkDiscoverMore.LinkColor = System.Drawing.Color.Green;
			this.linkDiscoverMore.Location = new System.Drawing.Point(2, 127);
			this.linkDiscoverMore.Name = "linkDiscoverMore";
			this.linkDiscoverMore.Size = new System.Drawing.Size(196, 61);
			this.linkDiscoverMore.TabIndex = 64;
			this.linkDiscoverMore.TabStop = true;
			this.linkDiscoverMore.Text = "Monitor and alert on all your SharePoint servers and many more metrics with Share" +
    "Point diagnostic manager!";
			this.linkDiscoverMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkDiscoverMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDiscoverMore_LinkClicked);
			//
			// groupPanel5
			//
			this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel5.Controls.Add(this.label13);
			this.groupPanel5.Controls.Add(this.labelServerName);
			this.groupPanel5.Controls.Add(this.labelTotalVirtualMemory);
			this.groupPanel5.Controls.Add(this.labelOperatingSystem);
			this.groupPanel5.Controls.Add(this.labelMemory);
			this.groupPanel5.Controls.Add(this.labelOsVersion);
			this.groupPanel5.Controls.Add(this.labelPhysicalProcessors);
			this.groupPanel5.Controls.Add(this.labelLogicalProcessors);
			this.groupPanel5.Location = new System.Drawing.Point(777, 1);
			this.groupPanel5.Name = "groupPanel5";
			this.groupPanel5.Size = new System.Drawing.Size(205, 187);
			this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel5.Style.BackColorGradientAngle = 90;
			this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel5.Style.BorderBottomWidth = 1;
			this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel5.Style.BorderLeftWidth = 1;
			this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel5.Style.BorderRightWidth = 1;
			this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel5.Style.BorderTopWidth = 1;
			this.groupPanel5.Style.CornerDiameter = 12;
			this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel5.TabIndex = 51;
			//
			// label13
			//
			this.label13.Dock = System.Windows.Forms.DockStyle.Top;
			this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label13.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label13.Location = new System.Drawing.Point(0, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(191, 16);
			this.label13.TabIndex = 49;
			this.label13.Text = "Host Server Information";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// labelServerName
			//
			this.labelServerName.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelServerName.ForeColor = System.Drawing.Color.Black;
			this.labelServerName.Location = new System.Drawing.Point(1, 25);
			this.labelServerName.Name = "labelServerName";
			this.labelServerName.Size = new System.Drawing.Size(196, 14);
			this.labelServerName.TabIndex = 24;
			this.labelServerName.Text = "SERVERNAME";
			//
			// labelTotalVirtualMemory
			//
			this.labelTotalVirtualMemory.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelTotalVirtualMemory.ForeColor = System.Drawing.Color.Black;
			this.labelTotalVirtualMemory.Location = new System.Drawing.Point(1, 151);
			this.labelTotalVirtualMemory.Name = "labelTotalVirtualMemory";
			this.labelTotalVirtualMemory.Size = new System.Drawing.Size(196, 14);
			this.labelTotalVirtualMemory.TabIndex = 26;
			this.labelTotalVirtualMemory.Text = "Total Virtual Memory: 4GB";
			//
			// labelOperatingSystem
			//
			this.labelOperatingSystem.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelOperatingSystem.ForeColor = System.Drawing.Color.Black;
			this.labelOperatingSystem.Location = new System.Drawing.Point(1, 46);
			this.labelOperatingSystem.Name = "labelOperatingSystem";
			this.labelOperatingSystem.Size = new System.Drawing.Size(196, 14);
			this.labelOperatingSystem.TabIndex = 0;
			this.labelOperatingSystem.Text = "Microsoft Windows XP";
			//
			// labelMemory
			//
			this.labelMemory.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelMemory.ForeColor = System.Drawing.Color.Black;
			this.labelMemory.Location = new System.Drawing.Point(1, 130);
			this.labelMemory.Name = "labelMemory";
			this.labelMemory.Size = new System.Drawing.Size(196, 14);
			this.labelMemory.TabIndex = 25;
			this.labelMemory.Text = "Total Physical Memory: 4GB";
			//
			// labelOsVersion
			//
			this.labelOsVersion.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelOsVersion.ForeColor = System.Drawing.Color.Black;
			this.labelOsVersion.Location = new System.Drawing.Point(1, 67);
			this.labelOsVersion.Name = "labelOsVersion";
			this.labelOsVersion.Size = new System.Drawing.Size(196, 14);
			this.labelOsVersion.TabIndex = 1;
			this.labelOsVersion.Text = "Version 5.1.2600 Service Pack 3";
			//
			// labelPhysicalProcessors
			//
			this.labelPhysicalProcessors.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelPhysicalProcessors.ForeColor = System.Drawing.Color.Black;
			this.labelPhysicalProcessors.Location = new System.Drawing.Point(1, 88);
			this.labelPhysicalProcessors.Name = "labelPhysicalProcessors";
			this.labelPhysicalProcessors.Size = new System.Drawing.Size(196, 14);
			this.labelPhysicalProcessors.TabIndex = 5;
			this.labelPhysicalProcessors.Text = "Physical Processors: 1";
			//
			// labelLogicalProcessors
			//
			this.labelLogicalProcessors.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelLogicalProcessors.ForeColor = System.Drawing.Color.Black;
			this.labelLogicalProcessors.Location = new System.Drawing.Point(1, 109);
			this.labelLogicalProcessors.Name = "labelLogicalProcessors";
			this.labelLogicalProcessors.Size = new System.Drawing.Size(196, 14);
			this.labelLogicalProcessors.TabIndex = 4;
			this.labelLogicalProcessors.Text = "Logical Processors: 3";
			//
			// groupPanel3
			//
			this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel3.Controls.Add(this.labelDiskTime);
			this.groupPanel3.Controls.Add(this.gaugeDiskTime);
			this.groupPanel3.Controls.Add(this.labelDiskSpace);
			this.groupPanel3.Controls.Add(this.labelX5);
			this.groupPanel3.Controls.Add(this.labelX4);
			this.groupPanel3.Controls.Add(this.labelX3);
			this.groupPanel3.Controls.Add(this.labelX2);
			this.groupPanel3.Controls.Add(this.chartMemoryPagesPerSec);
			this.groupPanel3.Controls.Add(this.gaugeCPU);
			this.groupPanel3.Controls.Add(this.chartMemory);
			this.groupPanel3.Controls.Add(this.gaugeMemory);
			this.groupPanel3.Controls.Add(this.chartDiskSpace);
			this.groupPanel3.Location = new System.Drawing.Point(207, 0);
			this.groupPanel3.Name = "groupPanel3";
			this.groupPanel3.Size = new System.Drawing.Size(563, 188);
			this.groupPanel3.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
			this.groupPanel3.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(212)))), ((int)(((byte)(254)))));
			this.groupPanel3.Style.BackColorGradientAngle = 90;
			this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderBottomWidth = 1;
			this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderLeftWidth = 1;
			this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderRightWidth = 1;
			this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderTopWidth = 1;
			this.groupPanel3.Style.CornerDiameter = 12;
			this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel3.TabIndex = 50;
			this.groupPanel3.Click += new System.EventHandler(this.groupPanel3_Click);
			//
			// labelDiskTime
			//
			this.labelDiskTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelDiskTime.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelDiskTime.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelDiskTime.Location = new System.Drawing.Point(385, -4);
			this.labelDiskTime.Name = "labelDiskTime";
			this.labelDiskTime.Size = new System.Drawing.Size(156, 14);
			this.labelDiskTime.TabIndex = 53;
			this.labelDiskTime.Text = "Disk Time Per Operation (ms)";
			this.labelDiskTime.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// gaugeDiskTime
			//
			this.gaugeDiskTime.BackColor = System.Drawing.Color.Transparent;
			this.gaugeDiskTime.Border.Glare = false;
			this.gaugeDiskTime.Border.InsideEffects = false;
			this.gaugeDiskTime.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("SemiCircularBorder07");
			this.gaugeDiskTime.Location = new System.Drawing.Point(378, 15);
			this.gaugeDiskTime.Name = "gaugeDiskTime";
			this.gaugeDiskTime.Palette = new ChartFX.WinForms.Gauge.Palette("RainyDay");
			radialScale1.AutoScaleInterval = null;
			radialScale1.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			radialScale1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			needle1.Size = 0.9F;
			needle1.Style = new ChartFX.WinForms.Gauge.NeedleStyle("ThickNeedle03");
			needle1.ToolTip = "%v ms per disk operation";
			needle1.UseRangeColor = ChartFX.WinForms.Gauge.RangeType.Default;
			radialScale1.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
            needle1});
			radialScale1.MinAlwaysDisplayed = true;
			section1.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
			section1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
			section1.Max = 60D;
			section2.Bar.Color = System.Drawing.Color.Yellow;
			section2.Color = System.Drawing.Color.Yellow;
			section2.Max = 80D;
			section2.Min = 60D;
			section3.Bar.Color = System.Drawing.Color.Red;
			section3.Color = System.Drawing.Color.Red;
			section3.Min = 80D;
			radialScale1.Sections.AddRange(new ChartFX.WinForms.Gauge.Section[] {
            section1,
            section2,
            section3});
			this.gaugeDiskTime.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
            radialScale1});
			this.gaugeDiskTime.Shadow = ChartFX.WinForms.Gauge.ShadowEffect.Bottom;
			this.gaugeDiskTime.Size = new System.Drawing.Size(170, 54);
			this.gaugeDiskTime.TabIndex = 52;
			this.gaugeDiskTime.Text = "radialGauge2";
			this.gaugeDiskTime.ToolTip = "%v ms per disk operation";
			//
			// labelDiskSpace
			//
			this.labelDiskSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelDiskSpace.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelDiskSpace.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelDiskSpace.Location = new System.Drawing.Point(385, 74);
			this.labelDiskSpace.Name = "labelDiskSpace";
			this.labelDiskSpace.Size = new System.Drawing.Size(159, 14);
			this.labelDiskSpace.TabIndex = 51;
			this.labelDiskSpace.Text = "Disk Free Space (%)";
			this.labelDiskSpace.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// labelX5
			//
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX5.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX5.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX5.Location = new System.Drawing.Point(27, 74);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new System.Drawing.Size(140, 14);
			this.labelX5.TabIndex = 50;
			this.labelX5.Text = "Memory Pages Per Second";
			this.labelX5.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// labelX4
			//
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX4.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX4.Location = new System.Drawing.Point(233, -3);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(100, 14);
			this.labelX4.TabIndex = 49;
			this.labelX4.Text = "Memory Usage (%)";
			this.labelX4.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// labelX3
			//
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX3.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX3.Location = new System.Drawing.Point(50, -4);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(92, 14);
			this.labelX3.TabIndex = 48;
			this.labelX3.Text = "CPU Usage (%)";
			this.labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// labelX2
			//
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX2.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX2.Location = new System.Drawing.Point(191, 74);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(180, 14);
			this.labelX2.TabIndex = 47;
			this.labelX2.Text = "<font color=\"#ff0000\">Used</font> vs Total Physical Memory (KB)";
			this.labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// chartMemoryPagesPerSec
			//
			this.chartMemoryPagesPerSec.AllSeries.MarkerSize = ((short)(1));
			this.chartMemoryPagesPerSec.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartMemoryPagesPerSec.AxisX.Visible = false;
			this.chartMemoryPagesPerSec.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			gradientBackground1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(228)))), ((int)(((byte)(254)))));
			gradientBackground1.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground1.EffectArea = 80;
			this.chartMemoryPagesPerSec.Background = gradientBackground1;
			this.chartMemoryPagesPerSec.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartMemoryPagesPerSec.ContextMenus = false;
			this.chartMemoryPagesPerSec.Highlight.Enabled = false;
			this.chartMemoryPagesPerSec.LegendBox.Visible = false;
			this.chartMemoryPagesPerSec.Location = new System.Drawing.Point(0, 90);
			this.chartMemoryPagesPerSec.MainPane.BackColor = System.Drawing.Color.White;
			this.chartMemoryPagesPerSec.MainPane.Separation = 0;
			this.chartMemoryPagesPerSec.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartMemoryPagesPerSec.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartMemoryPagesPerSec.Margin = new System.Windows.Forms.Padding(0);
			this.chartMemoryPagesPerSec.Name = "chartMemoryPagesPerSec";
			this.chartMemoryPagesPerSec.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartMemoryPagesPerSec.PlotAreaMargin.Bottom = 7;
			this.chartMemoryPagesPerSec.PlotAreaMargin.Left = 1;
			this.chartMemoryPagesPerSec.PlotAreaMargin.Right = 8;
			this.chartMemoryPagesPerSec.PlotAreaMargin.Top = 4;
			this.chartMemoryPagesPerSec.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			seriesAttributes1.Gallery = ChartFX.WinForms.Gallery.Lines;
			seriesAttributes1.Line.Width = ((short)(3));
			seriesAttributes1.MarkerSize = ((short)(2));
			seriesAttributes1.Text = "pages per second";
			this.chartMemoryPagesPerSec.Series.AddRange(new ChartFX.WinForms.SeriesAttributes[] {
            seriesAttributes1,
            seriesAttributes2,
            seriesAttributes3});
			this.chartMemoryPagesPerSec.Size = new System.Drawing.Size(170, 81);
			this.chartMemoryPagesPerSec.TabIndex = 33;
			//
			// gaugeCPU
			//
			this.gaugeCPU.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.gaugeCPU.Border.Glare = false;
			this.gaugeCPU.Border.InsideEffects = false;
			this.gaugeCPU.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("SemiCircularBorder07");
			this.gaugeCPU.Location = new System.Drawing.Point(19, 16);
			this.gaugeCPU.Name = "gaugeCPU";
			this.gaugeCPU.Palette = new ChartFX.WinForms.Gauge.Palette("RainyDay");
			radialScale2.AutoScaleInterval = null;
			radialScale2.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			radialScale2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			needle2.Size = 0.9F;
			needle2.Style = new ChartFX.WinForms.Gauge.NeedleStyle("ThickNeedle03");
			needle2.ToolTip = "CPU Usage: %v%";
			needle2.UseRangeColor = ChartFX.WinForms.Gauge.RangeType.Default;
			radialScale2.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
            needle2});
			radialScale2.MinAlwaysDisplayed = true;
			section4.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
			section4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
			section4.Max = 60D;
			section5.Bar.Color = System.Drawing.Color.Yellow;
			section5.Color = System.Drawing.Color.Yellow;
			section5.Max = 80D;
			section5.Min = 60D;
			section6.Bar.Color = System.Drawing.Color.Red;
			section6.Color = System.Drawing.Color.Red;
			section6.Min = 80D;
			radialScale2.Sections.AddRange(new ChartFX.WinForms.Gauge.Section[] {
            section4,
            section5,
            section6});
			this.gaugeCPU.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
            radialScale2});
			this.gaugeCPU.Size = new System.Drawing.Size(155, 54);
			this.gaugeCPU.TabIndex = 43;
			this.gaugeCPU.Text = "radialGauge2";
			this.gaugeCPU.ToolTip = "%v% CPU usage";
			//
			// chartMemory
			//
			this.chartMemory.AllSeries.MarkerSize = ((short)(1));
			this.chartMemory.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartMemory.AxisX.Visible = false;
			this.chartMemory.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			gradientBackground2.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(228)))), ((int)(((byte)(254)))));
			gradientBackground2.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground2.EffectArea = 80;
			this.chartMemory.Background = gradientBackground2;
			this.chartMemory.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartMemory.ContextMenus = false;
			this.chartMemory.Highlight.Enabled = false;
			this.chartMemory.LegendBox.Visible = false;
			this.chartMemory.Location = new System.Drawing.Point(180, 90);
			this.chartMemory.MainPane.BackColor = System.Drawing.Color.White;
			this.chartMemory.MainPane.Separation = 0;
			this.chartMemory.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartMemory.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartMemory.Margin = new System.Windows.Forms.Padding(0);
			this.chartMemory.Name = "chartMemory";
			this.chartMemory.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartMemory.PlotAreaMargin.Bottom = 8;
			this.chartMemory.PlotAreaMargin.Left = 1;
			this.chartMemory.PlotAreaMargin.Right = 1;
			this.chartMemory.PlotAreaMargin.Top = 4;
			this.chartMemory.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			seriesAttributes4.Gallery = ChartFX.WinForms.Gallery.Lines;
			seriesAttributes4.Line.Width = ((short)(3));
			seriesAttributes4.MarkerSize = ((short)(2));
			seriesAttributes4.Text = "available memory";
			seriesAttributes5.Line.Width = ((short)(3));
			seriesAttributes5.MarkerSize = ((short)(2));
			seriesAttributes5.Text = "total memory";
			this.chartMemory.Series.AddRange(new ChartFX.WinForms.SeriesAttributes[] {
            seriesAttributes4,
            seriesAttributes5,
            seriesAttributes6});
			this.chartMemory.Size = new System.Drawing.Size(170, 80);
			this.chartMemory.TabIndex = 34;
			this.chartMemory.Click += new System.EventHandler(this.chartMemory_Click);
			//
			// gaugeMemory
			//
			this.gaugeMemory.BackColor = System.Drawing.Color.Transparent;
			this.gaugeMemory.Border.Glare = false;
			this.gaugeMemory.Border.InsideEffects = false;
			this.gaugeMemory.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("SemiCircularBorder07");
			this.gaugeMemory.Location = new System.Drawing.Point(191, 16);
			this.gaugeMemory.Name = "gaugeMemory";
			this.gaugeMemory.Palette = new ChartFX.WinForms.Gauge.Palette("RainyDay");
			radialScale3.AutoScaleInterval = null;
			radialScale3.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			radialScale3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			needle3.Size = 0.9F;
			needle3.Style = new ChartFX.WinForms.Gauge.NeedleStyle("ThickNeedle03");
			needle3.ToolTip = "Memory Usage: %v%";
			needle3.UseRangeColor = ChartFX.WinForms.Gauge.RangeType.Default;
			radialScale3.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
            needle3});
			radialScale3.MinAlwaysDisplayed = true;
			section7.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
			section7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
			section7.Max = 60D;
			section8.Bar.Color = System.Drawing.Color.Yellow;
			section8.Color = System.Drawing.Color.Yellow;
			section8.Max = 80D;
			section8.Min = 60D;
			section9.Bar.Color = System.Drawing.Color.Red;
			section9.Color = System.Drawing.Color.Red;
			section9.Min = 80D;
			radialScale3.Sections.AddRange(new ChartFX.WinForms.Gauge.Section[] {
            section7,
            section8,
            section9});
			this.gaugeMemory.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
            radialScale3});
			this.gaugeMemory.Shadow = ChartFX.WinForms.Gauge.ShadowEffect.Bottom;
			this.gaugeMemory.Size = new System.Drawing.Size(170, 54);
			this.gaugeMemory.TabIndex = 44;
			this.gaugeMemory.Text = "radialGauge2";
			this.gaugeMemory.ToolTip = "%v% memory in use";
			//
			// chartDiskSpace
			//
			this.chartDiskSpace.AllSeries.MarkerSize = ((short)(1));
			this.chartDiskSpace.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartDiskSpace.AxisX.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.chartDiskSpace.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			this.chartDiskSpace.AxisY.Visible = false;
			this.chartDiskSpace.AxisY2.Max = 100;
			this.chartDiskSpace.AxisY2.Min = 0;
			this.chartDiskSpace.AxisY2.Position = ChartFX.WinForms.AxisPosition.Near;
			gradientBackground3.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(228)))), ((int)(((byte)(254)))));
			gradientBackground3.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground3.EffectArea = 80;
			this.chartDiskSpace.Background = gradientBackground3;
			this.chartDiskSpace.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartDiskSpace.ContextMenus = false;
			this.chartDiskSpace.Highlight.Enabled = false;
			this.chartDiskSpace.LegendBox.Visible = false;
			this.chartDiskSpace.Location = new System.Drawing.Point(386, 90);
			this.chartDiskSpace.MainPane.BackColor = System.Drawing.Color.White;
			this.chartDiskSpace.MainPane.Separation = 0;
			this.chartDiskSpace.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartDiskSpace.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartDiskSpace.Margin = new System.Windows.Forms.Padding(0);
			this.chartDiskSpace.Name = "chartMemory";
			this.chartDiskSpace.Personalize.Name = "chartDiskSpace";
			this.chartDiskSpace.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartDiskSpace.PlotAreaMargin.Bottom = 10;
			this.chartDiskSpace.PlotAreaMargin.Left = 1;
			this.chartDiskSpace.PlotAreaMargin.Right = 1;
			this.chartDiskSpace.PlotAreaMargin.Top = 4;
			this.chartDiskSpace.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			seriesAttributes7.Gallery = ChartFX.WinForms.Gallery.Bar;
			this.chartDiskSpace.Series.AddRange(new ChartFX.WinForms.SeriesAttributes[] {
            seriesAttributes7,
            seriesAttributes8,
            seriesAttributes9});
			this.chartDiskSpace.Size = new System.Drawing.Size(160, 84);
			this.chartDiskSpace.TabIndex = 34;
			//
			// label10
			//
			this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label10.ForeColor = System.Drawing.Color.MediumBlue;
			this.label10.Location = new System.Drawing.Point(2, 4);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(199, 16);
			this.label10.TabIndex = 47;
			this.label10.Text = "Host Server";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelServerStatus
			//
			this.labelServerStatus.Font = new System.Drawing.Font("Arial", 9F);
			this.labelServerStatus.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelServerStatus.Location = new System.Drawing.Point(-3, 77);
			this.labelServerStatus.Name = "labelServerStatus";
			this.labelServerStatus.Size = new System.Drawing.Size(201, 54);
			this.labelServerStatus.TabIndex = 27;
			this.labelServerStatus.TabStop = true;
			this.labelServerStatus.Text = "Server is unreachable";
			this.labelServerStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelServerStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelServerStatus_LinkClicked);
			//
			// pictureServer
			//
			this.pictureServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureServer.Image = ((System.Drawing.Image)(resources.GetObject("pictureServer.Image")));
			this.pictureServer.Location = new System.Drawing.Point(0, 26);
			this.pictureServer.Name = "pictureServer";
			this.pictureServer.Size = new System.Drawing.Size(201, 48);
			this.pictureServer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureServer.TabIndex = 16;
			this.pictureServer.TabStop = false;
			//
			// groupIIS
			//
			this.groupIIS.BackColor = System.Drawing.Color.Transparent;
			this.groupIIS.CanvasColor = System.Drawing.Color.Transparent;
			this.groupIIS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupIIS.Controls.Add(this.groupPanel2);
			this.groupIIS.Controls.Add(this.groupPanel1);
			this.groupIIS.Controls.Add(this.label9);
			this.groupIIS.Controls.Add(this.labelIisStatus);
			this.groupIIS.Controls.Add(this.pictureIis);
			this.groupIIS.DrawTitleBox = false;
			this.groupIIS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.groupIIS.Location = new System.Drawing.Point(4, 190);
			this.groupIIS.Name = "groupIIS";
			this.groupIIS.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupIIS.Size = new System.Drawing.Size(996, 135);
			this.groupIIS.Style.BackColor = System.Drawing.Color.White;
			this.groupIIS.Style.BackColor2 = System.Drawing.Color.White;
			this.groupIIS.Style.BackColorGradientAngle = 90;
			this.groupIIS.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupIIS.Style.BorderBottomWidth = 1;
			this.groupIIS.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupIIS.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupIIS.Style.BorderLeftWidth = 1;
			this.groupIIS.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupIIS.Style.BorderRightWidth = 1;
			this.groupIIS.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupIIS.Style.BorderTopWidth = 1;
			this.groupIIS.Style.CornerDiameter = 12;
			this.groupIIS.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupIIS.Style.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.groupIIS.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
			this.groupIIS.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupIIS.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupIIS.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupIIS.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupIIS.TabIndex = 10;
			//
			// groupPanel2
			//
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel2.Controls.Add(this.label12);
			this.groupPanel2.Controls.Add(this.labelIisVersion);
			this.groupPanel2.Controls.Add(this.labelAspState);
			this.groupPanel2.Controls.Add(this.labelIisState);
			this.groupPanel2.Controls.Add(this.labelAspVersion);
			this.groupPanel2.Location = new System.Drawing.Point(777, 0);
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Size = new System.Drawing.Size(205, 120);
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
			this.groupPanel2.Style.CornerDiameter = 12;
			this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel2.TabIndex = 41;
			//
			// label12
			//
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label12.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(191, 16);
			this.label12.TabIndex = 39;
			this.label12.Text = "IIS Information";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// labelIisVersion
			//
			this.labelIisVersion.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelIisVersion.ForeColor = System.Drawing.Color.Black;
			this.labelIisVersion.Location = new System.Drawing.Point(1, 21);
			this.labelIisVersion.Name = "labelIisVersion";
			this.labelIisVersion.Size = new System.Drawing.Size(196, 14);
			this.labelIisVersion.TabIndex = 24;
			this.labelIisVersion.Text = "IIS Version: 4";
			//
			// labelAspState
			//
			this.labelAspState.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelAspState.ForeColor = System.Drawing.Color.Black;
			this.labelAspState.Location = new System.Drawing.Point(1, 63);
			this.labelAspState.Name = "labelAspState";
			this.labelAspState.Size = new System.Drawing.Size(196, 14);
			this.labelAspState.TabIndex = 27;
			this.labelAspState.Text = "IIS 5";
			//
			// labelIisState
			//
			this.labelIisState.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelIisState.ForeColor = System.Drawing.Color.Black;
			this.labelIisState.Location = new System.Drawing.Point(1, 42);
			this.labelIisState.Name = "labelIisState";
			this.labelIisState.Size = new System.Drawing.Size(196, 14);
			this.labelIisState.TabIndex = 10;
			this.labelIisState.Text = "IIS Service: Not installed";
			//
			// labelAspVersion
			//
			this.labelAspVersion.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelAspVersion.ForeColor = System.Drawing.Color.Black;
			this.labelAspVersion.Location = new System.Drawing.Point(1, 84);
			this.labelAspVersion.Name = "labelAspVersion";
			this.labelAspVersion.Size = new System.Drawing.Size(196, 14);
			this.labelAspVersion.TabIndex = 25;
			this.labelAspVersion.Text = "ASP: Not installed";
			//
			// groupPanel1
			//
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.labelX8);
			this.groupPanel1.Controls.Add(this.chartRequests);
			this.groupPanel1.Controls.Add(this.labelX6);
			this.groupPanel1.Controls.Add(this.chartAspRequests);
			this.groupPanel1.Location = new System.Drawing.Point(207, 0);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(563, 120);
			this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
			this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(212)))), ((int)(((byte)(254)))));
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlText;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 12;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.TabIndex = 40;
			//
			// labelX8
			//
			this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX8.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX8.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX8.Location = new System.Drawing.Point(304, 2);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new System.Drawing.Size(183, 14);
			this.labelX8.TabIndex = 53;
			this.labelX8.Text = "ASP Requests Queued vs <font color=\"#ff0000\">Rejected</font>";
			this.labelX8.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// chartRequests
			//
			this.chartRequests.AllSeries.MarkerSize = ((short)(1));
			this.chartRequests.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartRequests.AxisX.Visible = false;
			this.chartRequests.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			gradientBackground4.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
			gradientBackground4.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground4.EffectArea = 80;
			this.chartRequests.Background = gradientBackground4;
			this.chartRequests.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartRequests.ContextMenus = false;
			this.chartRequests.Highlight.Enabled = false;
			this.chartRequests.LegendBox.Visible = false;
			this.chartRequests.Location = new System.Drawing.Point(255, 16);
			this.chartRequests.MainPane.BackColor = System.Drawing.Color.White;
			this.chartRequests.MainPane.Title.BackColor = System.Drawing.Color.Transparent;
			this.chartRequests.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartRequests.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartRequests.Margin = new System.Windows.Forms.Padding(0);
			this.chartRequests.Name = "chartRequests";
			this.chartRequests.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartRequests.PlotAreaMargin.Bottom = 10;
			this.chartRequests.PlotAreaMargin.Left = 1;
			this.chartRequests.PlotAreaMargin.Right = 1;
			this.chartRequests.PlotAreaMargin.Top = 4;
			this.chartRequests.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chartRequests.Size = new System.Drawing.Size(246, 90);
			this.chartRequests.TabIndex = 52;
			//
			// labelX6
			//
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX6.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX6.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX6.Location = new System.Drawing.Point(51, 2);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(199, 14);
			this.labelX6.TabIndex = 50;
			this.labelX6.Text = "ASP Application Requests Per Second";
			this.labelX6.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// chartAspRequests
			//
			this.chartAspRequests.AllSeries.MarkerSize = ((short)(1));
			this.chartAspRequests.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartAspRequests.AxisX.Visible = false;
			this.chartAspRequests.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			gradientBackground5.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
			gradientBackground5.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground5.EffectArea = 80;
			this.chartAspRequests.Background = gradientBackground5;
			this.chartAspRequests.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartAspRequests.ContextMenus = false;
			this.chartAspRequests.Highlight.Enabled = false;
			this.chartAspRequests.LegendBox.Visible = false;
			this.chartAspRequests.Location = new System.Drawing.Point(9, 16);
			this.chartAspRequests.MainPane.BackColor = System.Drawing.Color.White;
			this.chartAspRequests.MainPane.Title.BackColor = System.Drawing.Color.Transparent;
			this.chartAspRequests.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartAspRequests.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartAspRequests.Margin = new System.Windows.Forms.Padding(0);
			this.chartAspRequests.Name = "chartAspRequests";
			this.chartAspRequests.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartAspRequests.PlotAreaMargin.Bottom = 8;
			this.chartAspRequests.PlotAreaMargin.Left = 1;
			this.chartAspRequests.PlotAreaMargin.Right = 1;
			this.chartAspRequests.PlotAreaMargin.Top = 4;
			this.chartAspRequests.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			seriesAttributes10.Line.Width = ((short)(3));
			seriesAttributes10.MarkerSize = ((short)(2));
			this.chartAspRequests.Series.AddRange(new ChartFX.WinForms.SeriesAttributes[] {
            seriesAttributes10,
            seriesAttributes11,
            seriesAttributes12});
			this.chartAspRequests.Size = new System.Drawing.Size(246, 90);
			this.chartAspRequests.TabIndex = 34;
			//
			// label9
			//
			this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label9.ForeColor = System.Drawing.Color.MediumBlue;
			this.label9.Location = new System.Drawing.Point(2, 4);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(199, 16);
			this.label9.TabIndex = 37;
			this.label9.Text = "Internet Information Services";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelIisStatus
			//
			this.labelIisStatus.Font = new System.Drawing.Font("Arial", 9F);
			this.labelIisStatus.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelIisStatus.Location = new System.Drawing.Point(0, 77);
			this.labelIisStatus.Name = "labelIisStatus";
			this.labelIisStatus.Size = new System.Drawing.Size(201, 51);
			this.labelIisStatus.TabIndex = 28;
			this.labelIisStatus.TabStop = true;
			this.labelIisStatus.Text = "IIS has high activity levels";
			this.labelIisStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelIisStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelIisStatus_LinkClicked);
			//
			// pictureIis
			//
			this.pictureIis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureIis.Image = ((System.Drawing.Image)(resources.GetObject("pictureIis.Image")));
			this.pictureIis.Location = new System.Drawing.Point(0, 26);
			this.pictureIis.Name = "pictureIis";
			this.pictureIis.Size = new System.Drawing.Size(201, 48);
			this.pictureIis.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureIis.TabIndex = 17;
			this.pictureIis.TabStop = false;
			//
			// groupSharePoint
			//
			this.groupSharePoint.BackColor = System.Drawing.Color.Transparent;
			this.groupSharePoint.CanvasColor = System.Drawing.Color.Transparent;
			this.groupSharePoint.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupSharePoint.Controls.Add(this.groupPanel7);
			this.groupSharePoint.Controls.Add(this.groupPanel6);
			this.groupSharePoint.Controls.Add(this.label8);
			this.groupSharePoint.Controls.Add(this.labelSiteStatus);
			this.groupSharePoint.Controls.Add(this.pictureSite);
			this.groupSharePoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.groupSharePoint.Location = new System.Drawing.Point(4, 59);
			this.groupSharePoint.Name = "groupSharePoint";
			this.groupSharePoint.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupSharePoint.Size = new System.Drawing.Size(996, 128);
			this.groupSharePoint.Style.BackColor = System.Drawing.Color.White;
			this.groupSharePoint.Style.BackColor2 = System.Drawing.Color.White;
			this.groupSharePoint.Style.BackColorGradientAngle = 90;
			this.groupSharePoint.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSharePoint.Style.BorderBottomWidth = 1;
			this.groupSharePoint.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupSharePoint.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSharePoint.Style.BorderLeftWidth = 1;
			this.groupSharePoint.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSharePoint.Style.BorderRightWidth = 1;
			this.groupSharePoint.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSharePoint.Style.BorderTopWidth = 1;
			this.groupSharePoint.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupSharePoint.Style.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.groupSharePoint.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
			this.groupSharePoint.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupSharePoint.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupSharePoint.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupSharePoint.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupSharePoint.TabIndex = 9;
			//
			// groupPanel7
			//
			this.groupPanel7.BackColor = System.Drawing.Color.Transparent;
			this.groupPanel7.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel7.Controls.Add(this.labelSiteDown);
			this.groupPanel7.Controls.Add(this.labelSpSiteProduct);
			this.groupPanel7.Controls.Add(this.labelSpSiteStatus);
			this.groupPanel7.Controls.Add(this.label11);
			this.groupPanel7.Controls.Add(this.labelSpSiteVersion);
			this.groupPanel7.Location = new System.Drawing.Point(779, 1);
			this.groupPanel7.Name = "groupPanel7";
			this.groupPanel7.Size = new System.Drawing.Size(205, 117);
			this.groupPanel7.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel7.Style.BackColorGradientAngle = 90;
			this.groupPanel7.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel7.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel7.Style.BorderBottomWidth = 1;
			this.groupPanel7.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel7.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel7.Style.BorderLeftWidth = 1;
			this.groupPanel7.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel7.Style.BorderRightWidth = 1;
			this.groupPanel7.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel7.Style.BorderTopWidth = 1;
			this.groupPanel7.Style.CornerDiameter = 12;
			this.groupPanel7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel7.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel7.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel7.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel7.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel7.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel7.TabIndex = 43;
			//
			// labelSiteDown
			//
			this.labelSiteDown.BackColor = System.Drawing.Color.Transparent;
			this.labelSiteDown.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
			this.labelSiteDown.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
			this.labelSiteDown.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.labelSiteDown.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.labelSiteDown.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.labelSiteDown.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.labelSiteDown.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.labelSiteDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelSiteDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSiteDown.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelSiteDown.ForeColor = System.Drawing.Color.Red;
			this.labelSiteDown.Image = ((System.Drawing.Image)(resources.GetObject("labelSiteDown.Image")));
			this.labelSiteDown.Location = new System.Drawing.Point(30, 82);
			this.labelSiteDown.Name = "labelSiteDown";
			this.labelSiteDown.Size = new System.Drawing.Size(131, 24);
			this.labelSiteDown.TabIndex = 52;
			this.labelSiteDown.Text = "Site is not responding";
			this.labelSiteDown.Visible = false;
			//
			// labelSpSiteProduct
			//
			this.labelSpSiteProduct.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelSpSiteProduct.ForeColor = System.Drawing.Color.Black;
			this.labelSpSiteProduct.Location = new System.Drawing.Point(0, 23);
			this.labelSpSiteProduct.Name = "labelSpSiteProduct";
			this.labelSpSiteProduct.Size = new System.Drawing.Size(196, 14);
			this.labelSpSiteProduct.TabIndex = 12;
			this.labelSpSiteProduct.Text = "Microsoft SharePoint";
			//
			// labelSpSiteStatus
			//
			this.labelSpSiteStatus.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelSpSiteStatus.ForeColor = System.Drawing.Color.Black;
			this.labelSpSiteStatus.Location = new System.Drawing.Point(0, 65);
			this.labelSpSiteStatus.Name = "labelSpSiteStatus";
			this.labelSpSiteStatus.Size = new System.Drawing.Size(196, 14);
			this.labelSpSiteStatus.TabIndex = 15;
			this.labelSpSiteStatus.Text = "SharePoint 3";
			//
			// label11
			//
			this.label11.Dock = System.Windows.Forms.DockStyle.Top;
			this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label11.Location = new System.Drawing.Point(0, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(191, 16);
			this.label11.TabIndex = 38;
			this.label11.Text = "SharePoint Information";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// labelSpSiteVersion
			//
			this.labelSpSiteVersion.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelSpSiteVersion.ForeColor = System.Drawing.Color.Black;
			this.labelSpSiteVersion.Location = new System.Drawing.Point(0, 44);
			this.labelSpSiteVersion.Name = "labelSpSiteVersion";
			this.labelSpSiteVersion.Size = new System.Drawing.Size(196, 14);
			this.labelSpSiteVersion.TabIndex = 14;
			this.labelSpSiteVersion.Text = "Service Pack 3 (Build 2045)";
			//
			// groupPanel6
			//
			this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel6.Controls.Add(this.labelX7);
			this.groupPanel6.Controls.Add(this.labelX1);
			this.groupPanel6.Controls.Add(this.chartConnections);
			this.groupPanel6.Controls.Add(this.chartResponseTime);
			this.groupPanel6.Location = new System.Drawing.Point(207, 2);
			this.groupPanel6.Name = "groupPanel6";
			this.groupPanel6.Size = new System.Drawing.Size(565, 114);
			this.groupPanel6.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
			this.groupPanel6.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(212)))), ((int)(((byte)(254)))));
			this.groupPanel6.Style.BackColorGradientAngle = 90;
			this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel6.Style.BorderBottomWidth = 1;
			this.groupPanel6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel6.Style.BorderLeftWidth = 1;
			this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel6.Style.BorderRightWidth = 1;
			this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel6.Style.BorderTopWidth = 1;
			this.groupPanel6.Style.CornerDiameter = 12;
			this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel6.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel6.TabIndex = 42;
			//
			// labelX7
			//
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX7.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX7.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX7.Location = new System.Drawing.Point(335, 1);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(142, 14);
			this.labelX7.TabIndex = 51;
			this.labelX7.Text = "Site Response Time (ms)";
			this.labelX7.TextAlignment = System.Drawing.StringAlignment.Center;
			//
			// labelX1
			//
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelX1.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelX1.Location = new System.Drawing.Point(61, 1);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(174, 14);
			this.labelX1.TabIndex = 39;
			this.labelX1.Text = "<font color=\"#ff0000\">Current</font> vs Maximum Connections";
			//
			// chartConnections
			//
			this.chartConnections.AllSeries.MarkerSize = ((short)(1));
			this.chartConnections.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartConnections.AxisX.Visible = false;
			this.chartConnections.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			gradientBackground6.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
			gradientBackground6.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground6.EffectArea = 80;
			this.chartConnections.Background = gradientBackground6;
			this.chartConnections.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartConnections.ContextMenus = false;
			this.chartConnections.Highlight.Enabled = false;
			this.chartConnections.LegendBox.Visible = false;
			this.chartConnections.Location = new System.Drawing.Point(3, 15);
			this.chartConnections.MainPane.BackColor = System.Drawing.Color.White;
			this.chartConnections.MainPane.Title.BackColor = System.Drawing.Color.Transparent;
			this.chartConnections.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartConnections.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartConnections.Margin = new System.Windows.Forms.Padding(0);
			this.chartConnections.Name = "chartConnections";
			this.chartConnections.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartConnections.PlotAreaMargin.Bottom = 10;
			this.chartConnections.PlotAreaMargin.Left = 1;
			this.chartConnections.PlotAreaMargin.Right = 8;
			this.chartConnections.PlotAreaMargin.Top = 4;
			this.chartConnections.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			seriesAttributes13.FillMode = ChartFX.WinForms.FillMode.Solid;
			seriesAttributes13.Gallery = ChartFX.WinForms.Gallery.Lines;
			seriesAttributes13.Line.Width = ((short)(3));
			seriesAttributes13.MarkerSize = ((short)(2));
			seriesAttributes13.Text = "maximum connections";
			seriesAttributes14.Line.Width = ((short)(3));
			seriesAttributes14.MarkerSize = ((short)(2));
			seriesAttributes14.Text = "current connections";
			this.chartConnections.Series.AddRange(new ChartFX.WinForms.SeriesAttributes[] {
            seriesAttributes13,
            seriesAttributes14,
            seriesAttributes15});
			this.chartConnections.Size = new System.Drawing.Size(256, 91);
			this.chartConnections.TabIndex = 38;
			//
			// chartResponseTime
			//
			this.chartResponseTime.AllSeries.MarkerSize = ((short)(1));
			this.chartResponseTime.AxesStyle = ChartFX.WinForms.AxesStyle.NoIntersection;
			this.chartResponseTime.AxisX.Visible = false;
			this.chartResponseTime.AxisY.Font = new System.Drawing.Font("Arial", 8.25F);
			gradientBackground7.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
			gradientBackground7.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(213)))), ((int)(((byte)(254)))));
			gradientBackground7.EffectArea = 80;
			this.chartResponseTime.Background = gradientBackground7;
			this.chartResponseTime.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
			this.chartResponseTime.ContextMenus = false;
			this.chartResponseTime.Highlight.Enabled = false;
			this.chartResponseTime.LegendBox.Visible = false;
			this.chartResponseTime.Location = new System.Drawing.Point(257, 15);
			this.chartResponseTime.MainPane.BackColor = System.Drawing.Color.White;
			this.chartResponseTime.MainPane.Title.BackColor = System.Drawing.Color.Transparent;
			this.chartResponseTime.MainPane.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.chartResponseTime.MainPane.Title.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.chartResponseTime.Margin = new System.Windows.Forms.Padding(0);
			this.chartResponseTime.Name = "chartResponseTime";
			this.chartResponseTime.PlotAreaColor = System.Drawing.Color.DodgerBlue;
			this.chartResponseTime.PlotAreaMargin.Bottom = 10;
			this.chartResponseTime.PlotAreaMargin.Left = 1;
			this.chartResponseTime.PlotAreaMargin.Right = 1;
			this.chartResponseTime.PlotAreaMargin.Top = 4;
			this.chartResponseTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			seriesAttributes16.Line.Width = ((short)(3));
			seriesAttributes16.MarkerSize = ((short)(2));
			this.chartResponseTime.Series.AddRange(new ChartFX.WinForms.SeriesAttributes[] {
            seriesAttributes16,
            seriesAttributes17,
            seriesAttributes18});
			this.chartResponseTime.Size = new System.Drawing.Size(246, 90);
			this.chartResponseTime.TabIndex = 32;
			//
			// label8
			//
			this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label8.ForeColor = System.Drawing.Color.MediumBlue;
			this.label8.Location = new System.Drawing.Point(2, 4);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(199, 16);
			this.label8.TabIndex = 36;
			this.label8.Text = "SharePoint ";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelSiteStatus
			//
			this.labelSiteStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelSiteStatus.Font = new System.Drawing.Font("Arial", 9F);
			this.labelSiteStatus.ForeColor = System.Drawing.Color.MediumBlue;
			this.labelSiteStatus.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.labelSiteStatus.Location = new System.Drawing.Point(0, 77);
			this.labelSiteStatus.Name = "labelSiteStatus";
			this.labelSiteStatus.Size = new System.Drawing.Size(201, 41);
			this.labelSiteStatus.TabIndex = 29;
			this.labelSiteStatus.Text = "Site is experiencing high activity levels";
			this.labelSiteStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelSiteStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelSiteStatus_LinkClicked);
			//
			// pictureSite
			//
			this.pictureSite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureSite.Image = ((System.Drawing.Image)(resources.GetObject("pictureSite.Image")));
			this.pictureSite.Location = new System.Drawing.Point(0, 26);
			this.pictureSite.Name = "pictureSite";
			this.pictureSite.Size = new System.Drawing.Size(201, 48);
			this.pictureSite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureSite.TabIndex = 18;
			this.pictureSite.TabStop = false;
			//
			// columnIcon
			//
			this.columnIcon.Text = Melretro.PointCheck.Properties.Resources.GraphHelp;
			this.columnIcon.Width = 20;
			//
			// columnServer
			//
			this.columnServer.Text = "SQL Server";
			this.columnServer.Width = 120;
			//
			// columnStatus
			//
			this.columnStatus.Text = "Status";
			this.columnStatus.Width = 75;
			//
			// columnIgnore
			//
			this.columnIgnore.Text = "Ignore";
			this.columnIgnore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnIgnore.Width = 50;
			//
			// columnError
			//
			this.columnError.Text = "Details";
			this.columnError.Width = 230;
			//
			// contextMenuResults
			//
			this.contextMenuResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuIgnoreServer,
            this.toolStripSeparator3,
            this.contextMenuStartServer,
            this.contextMenuStopServer,
            this.contextMenuPauseServer,
            this.contextMenuResumeServer,
            this.contextMenuRestartServer,
            this.toolStripSeparator2,
            this.toolStripMenuItem8,
            this.contextCopy});
			this.contextMenuResults.Name = "contextMenuStrip1";
			this.contextMenuResults.Size = new System.Drawing.Size(300, 192);
			//
			// contextMenuIgnoreServer
			//
			this.contextMenuIgnoreServer.Enabled = false;
			this.contextMenuIgnoreServer.Name = "contextMenuIgnoreServer";
			this.contextMenuIgnoreServer.Size = new System.Drawing.Size(299, 22);
			this.contextMenuIgnoreServer.Text = "Ignore Server for Alerts and Status Calculation";
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(296, 6);
			//
			// contextMenuStartServer
			//
			this.contextMenuStartServer.Enabled = false;
			this.contextMenuStartServer.Name = "contextMenuStartServer";
			this.contextMenuStartServer.Size = new System.Drawing.Size(299, 22);
			this.contextMenuStartServer.Text = "Start";
			//
			// contextMenuStopServer
			//
			this.contextMenuStopServer.Enabled = false;
			this.contextMenuStopServer.Name = "contextMenuStopServer";
			this.contextMenuStopServer.Size = new System.Drawing.Size(299, 22);
			this.contextMenuStopServer.Text = "Stop";
			//
			// contextMenuPauseServer
			//
			this.contextMenuPauseServer.Enabled = false;
			this.contextMenuPauseServer.Name = "contextMenuPauseServer";
			this.contextMenuPauseServer.Size = new System.Drawing.Size(299, 22);
			this.contextMenuPauseServer.Text = "Pause";
			//
			// contextMenuResumeServer
			//
			this.contextMenuResumeServer.Enabled = false;
			this.contextMenuResumeServer.Name = "contextMenuResumeServer";
			this.contextMenuResumeServer.Size = new System.Drawing.Size(299, 22);
			this.contextMenuResumeServer.Text = "Resume";
			//
			// contextMenuRestartServer
			//
			this.contextMenuRestartServer.Enabled = false;
			this.contextMenuRestartServer.Name = "contextMenuRestartServer";
			this.contextMenuRestartServer.Size = new System.Drawing.Size(299, 22);
			this.contextMenuRestartServer.Text = "Restart";
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(296, 6);
			//
			// toolStripMenuItem8
			//
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(299, 22);
			this.toolStripMenuItem8.Text = "Refresh Status";
			//
			// contextCopy
			//
			this.contextCopy.Name = "contextCopy";
			this.contextCopy.Size = new System.Drawing.Size(299, 22);
			this.contextCopy.Text = "&Copy";
			//
			// panelTop
			//
			this.panelTop.BackColor = System.Drawing.Color.White;
			this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelTop.Controls.Add(this.buttonGetMoreFreeTools);
			this.panelTop.Controls.Add(this.pictureBox1);
			this.panelTop.Controls.Add(this.labelTitle);
			this.panelTop.Controls.Add(this.labelSubtitle);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 24);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1002, 40);
			this.panelTop.TabIndex = 16;
			//
			// buttonGetMoreFreeTools
			//
			this.buttonGetMoreFreeTools.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(174)))), ((int)(((byte)(24)))));
			this.buttonGetMoreFreeTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonGetMoreFreeTools.ForeColor = System.Drawing.Color.White;
			this.buttonGetMoreFreeTools.Location = new System.Drawing.Point(812, 9);
			this.buttonGetMoreFreeTools.Name = "buttonGetMoreFreeTools";
			this.buttonGetMoreFreeTools.Size = new System.Drawing.Size(178, 24);
			this.buttonGetMoreFreeTools.TabIndex = 8;
			this.buttonGetMoreFreeTools.Text = "GET MORE FREE TOOLS >";
			this.buttonGetMoreFreeTools.UseVisualStyleBackColor = false;
			this.buttonGetMoreFreeTools.Click += new System.EventHandler(this.buttonGetMoreFreeTools_Click);
			//
			// pictureBox1
			//
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			//
			// labelTitle
			//
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.labelTitle.Location = new System.Drawing.Point(50, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.ReflectionEnabled = false;
			this.labelTitle.Size = new System.Drawing.Size(299, 21);
			this.labelTitle.TabIndex = 5;
			this.labelTitle.TabStop = false;
			this.labelTitle.Text = "<b><font color=\"#000000\">Melretro</font> <font \r\ncolor=\"#fd4703\">SharePoint perform" +
    "ance monitor</font></b> ";
			//
			// labelSubtitle
			//
			this.labelSubtitle.BackColor = System.Drawing.Color.White;
			this.labelSubtitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.labelSubtitle.ForeColor = System.Drawing.Color.Black;
			this.labelSubtitle.Location = new System.Drawing.Point(350, 4);
			this.labelSubtitle.Name = "labelSubtitle";
			this.labelSubtitle.Size = new System.Drawing.Size(345, 32);
			this.labelSubtitle.TabIndex = 6;
			this.labelSubtitle.Text = "Monitor the status and performance of your SharePoint site";
			//
			// menuStrip1
			//
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuView,
            this.alertingToolStripMenuItem,
            this.menuHelp});
			this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1002, 24);
			this.menuStrip1.TabIndex = 18;
			this.menuStrip1.Text = "menuStrip1";
			//
			// menuFile
			//
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileCloseToSystemTray,
            this.menuFileExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(35, 20);
			this.menuFile.Text = "&File";
			//
			// menuFileCloseToSystemTray
			//
			this.menuFileCloseToSystemTray.Name = "menuFileCloseToSystemTray";
			this.menuFileCloseToSystemTray.Size = new System.Drawing.Size(176, 22);
			this.menuFileCloseToSystemTray.Text = "&Close to System Tray";
			this.menuFileCloseToSystemTray.Click += new System.EventHandler(this.menuFileCloseToSystemTray_Click);
			//
			// menuFileExit
			//
			this.menuFileExit.Name = "menuFileExit";
			this.menuFileExit.Size = new System.Drawing.Size(176, 22);
			this.menuFileExit.Text = "&Exit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			//
			// menuView
			//
			this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuClearGraphs,
            this.menuShowCurrentAlertInformation});
			this.menuView.Name = "menuView";
			this.menuView.Size = new System.Drawing.Size(41, 20);
			this.menuView.Text = "&View";
			//
			// menuClearGraphs
			//
			this.menuClearGraphs.Name = "menuClearGraphs";
			this.menuClearGraphs.Size = new System.Drawing.Size(225, 22);
			this.menuClearGraphs.Text = "&Clear Graphs";
			this.menuClearGraphs.Click += new System.EventHandler(this.menuClearGraphs_Click);
			//
			// menuShowCurrentAlertInformation
			//
			this.menuShowCurrentAlertInformation.Enabled = false;
			this.menuShowCurrentAlertInformation.Name = "menuShowCurrentAlertInformation";
			this.menuShowCurrentAlertInformation.Size = new System.Drawing.Size(225, 22);
			this.menuShowCurrentAlertInformation.Text = "Show Current &Alert Information";
			this.menuShowCurrentAlertInformation.Click += new System.EventHandler(this.menuShowCurrentAlertInformation_Click);
			//
			// alertingToolStripMenuItem
			//
			this.alertingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGeneralOptions,
            this.setMonitoringOptionsToolStripMenuItem,
            this.menuConfigureEmailSettings});
			this.alertingToolStripMenuItem.Name = "alertingToolStripMenuItem";
			this.alertingToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.alertingToolStripMenuItem.Text = "&Options";
			//
			// menuGeneralOptions
			//
			this.menuGeneralOptions.Name = "menuGeneralOptions";
			this.menuGeneralOptions.Size = new System.Drawing.Size(225, 22);
			this.menuGeneralOptions.Text = "General Options";
			this.menuGeneralOptions.Click += new System.EventHandler(this.menuGeneralOptions_Click);
			//
			// setMonitoringOptionsToolStripMenuItem
			//
			this.setMonitoringOptionsToolStripMenuItem.Name = "setMonitoringOptionsToolStripMenuItem";
			this.setMonitoringOptionsToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.setMonitoringOptionsToolStripMenuItem.Text = "Monitoring and Alerting Options";
			this.setMonitoringOptionsToolStripMenuItem.Click += new System.EventHandler(this.setMonitoringOptionsToolStripMenuItem_Click);
			//
			// menuConfigureEmailSettings
			//
			this.menuConfigureEmailSettings.Name = "menuConfigureEmailSettings";
			this.menuConfigureEmailSettings.Size = new System.Drawing.Size(225, 22);
			this.menuConfigureEmailSettings.Text = "Configure Email Settings";
			this.menuConfigureEmailSettings.Click += new System.EventHandler(this.menuConfigureEmailSettings_Click);
			//
			// menuHelp
			//
			this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShowHelp,
            this.menuContactTechnicalSupport,
            this.menuCheckForUpdates,
            this.toolStripMenuItem1,
            this.menuDownloadMoreFreeTools,
            this.menuLearnAboutSPDM,
            this.menuAboutMelretroProducts,
            this.toolStripMenuItem4,
            this.menuAbout});
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Size = new System.Drawing.Size(40, 20);
			this.menuHelp.Text = "&Help";
			//
			// menuShowHelp
			//
			this.menuShowHelp.Name = "menuShowHelp";
			this.menuShowHelp.Size = new System.Drawing.Size(312, 22);
			this.menuShowHelp.Text = "Show &Help";
			this.menuShowHelp.Click += new System.EventHandler(this.menuShowHelp_Click);
			//
			// menuContactTechnicalSupport
			//
			this.menuContactTechnicalSupport.Name = "menuContactTechnicalSupport";
			this.menuContactTechnicalSupport.Size = new System.Drawing.Size(312, 22);
			this.menuContactTechnicalSupport.Text = "Melretro &Support";
			this.menuContactTechnicalSupport.Click += new System.EventHandler(this.menuContactTechnicalSupport_Click);
			//
			// menuCheckForUpdates
			//
			this.menuCheckForUpdates.Name = "menuCheckForUpdates";
			this.menuCheckForUpdates.Size = new System.Drawing.Size(312, 22);
			this.menuCheckForUpdates.Text = "Check For &Updates";
			this.menuCheckForUpdates.Click += new System.EventHandler(this.menuCheckForUpdates_Click);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(309, 6);
			//
			// menuDownloadMoreFreeTools
			//
			this.menuDownloadMoreFreeTools.Name = "menuDownloadMoreFreeTools";
			this.menuDownloadMoreFreeTools.Size = new System.Drawing.Size(312, 22);
			this.menuDownloadMoreFreeTools.Text = "Download more free tools from Melretro";
			this.menuDownloadMoreFreeTools.Click += new System.EventHandler(this.menuDownloadMoreFreeTools_Click);
			//
			// menuLearnAboutSPDM
			//
			this.menuLearnAboutSPDM.Name = "menuLearnAboutSPDM";
			this.menuLearnAboutSPDM.Size = new System.Drawing.Size(312, 22);
			this.menuLearnAboutSPDM.Text = "Learn about Melretro SharePoint diagnostic manager";
			this.menuLearnAboutSPDM.Click += new System.EventHandler(this.menuLearnAboutSPDM_Click);
			//
			// menuAboutMelretroProducts
			//
			this.menuAboutMelretroProducts.Name = "menuAboutMelretroProducts";
			this.menuAboutMelretroProducts.Size = new System.Drawing.Size(312, 22);
			this.menuAboutMelretroProducts.Text = "About Melretro &Products";
			this.menuAboutMelretroProducts.Click += new System.EventHandler(this.menuAboutMelretroProducts_Click);
			//
			// toolStripMenuItem4
			//
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(309, 6);
			//
			// menuAbout
			//
			this.menuAbout.Name = "menuAbout";
			this.menuAbout.Size = new System.Drawing.Size(312, 22);
			this.menuAbout.Text = "&About Melretro SharePoint performance monitor";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			//
			// notifyIcon1
			//
			this.notifyIcon1.ContextMenuStrip = this.contextMenuNotify;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Melretro SharePoint performance monitor";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_DoubleClick);
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			//
			// contextMenuNotify
			//
			this.contextMenuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenHealthCheck,
            this.contextMenuExit});
			this.contextMenuNotify.Name = "contextMenuStrip1";
			this.contextMenuNotify.Size = new System.Drawing.Size(288, 48);
			//
			// menuOpenHealthCheck
			//
			this.menuOpenHealthCheck.Name = "menuOpenHealthCheck";
			this.menuOpenHealthCheck.Size = new System.Drawing.Size(287, 22);
			this.menuOpenHealthCheck.Text = "Open Melretro SharePoint performance monitor";
			this.menuOpenHealthCheck.Click += new System.EventHandler(this.menuOpenHealthCheck_Click);
			//
			// contextMenuExit
			//
			this.contextMenuExit.Name = "contextMenuExit";
			this.contextMenuExit.Size = new System.Drawing.Size(287, 22);
			this.contextMenuExit.Text = "Exit";
			this.contextMenuExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			//
			// imageListBig
			//
			this.imageListBig.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBig.ImageStream")));
			this.imageListBig.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListBig.Images.SetKeyName(0, "unknown.png");
			this.imageListBig.Images.SetKeyName(1, "check2.png");
			this.imageListBig.Images.SetKeyName(2, "warning.png");
			this.imageListBig.Images.SetKeyName(3, "error.png");
			//
			// panelBottom
			//
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.CanvasColor = System.Drawing.Color.Transparent;
			this.panelBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelBottom.Controls.Add(this.panelDetails);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.panelBottom.IsShadowEnabled = true;
			this.panelBottom.Location = new System.Drawing.Point(0, 64);
			this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1002, 655);
			this.panelBottom.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelBottom.Style.BackColorGradientAngle = 90;
			this.panelBottom.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelBottom.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelBottom.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelBottom.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelBottom.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelBottom.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelBottom.Style.CornerDiameter = 4;
			this.panelBottom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.panelBottom.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.panelBottom.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.panelBottom.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelBottom.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.panelBottom.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.panelBottom.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.panelBottom.TabIndex = 19;
			//
			// panelDetails
			//
			this.panelDetails.BackColor = System.Drawing.Color.Transparent;
			this.panelDetails.Controls.Add(this.webBrowser21);
			this.panelDetails.Controls.Add(this.groupServer);
			this.panelDetails.Controls.Add(this.panelSiteBanner);
			this.panelDetails.Controls.Add(this.groupIIS);
			this.panelDetails.Controls.Add(this.groupSharePoint);
			this.panelDetails.Controls.Add(this.toolbar);
			this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDetails.Location = new System.Drawing.Point(0, 0);
			this.panelDetails.Name = "panelDetails";
			this.panelDetails.Padding = new System.Windows.Forms.Padding(3);
			this.panelDetails.Size = new System.Drawing.Size(1002, 655);
			this.panelDetails.TabIndex = 17;
			//
			// webBrowser21
			//
			this.webBrowser21.Location = new System.Drawing.Point(0, 533);
			this.webBrowser21.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser21.Name = "webBrowser21";
			this.webBrowser21.ScrollBarsEnabled = false;
			this.webBrowser21.Size = new System.Drawing.Size(1000, 120);
			this.webBrowser21.TabIndex = 40;
			this.webBrowser21.Url = new System.Uri(" http://www.vendor.example/uifiles/sp/SPperfmonUI_3ads_bottom.html", System.UriKind.Absolute);
			this.webBrowser21.NavigateError += new WebBrowserNavigateErrorEventHandler(this.webBrowser21_NavigateError);
			this.webBrowser21.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser21_Navigating);
			//
			// panelSiteBanner
			//
			this.panelSiteBanner.BackColor = System.Drawing.Color.Transparent;
			this.panelSiteBanner.Controls.Add(this.labelShowAlerts);
			this.panelSiteBanner.Controls.Add(this.labelSiteBanner);
			this.panelSiteBanner.Controls.Add(this.label1);
			this.panelSiteBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSiteBanner.Location = new System.Drawing.Point(3, 34);
			this.panelSiteBanner.Name = "panelSiteBanner";
			this.panelSiteBanner.Size = new System.Drawing.Size(996, 24);
			this.panelSiteBanner.TabIndex = 39;
			//
			// labelShowAlerts
			//
			this.labelShowAlerts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelShowAlerts.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelShowAlerts.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Underline);
			this.labelShowAlerts.ForeColor = System.Drawing.Color.Red;
			this.labelShowAlerts.Image = ((System.Drawing.Image)(resources.GetObject("labelShowAlerts.Image")));
			this.labelShowAlerts.Location = new System.Drawing.Point(641, 0);
			this.labelShowAlerts.Name = "labelShowAlerts";
			this.labelShowAlerts.Size = new System.Drawing.Size(231, 24);
			this.labelShowAlerts.TabIndex = 39;
			this.labelShowAlerts.Text = "Alert emails failed to send - click for details";
			this.labelShowAlerts.Visible = false;
			this.labelShowAlerts.Click += new System.EventHandler(this.labelShowAlerts_Click);
			//
			// labelSiteBanner
			//
			this.labelSiteBanner.AutoSize = true;
			this.labelSiteBanner.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSiteBanner.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelSiteBanner.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelSiteBanner.Location = new System.Drawing.Point(109, 4);
			this.labelSiteBanner.Name = "labelSiteBanner";
			this.labelSiteBanner.Size = new System.Drawing.Size(124, 16);
			this.labelSiteBanner.TabIndex = 38;
			this.labelSiteBanner.Text = "<No site selected>";
			this.labelSiteBanner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSiteBanner.Click += new System.EventHandler(this.labelSiteBanner_Click);
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Location = new System.Drawing.Point(6, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 16);
			this.label1.TabIndex = 37;
			this.label1.Text = "Monitored Site:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// toolbar
			//
			this.toolbar.CanAutoHide = false;
			this.toolbar.CanCustomize = false;
			this.toolbar.CanDockBottom = false;
			this.toolbar.CanDockLeft = false;
			this.toolbar.CanDockRight = false;
			this.toolbar.CanDockTab = false;
			this.toolbar.CanDockTop = false;
			this.toolbar.CanReorderTabs = false;
			this.toolbar.CanUndock = false;
			this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbar.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.toolbar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.toolbar.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonChangeSite,
            this.buttonEditSite,
            this.buttonOptions,
            this.buttonPause,
            this.buttonResume,
            this.buttonForce,
            this.buttonPingNow,
            this.buttonExplainMetrics});
			this.toolbar.Location = new System.Drawing.Point(3, 3);
			this.toolbar.Name = "toolbar";
			this.toolbar.RoundCorners = false;
			this.toolbar.Size = new System.Drawing.Size(996, 31);
			this.toolbar.Stretch = true;
			this.toolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.toolbar.TabIndex = 20;
			this.toolbar.TabStop = false;
			this.toolbar.Text = "Gather Once";
			//
			// buttonChangeSite
			//
			this.buttonChangeSite.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonChangeSite.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonChangeSite.Icon")));
			this.buttonChangeSite.Name = "buttonChangeSite";
			this.buttonChangeSite.ShowSubItems = false;
			this.buttonChangeSite.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
			this.buttonChangeSite.Text = "Select Monitored Site";
			this.buttonChangeSite.Tooltip = "Specify a SharePoint site to monitor";
			this.buttonChangeSite.Click += new System.EventHandler(this.buttonChangeSite_Click);
			//
			// buttonItem1
			//
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.Text = "buttonItem1";
			//
			// buttonEditSite
			//
			this.buttonEditSite.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonEditSite.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonEditSite.Icon")));
			this.buttonEditSite.Name = "buttonEditSite";
			this.buttonEditSite.Text = "Edit Current Site";
			this.buttonEditSite.Click += new System.EventHandler(this.buttonEditSite_Click);
			//
			// buttonOptions
			//
			this.buttonOptions.BeginGroup = true;
			this.buttonOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonOptions.Icon")));
			this.buttonOptions.Name = "buttonOptions";
			this.buttonOptions.Text = "Monitoring and Alerting Options";
			this.buttonOptions.Tooltip = "Set options that control monitoring and alerting";
			this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
			//
			// buttonPause
			//
			this.buttonPause.BeginGroup = true;
			this.buttonPause.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonPause.Enabled = false;
			this.buttonPause.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonPause.Icon")));
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Text = "Pause";
			this.buttonPause.Tooltip = "Pause collection of performance data for the graphs";
			this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
			//
			// buttonResume
			//
			this.buttonResume.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonResume.Enabled = false;
			this.buttonResume.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonResume.Icon")));
			this.buttonResume.Name = "buttonResume";
			this.buttonResume.Text = "Resume";
			this.buttonResume.Tooltip = "Resume the collection of performance data for the graphs";
			this.buttonResume.Click += new System.EventHandler(this.buttonResume_Click);
			//
			// buttonForce
			//
			this.buttonForce.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonForce.Enabled = false;
			this.buttonForce.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonForce.Icon")));
			this.buttonForce.Name = "buttonForce";
			this.buttonForce.Text = "Collect Now";
			this.buttonForce.Tooltip = "Force a one time collection of all data";
			this.buttonForce.Click += new System.EventHandler(this.buttonForce_Click);
			//
			// buttonPingNow
			//
			this.buttonPingNow.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonPingNow.Enabled = false;
			this.buttonPingNow.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonPingNow.Icon")));
			this.buttonPingNow.Name = "buttonPingNow";
			this.buttonPingNow.Text = "Ping Site Now";
			this.buttonPingNow.Tooltip = "Ping SharePoint site now to check its response time";
			this.buttonPingNow.Click += new System.EventHandler(this.buttonPingNow_Click);
			//
			// buttonExplainMetrics
			//
			this.buttonExplainMetrics.BeginGroup = true;
			this.buttonExplainMetrics.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonExplainMetrics.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonExplainMetrics.Icon")));
			this.buttonExplainMetrics.Name = "buttonExplainMetrics";
			this.buttonExplainMetrics.Text = "Help";
			this.buttonExplainMetrics.Tooltip = "Explain each of the graphs and what to do with the data displayed";
			this.buttonExplainMetrics.Click += new System.EventHandler(this.buttonExplainMetrics_Click);
			//
			// Form_Main
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1002, 719);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(900, 690);
			this.Name = "Form_Main";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Melretro SharePoint performance monitor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
			this.Resize += new System.EventHandler(this.Form_Main_Resize);
			this.contextMenuList.ResumeLayout(false);
			this.groupServer.ResumeLayout(false);
			this.groupPanel5.ResumeLayout(false);
			this.groupPanel3.ResumeLayout(false);
			this.groupPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeDiskTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMemoryPagesPerSec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCPU)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMemory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeMemory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartDiskSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureServer)).EndInit();
			this.groupIIS.ResumeLayout(false);
			this.groupPanel2.ResumeLayout(false);
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartRequests)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartAspRequests)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureIis)).EndInit();
			this.groupSharePoint.ResumeLayout(false);
			this.groupPanel7.ResumeLayout(false);
			this.groupPanel6.ResumeLayout(false);
			this.groupPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartConnections)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartResponseTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSite)).EndInit();
			this.contextMenuResults.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.contextMenuNotify.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelDetails.ResumeLayout(false);
			this.panelSiteBanner.ResumeLayout(false);
			this.panelSiteBanner.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			
	}
}

}
