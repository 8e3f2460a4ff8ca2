/*
 * Works out the alert state of a monitored site from its latest data. The host, IIS and site
 * status give errors when alerting on status is on; each figure of the latest snapshot and the
 * site's response time give a warning past its threshold when its alert is switched on.
 */
using System;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Builds a fresh AlertData from a site's latest snapshot on each call. It keeps no state of
    /// its own and reads the switches and thresholds from Globals every time.
    /// </summary>
    public static class AlertChecker
    {
        public static AlertData CheckNow(MonitoredSite site)
        {
            AlertData alert = new AlertData(site.name, site.hostServer);
            ComputerData computer = site.computerData;
            SiteData siteData = site.siteData;
            PingData ping = site.pingData;
            DetailsData details = site.detailsData;

            // Status errors are raised only when alert_onStatus is set. The threshold checks
            // further down run whatever its value.
            if (Globals.alert_onStatus)
            {
                // A failed host gather takes precedence: IIS is only examined when the host did
                // not fail. A down host therefore yields one ComputerDown error rather than an
                // IISDown error as well.
                if (computer != null && computer.gatherFailed)
                {
                    SetError(alert, AlertData.AlertComponent.Computer, AlertData.AlertType.ComputerDown,
                        string.Format("The host server {0} is unavailable. {1}", site.hostServer, computer.errorMessage));
                }
                else if (siteData != null && (siteData.IIS_gatherFailed || !siteData.IIS_installed || siteData.IIS_serviceState != "Running"))
                {
                    // IIS counts as down when its gather failed, when it is not installed, or when
                    // its service state is anything other than exactly "Running". A null state
                    // also counts as down.
                    SetError(alert, AlertData.AlertComponent.IIS, AlertData.AlertType.IISDown,
                        "Internet Information Services is unavailable on the host server.");
                }
                // The site check is separate from the two checks above. A down site can therefore
                // add a SiteDown error alongside ComputerDown or IISDown.
                if (ping != null && (ping.site_gatherFailed || !ping.site_up))
                {
                    SetError(alert, AlertData.AlertComponent.Site, AlertData.AlertType.SiteDown,
                        string.Format("The SharePoint site {0} is unavailable. {1}", site.name, ping.site_errorMessage));
                }
            }

            // Each group of thresholds runs only when that part of the details gather succeeded,
            // so figures from a failed part are never compared. A null details object skips every
            // group.
            if (details != null && !details.computer_gatherFailed)
            {
                // Each figure is cast to int before it is passed in for comparison. The message
                // takes the figure as {0} and the threshold as {1}.
                alert.CheckThreshold(AlertData.AlertComponent.Computer, AlertData.AlertType.CpuUsage, Globals.alert_onCpuUsage,
                    Globals.alertThreshold_CpuUsage, (int)details.computer_percentProcessorTime, "CPU usage is {0}%, above the threshold of {1}%.");
                alert.CheckThreshold(AlertData.AlertComponent.Computer, AlertData.AlertType.MemoryUsage, Globals.alert_onMemoryUsage,
                    Globals.alertThreshold_MemoryUsage, details.computer_memoryInUsePercentage, "Memory usage is {0}%, above the threshold of {1}%.");
                alert.CheckThreshold(AlertData.AlertComponent.Computer, AlertData.AlertType.MemoryPagesPerSec, Globals.alert_onMemoryPages,
                    Globals.alertThreshold_MemoryPages, (int)details.computer_memoryPagesPerSecond, "Memory page reads and writes are {0} per second, above the threshold of {1}.");
                // The worse of the read and write times stands for disk time. For example, 4 ms
                // per read and 12 ms per write puts 12 against the threshold.
                alert.CheckThreshold(AlertData.AlertComponent.Computer, AlertData.AlertType.DiskSecondsPerOperation, Globals.alert_onDiskTime,
                    Globals.alertThreshold_DiskTime, (int)Math.Max(details.computer_diskSecondsPerRead, details.computer_diskSecondsPerWrite),
                    "Disk time per operation is {0} ms, above the threshold of {1} ms.");
                // Every drive is checked on its own, so several drives can each raise a free-space
                // warning. The drive's name fills {2} in the message.
                foreach (DriveData drive in details.computer_driveData)
                {
                    alert.CheckDriveFreeSpaceThreshold(AlertData.AlertComponent.Computer, AlertData.AlertType.DiskFreeSpace, Globals.alert_onDiskFreeSpace,
                        Globals.alertThreshold_DiskFreeSpace, drive, "Free space on drive {2} is {0}%, below the threshold of {1}%.");
                }
            }
            if (details != null && !details.IIS_gatherFailed)
            {
                alert.CheckThreshold(AlertData.AlertComponent.IIS, AlertData.AlertType.AspRequestsPerSec, Globals.alert_onAspRequests,
                    Globals.alertThreshold_AspRequests, (int)details.IIS_requestsPerSecond, "ASP application requests are {0} per second, above the threshold of {1}.");
                alert.CheckThreshold(AlertData.AlertComponent.IIS, AlertData.AlertType.AspRequestsQueued, Globals.alert_onRequestsQueued,
                    Globals.alertThreshold_RequestsQueued, (int)details.IIS_requestsQueued, "The ASP request queue holds {0} requests, above the threshold of {1}.");
            }
            if (details != null && !details.site_gatherFailed)
            {
                alert.CheckThreshold(AlertData.AlertComponent.Site, AlertData.AlertType.CurrentConnections, Globals.alert_onConnections,
                    Globals.alertThreshold_Connections, (int)details.site_currentConnections, "Current connections are {0}, above the threshold of {1}.");
            }
            if (ping != null && !ping.site_gatherFailed)
            {
                // Math.Min caps the long response time at int.MaxValue before the cast, so a very
                // large value cannot wrap to a negative int.
                alert.CheckThreshold(AlertData.AlertComponent.Site, AlertData.AlertType.ResponseTime, Globals.alert_onResponseTime,
                    Globals.alertThreshold_ResponseTime, (int)Math.Min(ping.site_responseTime, int.MaxValue), "The site responded in {0} ms, above the threshold of {1} ms.");
            }
            return alert;
        }

        /// <summary>
        /// Marks both the whole alert and the given component as errors with the same message. It
        /// then sets the flag for the alert type, indexed by the enum's integer value. Several
        /// calls on one alert keep the latest message for the whole alert.
        /// </summary>
        private static void SetError(AlertData alert, AlertData.AlertComponent component, AlertData.AlertType type, string message)
        {
            alert.SetState(AlertData.AlertState.Error, message);
            alert.SetComponentState(component, AlertData.AlertState.Error, message);
            alert.alertStateByType[(int)type] = true;
        }
    }
}
