/*
 * Runs the main window of a monitor for a single site: it fills the server, IIS and site dashboard
 * panels, drives the tray icon, and sends alerts. OnLoad runs the startup checks, reads the
 * options and sizes the graph store. The first OnActivated then loads the most recent site from
 * the MRU list, resets the dashboard and starts collection. Minimizing, closing and the tray menu
 * pause or resume a background details collector and decide whether the process lives on in the
 * tray. Alert checks compare the new AlertData state with the previous one to pick balloons and
 * icons, and e-mail goes out on a worker thread that reports failures back through a label updated
 * on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melretro.PointCheckCore;
using Melretro.SQLhealthCheck.Core;
using Melretro.SQLhealthCheck.Core.Drawing;
using System.Management;

namespace Melretro.PointCheck
{
    public partial class Form_Main : Form
    {
        #region Fields

        /// <summary>
        /// Set by the explicit exit paths (File Exit, tray Exit, failed startup, cancelled welcome
        /// dialog) so that FormClosing ends the details thread instead of offering to keep running
        /// in the tray.
        /// </summary>
        private bool _exiting = false;
        /// <summary>
        /// Set in the Resize handler when a minimize also hides the taskbar button, and cleared
        /// when the window is restored or minimized normally.
        /// </summary>
        private bool minimizedToSystemTray = false;
        private bool _serverError = false;
        private bool _iisError = false;
        private bool _siteError = false;
        /// <summary>
        /// True only while CloseApp runs, so that a minimize it triggers with tray minimizing
        /// turned off leaves ShowInTaskbar false in the Resize handler.
        /// </summary>
        private bool _closingApp = false;
        /// <summary>
        /// SendAlertEmail fills these four fields on the UI thread before starting the mail thread,
        /// and SendEmailWorker reads them. The worker writes the error message, and
        /// labelShowAlerts_Click shows it.
        /// </summary>
        private string _alertEmailTitle;
        private string _alertEmailBody;
        private string[] _alertEmailRecipients;
        private string _alertEmailErrorMessage;
        /// <summary>
        /// Holds one Icon per image in imageListSmall, built by InitializeStatusIcons;
        /// UpdateNotifyIcon indexes into it by position.
        /// </summary>
        private Icon[] notifyIconList;
        private GraphData _graphData;
        private string _serverPopup = "";
        private string _iisPopup = "";
        private string _sitePopup = "";
        private DetailsWorkerThread _detailsThread;
        private bool threadWasRunning = false;
        private bool graphInProgress = false;
        private bool pingInProgress = false;
        private bool alertInProgress = false;
        /// <summary>
        /// Stays at MinValue until the window is first minimized to the tray; the Resize handler
        /// stamps it each time that happens.
        /// </summary>
        private DateTime _timeMinimized = DateTime.MinValue;
        /// <summary>
        /// Lets OnActivated run its startup work only once, although activation fires every time
        /// the window gains focus.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// Serialises balloon displays made by ShowBalloonToolTip.
        /// </summary>
        private object alertLock = new object();
        /// <summary>
        /// A value of -1 means no icon has been assigned yet, so the next UpdateNotifyIcon call
        /// always sets one; InitializeResultsPane resets it to force a refresh when the target
        /// changes.
        /// </summary>
        private int lastNotifyIconIndex = -1;
        /// <summary>
        /// lastSiteUrl and lastServer record the target last loaded by InitializeResultsPane; a
        /// mismatch with Globals.monitoredSite triggers a reset of data and graphs.
        /// </summary>
        private string lastSiteUrl = "";
        private string lastServer = "";
        private object _detailsLock = new object();
        private string _details_HostServer = "";
        private string _details_Site = "";
        private string labelStatus = "";
        private string labelLastPingTime = "";
        private string labelLastAlertTime = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTop;
        private DevComponents.DotNetBar.Controls.ReflectionLabel labelTitle;
        private DevComponents.DotNetBar.LabelX labelSubtitle;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileCloseToSystemTray;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuShowHelp;
        private System.Windows.Forms.ToolStripMenuItem menuAboutMelretroProducts;
        private System.Windows.Forms.ToolStripMenuItem menuContactTechnicalSupport;
        private System.Windows.Forms.ToolStripMenuItem menuCheckForUpdates;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuNotify;
        private System.Windows.Forms.ToolStripMenuItem menuOpenHealthCheck;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.ToolStripMenuItem contextMenuExit;
        private System.Windows.Forms.ContextMenuStrip contextMenuList;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRaiseAlerts;
        private System.Windows.Forms.ToolStripMenuItem contextMenuAddSite;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRemoveSite;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEditServer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ColumnHeader columnIcon;
        private System.Windows.Forms.ColumnHeader columnServer;
        private System.Windows.Forms.ColumnHeader columnStatus;
        private System.Windows.Forms.ColumnHeader columnIgnore;
        private System.Windows.Forms.ColumnHeader columnError;
        private System.Windows.Forms.ContextMenuStrip contextMenuResults;
        private System.Windows.Forms.ToolStripMenuItem contextMenuIgnoreServer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ImageList imageListBig;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem contextCopy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuStartServer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem contextMenuStopServer;
        private System.Windows.Forms.ToolStripMenuItem contextMenuPauseServer;
        private System.Windows.Forms.ToolStripMenuItem contextMenuResumeServer;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRestartServer;
        private DevComponents.DotNetBar.Controls.GroupPanel panelBottom;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRefresh;
        private System.Windows.Forms.ColumnHeader colServer;
        private DevComponents.DotNetBar.Controls.GroupPanel groupSharePoint;
        private DevComponents.DotNetBar.Controls.GroupPanel groupServer;
        private DevComponents.DotNetBar.Controls.GroupPanel groupIIS;
        private System.Windows.Forms.Label labelPhysicalProcessors;
        private System.Windows.Forms.Label labelLogicalProcessors;
        private System.Windows.Forms.Label labelOsVersion;
        private System.Windows.Forms.Label labelOperatingSystem;
        private System.Windows.Forms.PictureBox pictureServer;
        private System.Windows.Forms.PictureBox pictureIis;
        private System.Windows.Forms.PictureBox pictureSite;
        private System.Windows.Forms.Label labelSpSiteStatus;
        private System.Windows.Forms.Label labelSpSiteProduct;
        private System.Windows.Forms.Label labelSpSiteVersion;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEnable;
        private System.Windows.Forms.ToolStripMenuItem alertingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setMonitoringOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuConfigureEmailSettings;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Label labelMemory;
        private System.Windows.Forms.Label labelTotalVirtualMemory;
        private System.Windows.Forms.Label labelIisVersion;
        private System.Windows.Forms.Label labelIisState;
        private System.Windows.Forms.Label labelAspState;
        private System.Windows.Forms.Label labelAspVersion;
        private System.Windows.Forms.LinkLabel labelServerStatus;
        private System.Windows.Forms.LinkLabel labelIisStatus;
        private System.Windows.Forms.LinkLabel labelSiteStatus;
        private ChartFX.WinForms.Chart chartResponseTime;
        private ChartFX.WinForms.Chart chartMemory;
        private ChartFX.WinForms.Chart chartMemoryPagesPerSec;
        private ChartFX.WinForms.Gauge.RadialGauge gaugeMemory;
        private ChartFX.WinForms.Gauge.RadialGauge gaugeCPU;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private ChartFX.WinForms.Chart chartConnections;
        private DevComponents.DotNetBar.Bar toolbar;
        private DevComponents.DotNetBar.ButtonItem buttonChangeSite;
        private DevComponents.DotNetBar.ButtonItem buttonOptions;
        private DevComponents.DotNetBar.ButtonItem buttonPause;
        private DevComponents.DotNetBar.ButtonItem buttonResume;
        private DevComponents.DotNetBar.ButtonItem buttonForce;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private ChartFX.WinForms.Chart chartAspRequests;
        private System.Windows.Forms.Panel panelSiteBanner;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.ButtonItem buttonExplainMetrics;
        private DevComponents.DotNetBar.ButtonItem buttonPingNow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSiteBanner;
        private DevComponents.DotNetBar.ButtonItem buttonEditSite;
        private DevComponents.DotNetBar.LabelX labelShowAlerts;
        private DevComponents.DotNetBar.LabelX labelX8;
        private ChartFX.WinForms.Chart chartRequests;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuClearGraphs;
        private System.Windows.Forms.ToolStripMenuItem menuShowCurrentAlertInformation;
        private DevComponents.DotNetBar.LabelX labelSiteDown;
        private System.Windows.Forms.ToolStripMenuItem menuGeneralOptions;
        private System.Windows.Forms.Button buttonGetMoreFreeTools;
        private DevComponents.DotNetBar.LabelX labelDiskSpace;
        private ChartFX.WinForms.Chart chartDiskSpace;
        private DevComponents.DotNetBar.LabelX labelDiskTime;
        private ChartFX.WinForms.Gauge.RadialGauge gaugeDiskTime;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadMoreFreeTools;
        private System.Windows.Forms.ToolStripMenuItem menuLearnAboutSPDM;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.LinkLabel linkDiscoverMore;
        private System.Windows.Forms.PictureBox pictureBox1;
        private WebBrowser2 webBrowser21;

        #endregion

        #region Constructors

        /// <summary>
        /// Only the designer setup runs here; options, icons and site data wait for OnLoad and the
        /// first OnActivated.
        /// </summary>
        public Form_Main()
        {
            InitializeComponent();
            Helpers.AlignLinksOnMono(linkDiscoverMore, labelServerStatus, labelIisStatus, labelSiteStatus);
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            // Mono raises Load again for the window that ShowInTaskbar rebuilds; the program is
            // set up once, and its graph store is kept.
            if (_graphData != null)
            {
                return;
            }
            // The tray icon stays hidden until OnActivated has applied the RunInSystemTray option.
            notifyIcon1.Visible = false;
            // DateTime.CompareTo gives a positive result when the current time is later than the
            // fixed date, and the test checks for exactly 1. Check for Updates is therefore shown
            // only after that date and hidden on or before it.
            int k = DateTime.Now.CompareTo(new DateTime(2008, 11, 24));
            if (k == 1)
            {
                menuCheckForUpdates.Visible = true;
            }
            else
            {
                menuCheckForUpdates.Visible = false;
            }
            base.OnLoad(e);
            // If the startup check fails, the form closes before any options are read. _exiting is
            // set so that FormClosing takes the plain shutdown path rather than the tray prompt.
            if (Startup.GuiStartup(this, null, menuAbout) == false)
            {
                _exiting = true;
                this.Close();
                return;
            }

            // Globals.mainForm must be set before anything that calls back through it, such as
            // SetPingInProgress and AddGraphData in InitializeResultsPane.
            Globals.mainForm = this;
            Globals.ReadOptions();
            // GraphData is sized from the GraphPoints option, so it can only be built after
            // ReadOptions.
            _graphData = new GraphData(Globals.GraphPoints);
            // The icons have to exist before any UpdateNotifyIcon call indexes notifyIconList.
            InitializeStatusIcons();
            // An empty MRU list means no site has ever been chosen. A blank MonitoredSite is
            // stored so that later checks of monitoredSite.name do not meet null, then the welcome
            // dialog runs; Cancel there closes the app with _exiting set.
            if (Globals.siteMRU.Count == 0)
            {
                Globals.monitoredSite = new MonitoredSite("", "");
                Form_Welcome f = new Form_Welcome();
                DialogResult result = f.ShowDialog();
                f.Dispose();
                Application.DoEvents();
                if (result == DialogResult.Cancel)
                {
                    _exiting = true;
                    this.Close();
                }
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (firstTime)
            {
                firstTime = false;
                if (Globals.siteMRU.Count > 0)
                {
                    string address;
                    string hostServer;
                    // Entry 0 of the MRU list is treated as the current site; ParseMru splits it
                    // into the site address and its host server for ChangeSite.
                    SiteMru.ParseMru(Globals.siteMRU.Items[0], out address, out hostServer);
                    ChangeSite(address, hostServer, true);
                }

                // The dashboard is cleared and the graphs are redrawn even when no site was
                // loaded, so the panels never show stale values.
                ClearDashboard();
                UpdateGraphs();

                // Collection starts only when a site name is set; with the blank site created in
                // OnLoad the cleared dashboard stays as it is.
                if (Globals.monitoredSite.name != "")
                {
                    InitializeDashboard();
                    Application.DoEvents();
                    StartCollection();
                }

                // The tray icon's visibility now follows the option, and ClearNotifyIcon puts the
                // base icon in place.
                notifyIcon1.Visible = Globals.RunInSystemTray;
                ClearNotifyIcon();
            }
        }
        #endregion

        #region Menu Event Handlers
        private void menuFileCloseToSystemTray_Click(object sender, EventArgs e)
        {
            // this is here to make sure that graphs are not left half drawn
            // the app was closing to early and the graphs do not completely draw
            // app closes to system tray make sure workers are done
            Application.DoEvents();

            // make sure MinimizeToSystemTray and RunInSystemTray are set to true
            // we want to close to system tray but we don't want to change the values
            bool minToSystemTray = Globals.MinimizeToSystemTray;
            bool runInSystem = Globals.RunInSystemTray;
            
            // Both options are forced on so that the Resize handler, raised when WindowState
            // changes below, takes the tray branch; the saved values are put back afterwards, so
            // the user's settings are not changed.
            if (!Globals.RunInSystemTray)
            {
                Globals.RunInSystemTray = true;
            }

            if (!Globals.MinimizeToSystemTray)
            {
                Globals.MinimizeToSystemTray = true;
            }

            // The Resize handler pauses collection on the tray branch and notes whether it was
            // running, so that a restore resumes it.
            WindowState = FormWindowState.Minimized;

            // set RunInSystemTray back
            Globals.RunInSystemTray = runInSystem;
            Globals.MinimizeToSystemTray = minToSystemTray;

        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            // this is here to make sure that graphs are not left half drawn
            // the app was closing to early and the graphs do not completely draw
            Application.DoEvents();
            // _exiting is set before Close so that FormClosing skips the tray prompt. The details
            // thread is ended here as well as in FormClosing's else branch.
            _exiting = true;
            KillDetailsThread();
            Close();
        }

        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are intercepted. Other close reasons, such as a
            // Windows shutdown, pass through without a prompt and without ending the thread here.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // In tray mode, and without an explicit exit, CloseApp decides the outcome; when
                // it returns false, the close is cancelled and the window has already been
                // minimized. Every user close that goes ahead ends the details thread and hides
                // the tray icon (under Mono one still shown at the end keeps the process from
                // exiting).
                if (!_exiting && Globals.RunInSystemTray)
                {
                    if (!CloseApp())
                    {
                        e.Cancel = true;
                        return;
                    }
                    notifyIcon1.Visible = false;
                }
                else
                {
                    notifyIcon1.Visible = false;
                    KillDetailsThread();
                }
            }
        }

        // return true means kill the app
        private bool CloseApp()
        {
            // Returns true to let the close go ahead and false to keep the app alive. Every path
            // that returns true ends the details thread before returning.
            _closingApp = true;
            bool result = true;
            bool closeToTray = Globals.RunInSystemTray;

            // If the user answers No, the app closes for good. If the user answers Yes, the window
            // minimizes and the close is cancelled.
            if (closeToTray && Globals.monitoredSite == null || Globals.monitoredSite.name == "")
            {
                DialogResult answer = Messaging.ShowConfirmation(string.Format("You have not selected any sites to monitor. Do you still want to continue to keep {0} running as a system tray application?",Globals.productName));
                if (answer == DialogResult.No)
                {
                    result = true;
                    closeToTray = false;
                }
                else
                {
                    PauseDetailsCollection();
                    WindowState = FormWindowState.Minimized;
                    result = false;
                }
            }
            else if (closeToTray) // options say close to tray
            {
                // The answer starts as Yes, so when the warning dialog is turned off the app goes
                // to the tray as the options say.
                DialogResult answer = DialogResult.Yes;
                if (Globals.warnOnExit)
                {
                    Form_Warning f = new Form_Warning();
                    f.Title = Globals.productName;
                    answer = f.ShowDialog();
                    bool doNotShowAgain = f.DoNotShowAgain;
                    f.Dispose();
                    Application.DoEvents();
                    // Cancel returns at once: the window stays open and the close is cancelled by
                    // the caller.
                    if (answer == DialogResult.Cancel)
                    {
                        _closingApp = false;
                        return false;
                    }
                    // choose to do not show again
                    if (doNotShowAgain)
                    {
                        Globals.warnOnExit = false;
                        Globals.WriteOptions();
                    }
                }
                // yes changes to minimize to tray - continue
                if (answer == DialogResult.Yes)
                {
                    // The window is minimized; the Resize handler then pauses collection and
                    // applies the tray settings.
                    WindowState = FormWindowState.Minimized;
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            // Only a real close ends the details thread; on the tray path it is left paused so
            // that a restore can resume it.
            if (result)
            {
                // not going to continue
                KillDetailsThread();
            }

            _closingApp = false;
            return result;

        }

        /// <summary>
        /// Help shows the same metrics explanation dialog, modally.
        /// </summary>
        private void menuShowHelp_Click(object sender, EventArgs e)
        {
            using (Form_ExplainMetrics f = new Form_ExplainMetrics())
            {
                f.ShowDialog();
            }
        }


        private void menuAbout_Click(object sender, EventArgs e)
        {
            HelpMenu.ShowAboutForm();
        }

        /// <summary>
        /// This and the other help handlers delegate to HelpMenu, passing this form where the call
        /// takes an owner.
        /// </summary>
        private void menuSearchMelretroKnowledgeBase_Click(object sender, EventArgs e)
        {
            HelpMenu.ShowURL_SearchMelretroKnowledgeBase(this);
        }

        private void menuAboutMelretroProducts_Click(object sender, EventArgs e)
        {
            HelpMenu.ShowURL_AboutMelretroProducts(this);
        }

        private void menuContactTechnicalSupport_Click(object sender, EventArgs e)
        {
            HelpMenu.ShowURL_ContactTechnicalSupport(this);
        }

        private void menuCheckForUpdates_Click(object sender, EventArgs e)
        {
            HelpMenu.CheckForUpdates(this);
        }
        #endregion

        #region Execution
        /// <summary>
        /// When the message matching Program.startHealthCheckPrivateMessage arrives, the window is
        /// restored from a minimized state and brought forward. Every message, including that one,
        /// still reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Program.startHealthCheckPrivateMessage)
            {
                minimizedToSystemTray = false;
                WindowState = FormWindowState.Normal;
                Activate();
            }
            base.WndProc(ref m);
        }
        #endregion

        private void Form_Main_Resize(object sender, EventArgs e)
        {
            // Minimizing always calls PauseForMinimize. After that, the MinimizeToSystemTray
            // option decides between hiding into the tray with collection paused and a normal
            // taskbar minimize with collection resumed.
            if (FormWindowState.Minimized == WindowState)
            {
                // Mono raises Resize again for the window that ShowInTaskbar rebuilds; only the
                // first minimize to the tray pauses, so threadWasRunning keeps its value.
                if (minimizedToSystemTray)
                {
                    return;
                }
                PauseForMinimize();
                if (Globals.MinimizeToSystemTray)
                {
                    minimizedToSystemTray = true;
                    this.ShowInTaskbar = false;
                    // set a remember when we were minimized to help with tooltip popup
                    _timeMinimized = DateTime.Now;
                    Globals.isMinimized = true;
                    PauseDetailsCollection();

                    // The tray icon is forced visible here, even when RunInSystemTray is off, so
                    // that a hidden window can still be reopened.
                    notifyIcon1.Visible = true;
                }
                else
                {
                    Globals.isMinimized = false;
                    ResumeDetailsCollection();
                    minimizedToSystemTray = false;
                    // While CloseApp is running, the taskbar button stays hidden even on the
                    // normal minimize branch.
                    ShowInTaskbar = !_closingApp;
                }
            }
            else if (minimizedToSystemTray)
            {
                // Mono at times reports the window that ShowInTaskbar rebuilds as Normal; a window
                // in the tray goes back there until the tray icon opens it.
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                Globals.isMinimized = false;

                // if not paused
                if (buttonPause.Enabled)
                {
                    ResumeDetailsCollection();
                }

                // a request to bring the main window back to life
                RestoreAfterMinimize();
                this.ShowInTaskbar = true;
                // On restore, the tray icon goes back to following RunInSystemTray, which undoes
                // the forced visibility from the minimize branch.
                notifyIcon1.Visible = Globals.RunInSystemTray;
                minimizedToSystemTray = false;
            }
        }

        /// <summary>
        /// The tray Exit item sets _exiting before Close, so FormClosing ends the details thread.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _exiting = true;
            Close();
        }

        /// <summary>
        /// Opening from the tray menu or a double-click takes the window out of the tray, sets
        /// WindowState to Normal and takes the restore branch of Resize; it is run here too,
        /// because Mono reports the window that ShowInTaskbar rebuilt as Normal already and raises
        /// no Resize.
        /// </summary>
        private void menuOpenHealthCheck_Click(object sender, EventArgs e)
        {
            minimizedToSystemTray = false;
            this.Show();
            this.WindowState = FormWindowState.Normal;
            Form_Main_Resize(this, EventArgs.Empty);
        }

        private void SetRunAtStartup(bool runAtStartup, bool writeOptions)
        {
        }

        public static void KillStartupEntry(string name)
        {
        }

        /// <summary>
        /// Sets the icon at index 5 of notifyIconList; this runs at startup and whenever the
        /// monitored target changes.
        /// </summary>
        private void ClearNotifyIcon()
        {
            UpdateNotifyIcon(5);
        }

        /// <summary>
        /// Maps the current alert state to an icon index: Warning gives 7, Error gives 8, and any
        /// other state, including OK, gives 6.
        /// </summary>
        private void SetNotifyIcon()
        {
            int index = 6;
            if (Globals.monitoredSite.alertData.State == AlertData.AlertState.Warning)
            {
                index = 7;
            }
            else if (Globals.monitoredSite.alertData.State == AlertData.AlertState.Error)
            {
                index = 8;
            }
            UpdateNotifyIcon(index);
        }


        // only change the icon if it has to go changed
        private void UpdateNotifyIcon(int iconIndex)
        {
            // The icon is replaced only when the index differs from the last one set. A failure,
            // such as an index outside notifyIconList, is logged together with the index, the
            // minimized flag and the alert state, and is not rethrown.
            try
            {
                if (iconIndex != lastNotifyIconIndex)
                {
                    lastNotifyIconIndex = iconIndex;

                    notifyIcon1.Icon = notifyIconList[iconIndex];
                }
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat(
                    "SetNotifyIcon exception - iconIndex {0} isMinimized {1} AlertState: {2} Message: {3}", 
                    iconIndex, Globals.isMinimized, Globals.monitoredSite.alertData.State, ex.Message);
            }
        }

        /// <summary>
        /// The balloon's icon follows the alert state in the same way as SetNotifyIcon, and its
        /// text is the alert's PopupMessage.
        /// </summary>
        private void ShowBalloonToolTip()
        {
            ToolTipIcon icon = ToolTipIcon.Info;

            if (Globals.monitoredSite.alertData.State == AlertData.AlertState.Warning)
            {
                icon = ToolTipIcon.Warning;
            }
            else if (Globals.monitoredSite.alertData.State == AlertData.AlertState.Error)
            {
                icon = ToolTipIcon.Error;
            }
            lock (alertLock)
            {
                notifyIcon1.ShowBalloonTip(20, Globals.shortProductName + " Alert", Globals.monitoredSite.alertData.PopupMessage, icon);
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            menuOpenHealthCheck_Click(sender, e);
        }

        private void CheckAlertStatus()
        {
            // The previous result is kept before AlertChecker runs, so the state comparison below
            // can see what changed.
            Globals.monitoredSite.lastAlertData = Globals.monitoredSite.alertData;
            AlertData alertData = AlertChecker.CheckNow(Globals.monitoredSite);
            Globals.monitoredSite.alertData = alertData;

            // The show-alert menu item is enabled only while an alert is active.
            menuShowCurrentAlertInformation.Enabled = alertData.State != AlertData.AlertState.OK;            
            // notify icon may have changed
            SetNotifyIcon();

            // An OK state ends the method here, so returning to normal sends neither a balloon nor
            // an e-mail.
            if (alertData.State != AlertData.AlertState.OK)
            {
                // state has changed
                bool stateChanged = (alertData.State != Globals.monitoredSite.lastAlertData.State);

                // yes new alert - display a balloon icon
                // if options are set and the NotifyIcon is set to visible (keep running checked)
                if (stateChanged && notifyIcon1.Visible)
                {
                    if (Globals.alert_byPopup)
                    {
                        ShowBalloonToolTip();
                    }
                }

                // sent by email on something
                if (Globals.alert_byEmail)
                {
                    bool sendEmail = false;

                    // set the new alert time, so the "show new alerts" menu option is accurate
                    alertData.NewAlertRaised(Globals.monitoredSite.lastAlertData);

                    { 
                        // if the alert state has changed, send an email
                        if (Globals.alert_byEmailOnOverallStateChange)
                        {
                            sendEmail = stateChanged;
                        }
                        else
                        {
                            // otherwise send an email if the amount of time has passed
                            TimeSpan span = DateTime.Now.Subtract(Globals.monitoredSite.lastAlertSent);
                            if (span.TotalMinutes > Globals.alert_byEmailInterval)
                            {
                                sendEmail = true;
                                Globals.monitoredSite.lastAlertSent = DateTime.Now;
                            }
                        }

                    }

                    if (sendEmail)
                    {
                        SendAlertEmail();
                    }
                }
            }
        }

        private void SendAlertEmail()
        {
            // Each "<site>" token in the configured subject becomes the site name.
            _alertEmailTitle = Globals.alert_EmailSubject.Replace("<site>", Globals.monitoredSite.name);
            _alertEmailBody = Globals.monitoredSite.alertData.Message;
            // Recipients are split on ';' and trimmed, so "ops ; admin" becomes "ops" and "admin".
            // A trailing ';' leaves an empty final entry.
            _alertEmailRecipients = Globals.alert_EmailRecipient.Split(';');
            for (int i = 0; i < _alertEmailRecipients.Length; i++)
            {
                _alertEmailRecipients[i] = _alertEmailRecipients[i].Trim();
            }

            // The SMTP send runs on a background thread so the UI does not block; being a
            // background thread, it does not keep the process alive at exit.
            ThreadStart st = new ThreadStart(SendEmailWorker);
            Thread th = new Thread(st);
            th.Name = "Pointcheck Send Email Thread";
            th.IsBackground = true;
            th.Start();
        }

        private void SendEmailWorker()
        {
            try
            {
                // Missing SMTP settings are raised as an exception so that the catch block shows
                // its message through the same error label as any other failure.
                if (Globals.smtpConfiguration == null)
                {
                    throw new Exception("Email settings not configured. Configure email settings from Options->Configure Email Settings");
                }

                SmtpProcessor.NotificationStatus status = Melretro.PointCheckCore.SmtpProcessor.SendEmail(_alertEmailTitle, _alertEmailBody, _alertEmailRecipients, Globals.smtpConfiguration);
                // On success the error label is hidden and the stored message is cleared. On
                // failure SmtpProcessor.SendErrorMessage is logged and stored, and the label is
                // shown.
                if (status == SmtpProcessor.NotificationStatus.Success)
                {
                    SetLabelShowAlertsVisible(false);
                    _alertEmailErrorMessage = "";
                }
                else
                {
                    Melretro.PointCheckCore.CoreGlobals.traceLog.ErrorFormat("SendEmail failed: Error: {0}", SmtpProcessor.SendErrorMessage);
                    _alertEmailErrorMessage = string.Format("Error: {0} ", SmtpProcessor.SendErrorMessage);
                    SetLabelShowAlertsVisible(true);
                }
            }
            catch (Exception ex)
            {
                Melretro.PointCheckCore.CoreGlobals.traceLog.ErrorFormat("SendEmail failed: Error: {0}", ex);
                _alertEmailErrorMessage = string.Format("Error: {0} ", Helpers.GetCombinedExceptionText(ex));
                SetLabelShowAlertsVisible(true);
                return;
            }
        }

        /// <summary>
        /// Called from the mail thread. When InvokeRequired is true, BeginInvoke queues the same
        /// call on the UI thread without waiting, and the label is changed only there.
        /// </summary>
        public void SetLabelShowAlertsVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new SetLabelShowAlertsVisibleDelegate(SetLabelShowAlertsVisible), new object[] { visible });
            }
            else
            {
                labelShowAlerts.Visible = visible;
            }
        }

        private void labelShowAlerts_Click(object sender, EventArgs e)
        {
            // The message is null if no send has run yet; a placeholder text is shown in that
            // case.
            if (_alertEmailErrorMessage == null)
            {
                _alertEmailErrorMessage = "Unknown error";
            }
            Form_EmailError f = new Form_EmailError(_alertEmailErrorMessage);
            DialogResult answer = f.ShowDialog();
            f.Dispose();
            // Yes in the error dialog turns e-mail alerting off and saves the options. The label
            // is hidden whatever the answer.
            if (answer == DialogResult.Yes)
            {
                Globals.alert_byEmail = false;
                Globals.WriteOptions();
            }

            labelShowAlerts.Visible = false;
        }

        /// <summary>
        /// check for new site or computer and
        /// gather data or set MOM button
        /// </summary>
        /// <returns>result of gatherer.computer data - might want to stop
        /// if not retrieved</returns>
        private bool InitializeResultsPane()
        {
            // The result is true only when computer data for the host was gathered successfully,
            // or when an existing computer data record did not fail on a site-only change; every
            // other path returns false.
            bool result = false;

            ComputerData _computerData = null;
            SiteData _siteData = null;
            PingData _pingData = null;
            // Resetting the cached index makes the next icon update always assign an icon after a
            // change of target.
            lastNotifyIconIndex = -1;
      
              
                // With no site chosen, every timestamp, graph series and dashboard panel is reset
                // to its empty state, and no alert check runs.
                if (Globals.monitoredSite == null)
                {
                    // no site chosen
                    result = false;
                    labelSiteBanner.Text = "<No Site Selected>";
                    lastSiteUrl = "";
                    lastServer = "";
                    SetLastGraphSnapshot(null);
                    SetLastPingTime(null);
                    SetLastAlertTime(null);
                    _graphData.ResetAll();
                    ResetAllGraphs();
                    ClearDashboard();
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;

                    string siteName = Globals.monitoredSite.name;
                    string hostServer = Globals.monitoredSite.hostServer;
                    // The target counts as changed when either the server or the site differs from
                    // the last one loaded. A new MonitoredSite is then created, which drops all
                    // data gathered for the old target.
                    if (lastServer != hostServer || lastSiteUrl != siteName)
                    {  // change server and site
                        ClearNotifyIcon();
                        Globals.monitoredSite = new MonitoredSite(siteName, hostServer);
                        lastServer = hostServer;
                        lastSiteUrl = siteName;

                        // Performance counters, graph data and timestamps are all reset before new
                        // data is gathered, so that no point from the previous target is plotted
                        // against the new one.
                        DetailsGatherer.ResetPerfCounters();

                        _graphData.ResetAll();
                        ResetAllGraphs();
                        UpdateGraphs();
                        SetLastGraphSnapshot(null);
                        SetLastPingTime(null);
                        SetLastAlertTime(null);
                        Globals.monitoredSite.pingData = null;
                        // Graph updates are unpaused for the new target.
                        Globals.pauseGraphs = false;
                        InitializeDashboard();
                        Application.DoEvents();
                        // Computer data is gathered first. Site data is only requested when the
                        // server was reachable; otherwise an empty SiteData is used so that the
                        // dashboard updates still receive an object.
                        _computerData = Gatherer.GetComputerData(hostServer, false);
                        UpdateComputerDashboard(_computerData);
                        Application.DoEvents();
                        if (!_computerData.gatherFailed)
                        {
                            result = true;
                            _siteData = Gatherer.GetSiteData(siteName, hostServer, false);
                        }
                        else
                        {
                            _siteData = new SiteData(siteName, hostServer);
                        }
                        Globals.mainForm.SetPingInProgress(true);
                        // A single ping runs and adds one graph point, so the graphs start with
                        // one sample after the switch.
                        _pingData = DetailsGatherer.GetPingData(siteName, hostServer);
                        // make only one call to graph data when switching site and server
                        // gathering IIS data may have taken a lot of time
                        Globals.mainForm.AddGraphData(null, _pingData);
                        Globals.mainForm.SetPingInProgress(false);
                        // The gathered data is stored on the new MonitoredSite before the IIS and
                        // site panels are drawn from it.
                        Globals.monitoredSite.computerData = _computerData;
                        Globals.monitoredSite.siteData = _siteData;
                        Globals.monitoredSite.pingData = _pingData;
                        UpdateIISDashboard(_computerData, _siteData);
                        UpdateSiteDashboard(_computerData, _siteData, _pingData);

                    }
                    else if (lastSiteUrl != siteName)
                    {
                        // switching sites - assume server stays the same
                        ClearNotifyIcon();
                        lastServer = hostServer;
                        lastSiteUrl = siteName;
                        InitializeSiteDashboard(hostServer, siteName);
                        // On this branch the existing computer data is reused, and its gather
                        // result decides the return value; when it is null, the result stays
                        // false.
                        if (Globals.monitoredSite.computerData != null)
                        {
                            result = !Globals.monitoredSite.computerData.gatherFailed;
                        }
                        SetLastPingTime(null);
                        Globals.monitoredSite.pingData = null;
                        // Only the site graph series are reset here; the server series keep their
                        // history.
                        _graphData.ResetSiteOnly();
                        ResetSiteGraphs();
                        UpdateGraphs();
                        labelSiteBanner.Text = Globals.monitoredSite.name + " (" + Globals.monitoredSite.hostServer + ")";
                    }

                    // The alert check runs after every switch, so the tray icon and alert menu
                    // reflect the newly loaded data.
                    CheckAlertStatus();
                    this.Cursor = Cursors.Default;
                }
            
            return result;
        }

        private void InitializeStatusIcons()
        {
            // Each image in imageListSmall is converted to an icon through GetHicon, and the icons
            // are stored in the same order as the images.
            notifyIconList = new Icon[imageListSmall.Images.Count];
            for (int i = 0; i < imageListSmall.Images.Count; i++)
            {
                using (Bitmap b = new Bitmap(imageListSmall.Images[i]))
                {
                    IntPtr ptr = b.GetHicon();
                    using (Icon icon = Icon.FromHandle(ptr))
                    {
                        // icon that will be used to set NotifyIcon
                        notifyIconList[i] = icon;
                    }
                }
            }
        }

        #region Dashboard
        /// <summary>
        /// Clear everything
        /// </summary>
        private void ClearDashboard()
        {
            // The Clear methods blank every field, while the Initialize methods below write
            // "Loading..." into the key fields and show the host name in capitals. A LinkArea of
            // (0, 0) turns off the link on the status labels.
            labelSiteBanner.Text = "<No Site Selected>";
            ClearComputerDashboard();
            ClearIISDashboard();
            ClearSiteDashboard();
        }

        private void ClearComputerDashboard()
        {
            // The image list is indexed by the DashboardIcons.None value cast to int.
            pictureServer.Image = imageListBig.Images[(int)DashboardIcons.None];
            labelServerStatus.Text = "";
            ClearStatusLink(labelServerStatus);
            _serverPopup = "";
            labelServerName.Text = "";
            labelOperatingSystem.Text = "";
            labelOsVersion.Text = "";
            labelPhysicalProcessors.Text = "";
            labelLogicalProcessors.Text = "";
            // reset color black
            labelOsVersion.ForeColor = Color.Black;
            labelMemory.Text = "";
            labelTotalVirtualMemory.Text = "";
        }

        private void ClearIISDashboard()
        {

            pictureIis.Image = imageListBig.Images[(int)DashboardIcons.None];
            labelIisStatus.Text = "";
            _iisPopup = "";
            ClearStatusLink(labelIisStatus);
            labelIisVersion.Text = "";
            labelIisState.Text = "";
            labelAspState.Text = "";
            labelAspVersion.Text = "";
            SetLabelFont(labelIisState, false);
        }

        private void ClearSiteDashboard()
        {
            pictureSite.Image = imageListBig.Images[(int)DashboardIcons.None];
            labelSiteStatus.Text = "";
            _sitePopup = "";
            ClearStatusLink(labelSiteStatus);
            labelSiteDown.Visible = false;
            labelSpSiteProduct.Text = "";
            labelSpSiteVersion.Text = "";
            labelSpSiteStatus.Text = "";
            SetLabelFont(labelSpSiteVersion, false);
        }

        private void InitializeDashboard()
        {
            // The banner shows the site followed by its host in brackets.
            string siteName = Globals.monitoredSite.name;
            string hostServer = Globals.monitoredSite.hostServer;
            labelSiteBanner.Text = siteName + " (" + hostServer + ")";
            InitializeComputerDashboard(siteName, hostServer);
            InitializeIISDashboard(siteName, hostServer);
            InitializeSiteDashboard(siteName, hostServer);
        }

        private void InitializeComputerDashboard(string siteName, string hostServer)
        {
            pictureServer.Image = imageListBig.Images[(int)DashboardIcons.None];
            labelServerStatus.Text = "Loading...";
            ClearStatusLink(labelServerStatus);
            _serverPopup = "";
            labelServerName.Text = hostServer.ToUpper();
            labelOperatingSystem.Text = "";
            labelOsVersion.Text = "Loading...";
            labelPhysicalProcessors.Text = "";
            labelLogicalProcessors.Text = "";
            // reset color black
            labelOsVersion.ForeColor = Color.Black;
            labelMemory.Text = "";
            labelTotalVirtualMemory.Text = "";
        }

        private void InitializeIISDashboard(string siteName, string hostServer)
        {
            pictureIis.Image = imageListBig.Images[(int)DashboardIcons.None];
            labelIisStatus.Text = "Loading...";
            _iisPopup = "";
            ClearStatusLink(labelIisStatus);
            labelIisVersion.Text = "";
            labelIisState.Text = "Loading...";
            labelAspState.Text = "";
            labelAspVersion.Text = "";
            SetLabelFont(labelIisState, false);
        }


        private void InitializeSiteDashboard(string siteName, string hostServer)
        {
            pictureSite.Image = imageListBig.Images[(int)DashboardIcons.None];
            labelSiteStatus.Text = "Loading...";
            _sitePopup = "";
            ClearStatusLink(labelSiteStatus);
            labelSiteDown.Visible = false;
            labelSpSiteProduct.Text = "";
            labelSpSiteVersion.Text = "Loading...";
            labelSpSiteStatus.Text = "";
            SetLabelFont(labelSpSiteVersion, false);
        }

        private void UpdateDashboard()
        {
            // If no computer data exists yet, an empty ComputerData for the host is stored, so
            // UpdateComputerDashboard never receives null.
            if (Globals.monitoredSite.computerData == null)
            {
                Globals.monitoredSite.computerData = new ComputerData(Globals.monitoredSite.hostServer);
            }
            UpdateComputerDashboard(Globals.monitoredSite.computerData);
        }



        #endregion
    }
}
