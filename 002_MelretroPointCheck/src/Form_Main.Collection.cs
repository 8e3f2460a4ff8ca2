/*
 * Turns the monitored site's collected data into the main window: three status panels for server,
 * IIS and site, a set of charts and gauges, and the buttons that control a background collector. A
 * DetailsWorkerThread gathers the data. Its entry points here are AddGraphData and
 * NewDataAvailable, which move onto the UI thread and take _detailsLock before touching
 * _graphData. NewDataAvailable then redraws the charts through UpdateGraphs and the three panels
 * from Globals.monitoredSite. StartDetailsCollection ties the collector and graph history to the
 * current site and host, resetting history when either changes. The pause, resume, force, ping and
 * options handlers drive the same worker and keep the buttons in step through
 * SetDetailsButtonStatus.
 */
using System;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Win32;
using eWeek.TracerX;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    public partial class Form_Main : System.Windows.Forms.Form
    {
        #region update dashboard fields
        /// <summary>
        /// Fills the server panel from one ComputerData snapshot. A failed gather wins over any
        /// alert: it shows the error icon and a red message spread over four labels. Otherwise a
        /// nonzero computerState in the site's alert data gives a warning, and the plain case shows
        /// OK and clears the popup. A null snapshot leaves the panel as it was.
        /// </summary>
        private void UpdateComputerDashboard(ComputerData computerData)
        {
            try
            {
                if (computerData == null)
                {
                    return;
                }

                // goodStatus stays false in every branch except the plain OK one, and that flag
                // alone decides whether the status text becomes a clickable link.
                bool goodStatus = false;
                IconIndex icon = IconIndex.Unknown;

                labelServerName.Text = computerData.name.ToUpper();

                if (computerData.gatherFailed)
                {
                    labelServerStatus.Text = "Server is unreachable";
                    // _serverPopup and _serverError are read later by
                    // labelServerStatus_LinkClicked: the text is the message shown, and the flag
                    // picks an error box over a warning box.
                    _serverPopup = computerData.errorMessage;
                    _serverError = true;

                    labelOperatingSystem.Text = "";
                    labelOsVersion.Text = "Server data is unavailable.";
                    // The failure message is split across the detail labels so it reads as one
                    // centred red paragraph where the server details would normally be.
                    labelPhysicalProcessors.Text = "Melretro SharePoint performance";
                    labelLogicalProcessors.Text = "monitor was unable to connect";
                    labelMemory.Text = "to the server.";

                    SetLabelFont(labelOsVersion, true);
                    SetLabelFont(labelPhysicalProcessors, true);
                    SetLabelFont(labelLogicalProcessors, true);
                    SetLabelFont(labelMemory, true);
                    labelTotalVirtualMemory.Text = "";

                    icon = IconIndex.Error;
                }
                else
                {
                    // Alert data may not have been collected yet, and a null value counts as no
                    // alert.
                    if (Globals.monitoredSite.alertData != null
                        && Globals.monitoredSite.alertData.computerState != 0)
                    {
                        goodStatus = false;
                        icon = IconIndex.Warning;
                        labelServerStatus.Text = "Server is experiencing high levels of activity";
                        _serverPopup = Globals.monitoredSite.alertData.computerMessage;
                        _serverError = false;

                    }
                    else
                    {
                        goodStatus = true;
                        icon = IconIndex.OK;
                        labelServerStatus.Text = "Server is OK";
                        _serverPopup = "";
                    }

                    labelOperatingSystem.Text = computerData.operatingSystem;

                    labelOsVersion.Text = computerData.GetVersionString();
                    labelLogicalProcessors.Text = "Logical Processors: " + computerData.numberOfLogicalProcessors;
                    labelPhysicalProcessors.Text = "Physical Processors: " + computerData.numberOfPhysicalProcessors;
                    labelMemory.Text = "Total Physical Memory: " + Helpers.StrFormatByteSize(computerData.totalPhysicalMemory);
                    // Virtual memory is multiplied by 1024 before formatting while physical memory
                    // is passed as is, so the two fields are treated as different units; for
                    // example a virtual value of 4194304 is formatted as 4294967296.
                    labelTotalVirtualMemory.Text = "Total Virtual Memory: " + Helpers.StrFormatByteSize(computerData.totalVirtualMemory * 1024);

                    // Resetting the fonts here undoes the red bold style that an earlier failed
                    // snapshot may have left on these labels.
                    SetLabelFont(labelOsVersion, false);
                    SetLabelFont(labelPhysicalProcessors, false);
                    SetLabelFont(labelLogicalProcessors, false);
                    SetLabelFont(labelMemory, false);
                }

                if (goodStatus)
                {
                    // A zero-length link area makes the link label behave as plain text, so
                    // nothing can be clicked when all is well.
                    ClearStatusLink(labelServerStatus);
                }
                else
                {
                    // Otherwise the whole status text becomes the link that opens the popup.
                    labelServerStatus.LinkArea = new LinkArea(0, labelServerStatus.Text.Length);
                }

                // The enum value is used directly as the image index, so the big image list must
                // hold its icons in IconIndex order.
                pictureServer.Image = imageListBig.Images[(int)icon];
            }
            catch (Exception ex)
            {
                // Errors are only traced, and whatever was written to the panel before the
                // exception stays on screen.
                CoreGlobals.traceLog.ErrorFormat("UpdateComputerDashboard: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }
        /// <summary>
        /// Switches a detail label between the red, bold, top-centred error style and the black,
        /// regular, top-left normal style, keeping Arial at 8.25 points in both.
        /// </summary>
        private void SetLabelFont(System.Windows.Forms.Label label, bool isError)
        {
            if (isError)
            {
                label.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
                label.ForeColor = Color.Red;
                label.TextAlign = ContentAlignment.TopCenter;
            }
            else
            {
                label.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
                label.ForeColor = Color.Black;
                label.TextAlign = ContentAlignment.TopLeft;
            }
        }

        /// <summary>
        /// Fills the IIS panel by checking, in order: host unreachable, IIS data failed, IIS
        /// missing, service not running, ASP.NET missing, then the IIS alert level. The first
        /// matching case sets the status text, popup and icon. For example, a running service with
        /// ASP.NET present and an iisState of 1 gives the warning icon and the alert's iisMessage.
        /// </summary>
        private void UpdateIISDashboard(ComputerData computerData, SiteData siteData)
        {
            try
            {
                if (computerData == null || siteData == null)
                {
                    return;
                }

                bool goodStatus = false;
                IconIndex icon = IconIndex.Unknown;

                // All four detail labels are blanked first so that no value from an earlier
                // snapshot survives a branch that does not set it.
                labelIisState.Text = "";
                labelIisVersion.Text = "";
                labelAspState.Text = "";
                labelAspVersion.Text = "";

                if (computerData.gatherFailed)
                {
                    labelIisStatus.Text = "IIS status is unknown";
                    _iisPopup = Globals.productName + " cannot determine the State of IIS because it can't access the host server.";
                    // An unreachable host is shown as unknown rather than failed, so the popup
                    // opens as a warning, not an error.
                    _iisError = false;

                    icon = IconIndex.Unknown;

                    labelIisState.Text = "IIS status is unavailable";
                    SetLabelFont(labelIisState, true);
                }
                else if (siteData.IIS_gatherFailed)
                {
                    labelIisStatus.Text = "Could not retrieve IIS data";
                    labelIisStatus.LinkArea = new LinkArea(0, labelIisStatus.Text.Length - 1);
                    _iisPopup = siteData.IIS_errorMessage;
                    _iisError = true;

                    icon = IconIndex.Error;

                    labelIisState.Text = "IIS data is unavailable";
                    SetLabelFont(labelIisState, true);
                }
                else if (!siteData.IIS_installed)
                {
                    labelIisStatus.Text = "IIS is not installed";
                    _iisPopup = "Internet Information Services is required on the host name to run SharePoint.";
                    _iisError = true;

                    labelIisState.Text = "IIS data is unavailable";
                    SetLabelFont(labelIisState, true);

                    icon = IconIndex.Error;
                }
                else
                {
                    labelIisState.Text = "IIS service State: " + siteData.IIS_serviceState;
                    labelIisVersion.Text = "IIS " + siteData.IIS_version;
                    SetLabelFont(labelIisState, false);

                    // The comparison is an exact, case-sensitive match on the text Running, so any
                    // other state string counts as not running.
                    if (siteData.IIS_serviceState != "Running")
                    {
                        labelIisStatus.Text = "IIS is not running";
                        _iisPopup = "The IIS service is not running. SharePoint requires that the IIS service be up and running for the SharePoint sites to be accessible.";
                        _iisError = true;
                        icon = IconIndex.Error;
                    }
                    else if (!siteData.ASP_installed)
                    {
                        labelIisStatus.Text = "IIS can not host SharePoint. Active Server Pages are not installed.";
                        _iisPopup = siteData.ASP_errorMessage;
                        _iisError = true;

                        labelAspState.Text = "ASP.NET not installed";

                        icon = IconIndex.Error;
                    }
                    else
                    {
                        labelAspState.Text = "ASP.NET version " + siteData.ASP_version;

                        // The alert level matters only once IIS is installed, running and has
                        // ASP.NET.
                        if (Globals.monitoredSite.alertData != null
                            && Globals.monitoredSite.alertData.iisState != 0)
                        {
                            goodStatus = false;
                            icon = IconIndex.Warning;
                            labelIisStatus.Text = "IIS is experiencing high levels of activity";
                            _iisPopup = Globals.monitoredSite.alertData.iisMessage;
                            _iisError = false;
                        }
                        else
                        {
                            goodStatus = true;
                            icon = IconIndex.OK;
                            labelIisStatus.Text = "IIS is OK";
                            _iisPopup = "";
                        }
                    }
                }

                if (goodStatus)
                {
                    ClearStatusLink(labelIisStatus);
                }
                else
                {
                    // Every non-OK case, including the unknown one, ends with the whole status
                    // text as a link.
                    labelIisStatus.LinkArea = new LinkArea(0, labelIisStatus.Text.Length);
                }

                pictureIis.Image = imageListBig.Images[(int)icon];
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("UpdateIISDashboard Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }

        /// <summary>
        /// Fills the SharePoint site panel. An unreachable host or a missing product is shown from
        /// SiteData alone; otherwise the result depends on the latest ping. If pingData is null at
        /// that point, the status text, popup and labels keep their previous values and only the
        /// icon is reset to Unknown.
        /// </summary>
        private void UpdateSiteDashboard(ComputerData computerData, SiteData siteData, PingData pingData)
        {
            try
            {

                if (computerData == null || siteData == null)
                {
                    return;
                }

                IconIndex icon = IconIndex.Unknown;

                if (computerData.gatherFailed)
                {
                    labelSiteStatus.Text = "SharePoint data is unknown";
                    _sitePopup = Globals.productName + " cannot determine the State of the site because it can't access the host server.";
                    _siteError = false;

                    icon = IconIndex.Unknown;

                    labelSpSiteProduct.Text = "";
                    labelSpSiteVersion.Text = "Unable to contact site";
                    SetLabelFont(labelSpSiteVersion, true);

                    labelSpSiteStatus.Text = "";
                }
                else if (!siteData.site_installed)
                {
                    labelSiteStatus.Text = "SharePoint not installed";
                    _sitePopup = "SharePoint services is not installed on the host server.";
                    _siteError = true;

                    icon = IconIndex.Error;

                    labelSpSiteProduct.Text = "";
                    labelSpSiteVersion.Text = "SharePoint not installed";
                    SetLabelFont(labelSpSiteVersion, true);

                    labelSpSiteStatus.Text = "";
                }
                else if (pingData != null)
                {
                    // A failed gather counts as down even when site_up is true, and both cases
                    // show labelSiteDown.
                    if (!pingData.site_up || pingData.site_gatherFailed)
                    {
                        labelSiteStatus.Text = "SharePoint site is not available";

                        labelSiteDown.Visible = true;

                        // With no error text the popup lists likely causes; with error text it
                        // quotes the ping error after a blank line.
                        if (string.IsNullOrEmpty(pingData.site_errorMessage))
                        {
                            _sitePopup = "The SharePoint site is not reachable at the provided URL. This may be due to IIS not running,the site being down or an incorrectly entered URL.";
                        }
                        else
                        {
                            _sitePopup = Globals.productName + " could not connect to the SharePoint site for the following reason:\r\n\r\nError: " + pingData.site_errorMessage;
                        }        

                        _siteError = true;
                        icon = IconIndex.Error;

                        // Product and version are shown only when both are known; if either is
                        // empty, the generic unknown-version line appears in red.
                        if (siteData.site_version == "" || siteData.site_product == "")
                        {
                            labelSpSiteProduct.Text = "";
                            labelSpSiteVersion.Text = "Unknown SharePoint version";
                            SetLabelFont(labelSpSiteVersion, true);
                        }
                        else
                        {
                            labelSpSiteProduct.Text = siteData.site_product;
                            labelSpSiteVersion.Text = string.Format("Release: {0} (Build {1})", siteData.site_version, siteData.site_build);
                            SetLabelFont(labelSpSiteVersion, false);
                        }

                        labelSpSiteStatus.Text = "";
                    }
                    else if (Globals.monitoredSite.alertData != null
                            && Globals.monitoredSite.alertData.siteState != 0)
                    {
                        // labelSiteDown is hidden here and in the OK case, so a later successful
                        // ping clears a banner that an earlier failure raised.
                        labelSiteDown.Visible = false;

                        icon = IconIndex.Warning;
                        labelSiteStatus.Text = "SharePoint site has very high response times.";

                        _sitePopup = Globals.monitoredSite.alertData.siteMessage;
                        _siteError = false;

                        labelSpSiteProduct.Text = siteData.site_product;

                        // Only the version is checked here, so an empty product just leaves the
                        // product label blank.
                        if (siteData.site_version != "")
                        {
                            labelSpSiteVersion.Text = string.Format("Release: {0} (Build {1})", siteData.site_version, siteData.site_build);
                        }
                        else
                        {
                            labelSpSiteVersion.Text = "Unknown SharePoint version";
                        }

                        SetLabelFont(labelSpSiteVersion, false);
                        labelSpSiteStatus.Text = "";

                    }
                    else
                    {
                        labelSiteDown.Visible = false;

                        icon = IconIndex.OK;
                        labelSiteStatus.Text = "SharePoint is OK";
                        _sitePopup = "";

                        labelSpSiteProduct.Text = siteData.site_product;

                        if (siteData.site_version != "")
                        {
                            labelSpSiteVersion.Text = string.Format("Release: {0} (Build {1})", siteData.site_version, siteData.site_build);
                        }
                        else
                        {
                            labelSpSiteVersion.Text = "Unknown SharePoint version";
                        }

                        SetLabelFont(labelSpSiteVersion, false);

                        labelSpSiteStatus.Text = "";
                    }
                }

                // Unlike the other two panels, the link depends on whether a popup message exists.
                // The OK case empties it and so has no link, while every other case that sets a
                // message does.
                if (_sitePopup != "")
                {
                    labelSiteStatus.LinkArea = new LinkArea(0, labelSiteStatus.Text.Length);
                }
                else
                {
                    ClearStatusLink(labelSiteStatus);
                }

                pictureSite.Image = imageListBig.Images[(int)icon];
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("UpdateSiteDashboard Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }
        #endregion

        /// <summary>
        /// Maps the site's state to an image index: 3 for Error, 2 for Warning, 1 for OK, and 0 for
        /// any other state.
        /// </summary>
        private int GetIconIndex(MonitoredSite ms)
        {
            int icon = 0;

            if (ms.state == MonitoredSite.State.Error)
            {
                icon = 3;
            }
            else if (ms.state == MonitoredSite.State.Warning)
            {
                icon = 2;
            }
            else if (ms.state == MonitoredSite.State.OK)
            {
                icon = 1;
            }

            return icon;
        }
        /// <summary>
        /// The three link handlers show the popup text that the matching Update method stored. They
        /// use an error box when that panel's error flag is set and a warning box otherwise.
        /// </summary>
        private void labelSiteStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_siteError)
            {
                Messaging.ShowError(_sitePopup);
            }
            else
            {
                Messaging.ShowWarning(_sitePopup);
            }
        }
        private void labelIisStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_iisError)
            {
                Messaging.ShowError(_iisPopup);
            }
            else
            {
                Messaging.ShowWarning(_iisPopup);
            }
        }
        private void labelServerStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_serverError)
            {
                Messaging.ShowError(_serverPopup);
            }
            else
            {
                Messaging.ShowWarning(_serverPopup);
            }
        }

        /// <summary>
        /// Turns a status label's link off. Mono's LinkLabel keeps the index of its focused link
        /// after that link is gone and fails at the label's next focus change, so a label that is
        /// the active control hands that on first.
        /// </summary>
        private void ClearStatusLink(LinkLabel label)
        {
            if (ActiveControl == label)
            {
                SelectNextControl(label, true, true, true, true);
            }
            label.LinkArea = new LinkArea(0, 0);
        }

        /// <summary>
        /// Binds the background collector to the site and host now in Globals.monitoredSite. A host
        /// change throws away all graph history and collection times. A site change on the same
        /// host keeps the server history, clears only the site series and makes the ping due at
        /// once. Whenever a site is named, a fresh DetailsWorkerThread is created and started, then
        /// the buttons and status are refreshed.
        /// </summary>
        private void StartDetailsCollection()
        {
            if (Globals.monitoredSite == null || Globals.monitoredSite.name == "")
            {
                // With no site to watch, a worker that is still running loses its reference and no
                // new worker is started.
                if (_detailsThread != null && _detailsThread.isStillRunning)
                {
                    _detailsThread = null;
                }
                return;
            }

            string siteFromMonitoredSite = Globals.monitoredSite.name;
            string hostServer = Globals.monitoredSite.hostServer;

            // The host is compared first, so switching host and site together takes the full reset
            // path and records the new site there.
            if (hostServer != _details_HostServer)
            {
                //This means we are selecting another server so everything gets flushed
                _details_Site = siteFromMonitoredSite;
                _details_HostServer = hostServer;

                //clear out the old info from the graphs
                _graphData.ResetAll();

                //don't know when the last ones were run now
                Globals.lastAlertCollection = DateTime.MinValue;
                Globals.lastDetailsCollection = DateTime.MinValue;
                Globals.lastPingCollection = DateTime.MinValue;

                _detailsThread = null;

                SetDetailsButtonStatus();
            }
            else if (siteFromMonitoredSite != _details_Site)
            {
                //This means we are selecting another site; don't reset the graphs but get some data right away
                _details_Site = siteFromMonitoredSite;

                // The lock keeps this reset from interleaving with AddGraphData or
                // NewDataAvailable, which read and append to the same _graphData under
                // _detailsLock.
                lock (_detailsLock)
                {
                    //don't reset the server stuff
                    _graphData.ResetSiteOnly();
                }

                //need to see the ping right away
                Globals.lastPingCollection = DateTime.MinValue;
            }

            // A new worker is created even when the site and host are unchanged, and it replaces
            // the reference to any earlier one.
            _detailsThread = new DetailsWorkerThread();
            _detailsThread.StartCollection();

            SetDetailsButtonStatus();
            UpdateStatus();
        }

        /// <summary>
        /// Stops the worker and drops the reference, after which SetDetailsButtonStatus treats
        /// collection as stopped.
        /// </summary>
        private void KillDetailsThread()
        {
            if (_detailsThread != null)
            {
                _detailsThread.Kill();
                _detailsThread = null;
            }
        }

        /// <summary>
        /// Entry point for new samples from the worker or the ping button. Off the UI thread it
        /// queues itself with BeginInvoke and returns without waiting. On the UI thread it takes
        /// the site and host from whichever argument is non-null, details first, and appends to
        /// _graphData only when they match the current selection. For example, after a switch from
        /// site A to site B, a sample still tagged A is dropped.
        /// </summary>
        public void AddGraphData(DetailsData newDetailsData, PingData newPingData)
        {
            if (this.InvokeRequired)
            {
                AddGraphDataDelegate d = new AddGraphDataDelegate(AddGraphData);
                this.BeginInvoke(d, new object[] { newDetailsData, newPingData });
            }
            else
            {
                lock (_detailsLock)
                {
                    //just make sure we're still referring to the same site and host
                    string site = "";
                    string server = "";

                    if (newDetailsData != null)
                    {
                        site = newDetailsData.siteName;
                        server = newDetailsData.serverName;
                    }
                    else if (newPingData != null)
                    {
                        site = newPingData.siteName;
                        server = newPingData.serverName;
                    }

                    // With both arguments null the names stay empty, so nothing is added unless
                    // the current selection names are also empty.
                    if (site == _details_Site
                        && server == _details_HostServer)
                    {
                        SetDetailsButtonStatus();

                        _graphData.AddItem(newDetailsData, newPingData);
                    }
                }
            }
        }
        /// <summary>
        /// Called when a collection pass has produced data. It moves to the UI thread like
        /// AddGraphData, then redraws under _detailsLock in a fixed order: alerts are checked
        /// first, then the graphs, the three panels, the last-run times and finally the buttons.
        /// </summary>
        public void NewDataAvailable()
        {
            //Invoke into the main window thread and on the main window thread update the dashboards and graphs
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new NewDataAvailableDelegate(NewDataAvailable));
            }
            else
            {
                lock (_detailsLock)
                {
                    try
                    {
                        CheckAlertStatus();

                        UpdateGraphs();

                        UpdateComputerDashboard(Globals.monitoredSite.computerData);
                        UpdateIISDashboard(Globals.monitoredSite.computerData, Globals.monitoredSite.siteData);
                        UpdateSiteDashboard(Globals.monitoredSite.computerData,
                                            Globals.monitoredSite.siteData,
                                            Globals.monitoredSite.pingData);

                        SetLastGraphSnapshot(Globals.monitoredSite.detailsData);
                        SetLastPingTime(Globals.monitoredSite.pingData);
                        SetLastAlertTime(Globals.monitoredSite.computerData);

                        SetDetailsButtonStatus();
                    }
                    catch (Exception ex)
                    {
                        // Any failure skips the remaining steps of this pass but is only traced,
                        // and the next call runs every step again.
                        CoreGlobals.traceLog.ErrorFormat("NewDataAvailable Error: {0}", Helpers.GetCombinedExceptionText(ex));
                    }
                }
            }
        }

        #region Chart methods
        /// <summary>
        /// Binds the server charts to the lists in _graphData through ListProvider and sets their
        /// starting ranges and tooltips. The gauges start at 0 on a 0 to 100 scale, and the disk
        /// chart is a bar chart fixed at 0 to 100 percent. Later updates call ReloadData on these
        /// bindings instead of rebinding.
        /// </summary>
        private void InitializeGraphs()
        {
            try
            {
                SetChartMinMax(chartAspRequests, _graphData.maxIIS_requestsPerSecond, 100);
                chartAspRequests.DataSource = new ChartFX.WinForms.DataProviders.ListProvider(_graphData.IIS_requestsPerSecond);
                chartAspRequests.ToolTipFormat = "%v application requests";

                SetChartMinMax(chartRequests, _graphData.maxIIS_requests, 1000);
                chartRequests.DataSource = new ChartFX.WinForms.DataProviders.ListProvider(_graphData.IIS_requests);
                chartRequests.ToolTipFormat = "%v Active Server page requests queued";

                SetChartMinMax(chartMemoryPagesPerSec, _graphData.maxComputer_memoryPagesPerSecond, 100);
                chartMemoryPagesPerSec.ToolTipFormat = "%v memory pages per second";
                chartMemoryPagesPerSec.DataSource = new ChartFX.WinForms.DataProviders.ListProvider(_graphData.computer_memoryPagesPerSecond);

                // chartMemory uses the pane-index overload directly with pane 0, the same pane the
                // shorter overload uses.
                SetChartMinMax(0, chartMemory, _graphData.maxComputer_memory, 2000);
                chartMemory.DataSource = new ChartFX.WinForms.DataProviders.ListProvider(_graphData.computer_memoryusage);
                chartMemory.ToolTipFormat = "%v KB %s";

                gaugeCPU.MainScale.Max = 100;
                gaugeCPU.MainScale.MaxAlwaysDisplayed = true;
                gaugeCPU.MainValue = 0;

                gaugeMemory.MainScale.Max = 100;
                gaugeMemory.MainScale.MaxAlwaysDisplayed = true;
                gaugeMemory.MainValue = 0;

                gaugeDiskTime.MainScale.Max = 100;
                gaugeDiskTime.MainScale.MaxAlwaysDisplayed = true;
                gaugeDiskTime.MainValue = 0;

                chartDiskSpace.ToolTipFormat = "%v%% of drive %l is free";
                chartDiskSpace.Gallery = ChartFX.WinForms.Gallery.Bar;
                chartDiskSpace.AxisX.Visible = true;
                chartDiskSpace.AxisY.Max = 100;
                chartDiskSpace.AxisY.Min = 0;
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("UpdateGraphs Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }

        /// <summary>
        /// Binds the two site charts in the same way. They are kept separate so that a site change
        /// can rebind them without touching the server charts.
        /// </summary>
        private void InitializeSiteGraphs()
        {
            try
            {
                SetChartMinMax(0, chartConnections, _graphData.maxSite_connections, 100);
                chartConnections.DataSource = new ChartFX.WinForms.DataProviders.ListProvider(_graphData.site_connections);
                chartConnections.ToolTipFormat = "%v %s";

                SetChartMinMax(chartResponseTime, _graphData.maxSite_responseTime, 100);
                chartResponseTime.DataSource = new ChartFX.WinForms.DataProviders.ListProvider(_graphData.site_responseTime);
                chartResponseTime.ToolTipFormat = "%v ms response time";

            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("UpdateSiteGraphs Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }

        /// <summary>
        /// Unbinds every chart and zeroes the gauges and the disk chart. A null DataSource is the
        /// signal UpdateGraphs uses to rebind, so the next update calls both initializers.
        /// </summary>
        private void ResetAllGraphs()
        {
            try
            {
                //reset all 3 sets of graphs; also reset values shown
                chartConnections.DataSource = null;
                chartResponseTime.DataSource = null;

                chartAspRequests.DataSource = null;
                chartRequests.DataSource = null;

                chartMemoryPagesPerSec.DataSource = null;
                chartMemory.DataSource = null;

                chartDiskSpace.Data.Clear();

                gaugeCPU.MainValue = 0;
                gaugeMemory.MainValue = 0;
                gaugeDiskTime.MainValue = 0;
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("ResetGraphs Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }

        /// <summary>
        /// Unbinds only the site charts, so the next UpdateGraphs reruns InitializeSiteGraphs alone
        /// while the server charts keep their history.
        /// </summary>
        private void ResetSiteGraphs()
        {
            try
            {
                // Normal site connection and respont time graphs reset
                chartConnections.DataSource = null;
                chartResponseTime.DataSource = null;

                // Need to push the datasource to the chart control for referesh.
                chartConnections.DataSourceSettings.ReloadData();
                chartResponseTime.DataSourceSettings.ReloadData();
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("ResetGraphs Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }

        /// <summary>
        /// Redraws every chart from _graphData on the UI thread, with _detailsLock held by
        /// NewDataAvailable. chartAspRequests stands for all the server charts and
        /// chartResponseTime for both site charts when deciding whether to rebind. Each axis is set
        /// again before ReloadData, because the choice of bounds depends on the current maximum.
        /// </summary>
        private void UpdateGraphs()
        {
            try
            {
                if (chartAspRequests.DataSource == null)
                {
                    InitializeGraphs();
                }

                if (chartResponseTime.DataSource == null)
                {
                    InitializeSiteGraphs();
                }

                SetChartMinMax(0, chartConnections, _graphData.maxSite_connections, 100);
                chartConnections.DataSourceSettings.ReloadData();

                SetChartMinMax(chartResponseTime, _graphData.maxSite_responseTime, 100);
                chartResponseTime.DataSourceSettings.ReloadData();

                SetChartMinMax(chartAspRequests, _graphData.maxIIS_requestsPerSecond, 100);
                chartAspRequests.DataSourceSettings.ReloadData();

                SetChartMinMax(chartRequests, _graphData.maxIIS_requests, 1000);
                chartRequests.DataSourceSettings.ReloadData();

                SetChartMinMax(chartMemoryPagesPerSec, _graphData.maxComputer_memoryPagesPerSecond, 100);
                chartMemoryPagesPerSec.DataSourceSettings.ReloadData();

                SetChartMinMax(0, chartMemory, _graphData.maxComputer_memory, 2000);
                chartMemory.DataSourceSettings.ReloadData();

                // The gauges show only the newest sample, and an empty series sets them back to 0.
                if (_graphData.computer_percentProcessorTime.Count > 0)
                {
                    gaugeCPU.MainValue = _graphData.computer_percentProcessorTime[_graphData.computer_percentProcessorTime.Count - 1];
                }
                else
                {
                    gaugeCPU.MainValue = 0;
                }

                if (_graphData.computer_memoryInUsePercentage.Count > 0)
                {
                    gaugeMemory.MainValue = _graphData.computer_memoryInUsePercentage[_graphData.computer_memoryInUsePercentage.Count - 1];
                }
                else
                {
                    gaugeMemory.MainValue = 0;
                }

                if (_graphData.computer_diskTime.Count > 0)
                {
                    gaugeDiskTime.MainValue = _graphData.computer_diskTime[_graphData.computer_diskTime.Count - 1];
                }
                else
                {
                    gaugeDiskTime.MainValue = 0;
                }

                // Drive i goes to point i of series 0, labelled with its drive name. For two
                // drives C and D with 40 and 75 percent free, points 0 and 1 get those labels and
                // values.
                int i = 0;
                foreach (DriveData d in _graphData.computer_diskFreeSpace)
                {
                    chartDiskSpace.Data.Labels[i] = d.drive;
                    chartDiskSpace.Data.Y[0, i] = d.PercentFreeSpace;
                    i++;
                }

            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("InitializeGraphs Error: {0}", Helpers.GetCombinedExceptionText(ex));
            }
        }

        /// <summary>
        /// Shorthand for pane 0.
        /// </summary>
        private void SetChartMinMax(ChartFX.WinForms.Chart chart, double maxValueSeen, double forcedTop)
        {
            SetChartMinMax(0, chart, maxValueSeen, forcedTop);
        }

        /// <summary>
        /// Sets a chart pane's Y axis from the largest value seen so far. At zero or below, the
        /// axis is pinned from 0 to forcedTop; for example chartRequests with no data spans 0 to
        /// 1000. Any positive maximum sets both bounds to Double.MinValue instead of the fixed
        /// range.
        /// </summary>
        private void SetChartMinMax(int paneIndex, ChartFX.WinForms.Chart chart, double maxValueSeen, double forcedTop)
        {
            if (chart.Panes.Count < paneIndex)
                return;

            if (maxValueSeen <= 0)
            {
                chart.Panes[paneIndex].AxisY.Min = 0;
                chart.Panes[paneIndex].AxisY.Max = forcedTop;
            }
            else
            {
                chart.Panes[paneIndex].AxisY.Min = Double.MinValue;
                chart.Panes[paneIndex].AxisY.Max = Double.MinValue;
            }
        }

        #endregion

        #region buttons -- details, pings, alerts
        /// <summary>
        /// Both pause and resume forward to the worker and do nothing when no worker exists.
        /// </summary>
        private void PauseDetailsCollection()
        {
            if (_detailsThread != null)
            {
                _detailsThread.Pause();
            }
        }
        private void ResumeDetailsCollection()
        {
            if (_detailsThread != null)
            {
                _detailsThread.Resume();
            }
        }
        /// <summary>
        /// Keeps the four buttons consistent with the worker. With no worker, only Resume is
        /// enabled, and it starts one. With a worker, Globals.pauseGraphs chooses between Pause
        /// alone and Resume plus Force, and Ping Now is always available. For example, a paused
        /// worker enables Resume, Force and Ping Now but not Pause.
        /// </summary>
        private void SetDetailsButtonStatus()
        {
            if (_detailsThread == null)
            {
                buttonResume.Enabled = true;
                buttonPause.Enabled = false;
                buttonForce.Enabled = false;
                buttonPingNow.Enabled = false;
            }
            else
            {
                buttonPause.Enabled = !Globals.pauseGraphs;
                buttonResume.Enabled = Globals.pauseGraphs;
                buttonForce.Enabled = Globals.pauseGraphs;
                buttonPingNow.Enabled = true;
            }
        }

        /// <summary>
        /// Records in threadWasRunning whether the worker was active before minimizing, and pauses
        /// it only in that case. RestoreAfterMinimize reads the same flag, so it must follow this
        /// call, and a worker the user had already paused stays paused after restore.
        /// </summary>
        private void PauseForMinimize()
        {
            if (_detailsThread != null)
            {
                threadWasRunning = !_detailsThread.isPaused;
                if (threadWasRunning)
                {
                    PauseDetailsCollection();
                }
            }
        }

        private void RestoreAfterMinimize()
        {
            if (_detailsThread != null)
            {
                if (threadWasRunning)
                {
                    ResumeDetailsCollection();
                }
            }
        }

        /// <summary>
        /// The button is disabled before anything else, and the progress indicators are turned off
        /// because collection is now paused.
        /// </summary>
        private void buttonPause_Click(object sender, EventArgs e)
        {
            buttonPause.Enabled = false;

            PauseDetailsCollection();
            SetDetailsButtonStatus();

            SetGraphInProgress(false);
            SetPingInProgress(false);
            SetAlertInProgress(false);

            UpdateStatus();
        }

        /// <summary>
        /// Resumes an existing worker, or starts collection from scratch when there is none, for
        /// example after KillDetailsThread.
        /// </summary>
        private void buttonResume_Click(object sender, EventArgs e)
        {
            buttonResume.Enabled = false;

            UpdateStatus();

            if (_detailsThread != null)
            {
                ResumeDetailsCollection();
                SetDetailsButtonStatus();
            }
            else
            {
                lastServer = "";
                lastSiteUrl = "";

                StartCollection();
            }
        }

        /// <summary>
        /// Asks the worker for one immediate pass. The button stays disabled until
        /// SetDetailsButtonStatus runs again, which AddGraphData and NewDataAvailable do when data
        /// arrives.
        /// </summary>
        private void buttonForce_Click(object sender, EventArgs e)
        {
            buttonForce.Enabled = false;
            if (_detailsThread != null)
            {
                _detailsThread.ForceOneTimeCollection();
            }
        }

        /// <summary>
        /// Pings on the UI thread, so the window waits with a wait cursor until GetPingData
        /// returns. A result is stored on the monitored site and added to the graphs directly,
        /// since AddGraphData is already on the UI thread. A failed result is also copied into
        /// siteData. NewDataAvailable then redraws the panels before a message box reports the
        /// outcome. A null result changes nothing and shows no message.
        /// </summary>
        private void buttonPingNow_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Globals.mainForm.SetPingInProgress(true);
            PingData pingData = DetailsGatherer.GetPingData(Globals.monitoredSite.name, Globals.monitoredSite.hostServer);

            Globals.mainForm.SetPingInProgress(false);
            this.Cursor = Cursors.Default;

            if (pingData != null)
            {
                Globals.monitoredSite.pingData = pingData;

                Globals.mainForm.AddGraphData(null, pingData);

                // The failure is copied into siteData so that it agrees with the ping before the
                // panels are redrawn.
                if (pingData.site_gatherFailed)
                {
                    Globals.monitoredSite.siteData.site_up = false;
                    Globals.monitoredSite.siteData.site_gatherFailed = true;
                    Globals.monitoredSite.siteData.site_errorMessage = pingData.site_errorMessage;
                }

                Globals.mainForm.NewDataAvailable();

                if (pingData.site_gatherFailed)
                {
                    string pingFailed = string.Format("{0} was unable to connect to the SharePoint site \'{1}\'." +
                                                      "\r\n\r\n" +
                                                      "Error: {2}",
                                                      Globals.productName, 
                                                      Globals.monitoredSite.name,
                                                      pingData.site_errorMessage);

                    Messaging.ShowError(pingFailed, "Ping Site Now");
                }
                else
                {
                    string pingSuccessful = string.Format("Ping of \'{0}\' was successful. The site responded in {1} ms.",
                                                          Globals.monitoredSite.name, pingData.site_responseTime);

                    Messaging.ShowInformation(pingSuccessful, "Ping Site Now");                    
                }
            }
        }

        private void menuConfigureEmailSettings_Click(object sender, EventArgs e)
        {
            using (Form_ConfigureEmail form = new Form_ConfigureEmail())
            {
                form.ShowDialog();
            }
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            EditOptions();
        }

        private void setMonitoringOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditOptions();
        }

        /// <summary>
        /// The dialog writes the new intervals straight into Globals, so the old values are
        /// captured first. The worker's timer is reset only on OK, and only if one of the three
        /// intervals changed.
        /// </summary>
        private void EditOptions()
        {
            int oldPingSeconds = Globals.schedulePingInterval;
            int oldAlertSeconds = Globals.scheduleAlertsInterval;
            int oldDetailsSeconds = Globals.scheduleDetailsInterval;

            Form_MonitoringOptions form = new Form_MonitoringOptions();
            DialogResult result = form.ShowDialog();
            form.Dispose();

            if (result == DialogResult.OK)
            {
                if ((oldPingSeconds != Globals.schedulePingInterval)
                    || (oldAlertSeconds != Globals.scheduleAlertsInterval)
                    || (oldDetailsSeconds != Globals.scheduleDetailsInterval))
                {
                    if (_detailsThread != null)
                    {
                        _detailsThread.ResetTimer();
                    }
                }
            }
        }
        #endregion 

        /// <summary>
        /// Collection restarts only when ChooseSite reports that a site was chosen.
        /// </summary>
        private void buttonChangeSite_Click(object sender, EventArgs e)
        {
            if (ChooseSite())
            {
                StartCollection();
            }
        }

        /// <summary>
        /// Opens the site chooser with no preset site or server.
        /// </summary>
        public bool ChooseSite()
        {
            return ChooseSite("", "");
        }
    }
}
