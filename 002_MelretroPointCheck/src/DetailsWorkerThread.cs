/*
 * The background collector of the main window. It runs three collections, each on its own
 * interval from the options (in seconds, 0 = never): the performance snapshot for the graphs,
 * the status of the host, IIS and SharePoint (from which the alerts are worked out), and the
 * site's response time. The time each last ran is kept in Globals, so a new collector carries on
 * the schedule of the one it replaces. Pausing stops the graph snapshots (Globals.pauseGraphs)
 * while the status and response checks go on, so alerts still come while the window is in the
 * tray; Collect Now runs all three once. Every result goes to the main window, which moves it
 * onto its own thread.
 */
using System;
using System.Threading;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    internal class DetailsWorkerThread
    {
        private readonly AutoResetEvent wakeUp = new AutoResetEvent(false);
        private Thread thread;
        private volatile bool stopRequested;
        private volatile bool paused;
        private volatile bool forceCollection;
        private string siteName;
        private string hostServer;

        public bool isPaused
        {
            get { return paused; }
        }

        public bool isStillRunning
        {
            get { return thread != null && thread.IsAlive && !stopRequested; }
        }

        /// <summary>
        /// Starts collecting for the site now in Globals.monitoredSite.
        /// </summary>
        public void StartCollection()
        {
            siteName = Globals.monitoredSite.name;
            hostServer = Globals.monitoredSite.hostServer;
            Globals.pauseGraphs = false;
            thread = new Thread(Run);
            thread.Name = "Pointcheck Details Thread";
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Ends the collector after the collection under way, without waiting for it.
        /// </summary>
        public void Stop()
        {
            stopRequested = true;
            wakeUp.Set();
        }

        /// <summary>
        /// Ends the collector, aborting a collection that does not finish within a second (a WMI
        /// connection to a host that does not answer can hang for its whole timeout).
        /// </summary>
        public void Kill()
        {
            Stop();
            if (thread != null && thread != Thread.CurrentThread && !thread.Join(1000))
            {
                thread.Abort();
            }
        }

        public void Pause()
        {
            paused = true;
            Globals.pauseGraphs = true;
        }

        public void Resume()
        {
            paused = false;
            Globals.pauseGraphs = false;
            wakeUp.Set();
        }

        public void ForceOneTimeCollection()
        {
            forceCollection = true;
            wakeUp.Set();
        }

        /// <summary>
        /// Makes changed intervals count at once rather than after the current wait.
        /// </summary>
        public void ResetTimer()
        {
            wakeUp.Set();
        }

        private static bool IsDue(int intervalSeconds, DateTime lastCollection)
        {
            return intervalSeconds > 0 && DateTime.Now >= lastCollection.AddSeconds(intervalSeconds);
        }

        private void Run()
        {
            while (!stopRequested)
            {
                bool force = forceCollection;
                forceCollection = false;
                try
                {
                    if (force || (!paused && !Globals.isMinimized && IsDue(Globals.scheduleDetailsInterval, Globals.lastDetailsCollection)))
                    {
                        CollectDetails();
                    }
                    if (!stopRequested && (force || IsDue(Globals.scheduleAlertsInterval, Globals.lastAlertCollection)))
                    {
                        CollectStatus();
                    }
                    if (!stopRequested && (force || IsDue(Globals.schedulePingInterval, Globals.lastPingCollection)))
                    {
                        CollectPing(force || !paused);
                    }
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    CoreGlobals.traceLog.ErrorFormat("Details collection error: {0}", Helpers.GetCombinedExceptionText(ex));
                }
                wakeUp.WaitOne(500);
            }
        }

        /// <summary>
        /// True while Globals.monitoredSite is still the site this collector was started for.
        /// </summary>
        private bool SameSite()
        {
            MonitoredSite site = Globals.monitoredSite;
            return !stopRequested && site != null && site.name == siteName && site.hostServer == hostServer;
        }

        private void CollectDetails()
        {
            Globals.mainForm.SetGraphInProgress(true);
            DetailsData details = DetailsGatherer.GetDetailsData(siteName, hostServer);
            Globals.lastDetailsCollection = DateTime.Now;
            if (SameSite())
            {
                Globals.monitoredSite.detailsData = details;
                Globals.mainForm.AddGraphData(details, null);
            }
            Globals.mainForm.SetGraphInProgress(false);
            if (SameSite())
            {
                Globals.mainForm.NewDataAvailable();
            }
        }

        private void CollectStatus()
        {
            Globals.mainForm.SetAlertInProgress(true);
            ComputerData computer = Gatherer.GetComputerData(hostServer, false);
            SiteData site = computer.gatherFailed ? new SiteData(siteName, hostServer) : Gatherer.GetSiteData(siteName, hostServer, false);
            Globals.lastAlertCollection = DateTime.Now;
            if (SameSite())
            {
                Globals.monitoredSite.computerData = computer;
                Globals.monitoredSite.siteData = site;
            }
            Globals.mainForm.SetAlertInProgress(false);
            if (SameSite())
            {
                Globals.mainForm.NewDataAvailable();
            }
        }

        private void CollectPing(bool addToGraph)
        {
            Globals.mainForm.SetPingInProgress(true);
            PingData ping = DetailsGatherer.GetPingData(siteName, hostServer);
            Globals.lastPingCollection = DateTime.Now;
            if (SameSite())
            {
                Globals.monitoredSite.pingData = ping;
                // While the graphs are paused the response time still feeds the site status and
                // alerts, but adds no point to the chart unless Collect Now asked for it.
                if (addToGraph)
                {
                    Globals.mainForm.AddGraphData(null, ping);
                }
            }
            Globals.mainForm.SetPingInProgress(false);
            if (SameSite())
            {
                Globals.mainForm.NewDataAvailable();
            }
        }
    }
}
