/*
 * Lets the user choose a site and host server to monitor, records each choice in a
 * most-recently-used list, and restarts data collection for it. A choice flows from the site
 * dialog or an MRU button into ChangeSite. ChangeSite saves the list under "MonitoredSites",
 * rebuilds the change-site submenu and updates Globals.monitoredSite. Only then does
 * StartCollection stop any running details thread and either begin collecting or pause. Worker
 * threads report progress through the Set*InProgress methods, which all end in UpdateStatus, so
 * the window title is rebuilt on the UI thread. The embedded browser falls back to a local HTML
 * page and passes outside links to the system.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ChartFX.WinForms;
using ChartFX.WinForms.Gauge;
using TracerX;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
   public partial class Form_Main : Form
   {
      // Returns true iff Site was changed.
      public bool ChooseSite(string siteUrl, string hostServer)
      {
         bool chosen = false;
         // An empty URL marks a brand-new site, so ChangeSite adds an MRU entry. Editing the
         // current site passes its name, so newSite is false and the first entry is overwritten
         // instead.
         bool newSite = (siteUrl == "");

         Form_SiteProperties sp = new Form_SiteProperties(siteUrl, hostServer);
         DialogResult dlgResult = sp.ShowDialog();
         // Only OK applies the change. Cancelling leaves the site and the MRU list untouched and
         // returns false, as does OK with the site and host unchanged, so callers do not restart
         // collection.
         if (dlgResult == DialogResult.OK)
         {
            chosen = Globals.monitoredSite == null || sp.SiteUrl != Globals.monitoredSite.name || sp.HostServer != Globals.monitoredSite.hostServer;
            ChangeSite(sp.SiteUrl, sp.HostServer, newSite);
         }
         sp.Dispose();

         return chosen;
      }

      /// <summary>
      /// Rebuilds the submenu from Globals.siteMRU with one button per entry, in list order.
      /// </summary>
      private void CreateSiteMruSubmenu()
      {
         this.buttonChangeSite.SubItems.Clear();

         // With an empty list, one button is still added but ShowSubItems is turned off, so no
         // dropdown is shown.
         if (Globals.siteMRU.Count == 0)
         {
            this.AddSiteMruButton(0, "placeholder");
            this.buttonChangeSite.ShowSubItems = false;
            return;
         }

         this.buttonChangeSite.ShowSubItems = true;
         this.buttonChangeSite.SubItems.Clear();

         for (int mruIndex = 0; mruIndex < Globals.siteMRU.Count; mruIndex++)
         {
            this.AddSiteMruButton(mruIndex, Globals.siteMRU.Items[mruIndex]);
         }
      }

      private void AddSiteMruButton(int mruIndex, string buttonText)
      {
         DevComponents.DotNetBar.ButtonItem mruButton = new DevComponents.DotNetBar.ButtonItem();
         // The name comes from the index, so index 2 gives "buttonItem2". The click handler reads
         // only Text, so the text must keep the "site (host)" form that ChangeSite writes.
         mruButton.Name = string.Format("buttonItem{0}", mruIndex);
         mruButton.Text = buttonText;
         mruButton.Click += new System.EventHandler(this.buttonChangeSiteMru_Click);
         this.buttonChangeSite.SubItems.Add(mruButton);
      }

      private void buttonChangeSiteMru_Click(object sender, EventArgs e)
      {
         DevComponents.DotNetBar.ButtonItem mruButton = (DevComponents.DotNetBar.ButtonItem)sender;
         String chosenSiteName;
         String chosenHostServer;
         // Splits the button text back into the site name and host server, reversing the "site
         // (host)" format used when the entry was stored.
         SiteMru.ParseMru(mruButton.Text, out chosenSiteName, out chosenHostServer);
         // Picking the site already being monitored does nothing, so collection is not restarted
         // without need.
         if (chosenSiteName != Globals.monitoredSite.name || chosenHostServer != Globals.monitoredSite.hostServer)
         {
            this.ChangeSite(chosenSiteName, chosenHostServer, true);
            StartCollection();
         }
      }

      private void ChangeSite(string newSite, string newHostServer,
                              bool addingNewSite)
      {
         MonitoredSite monitoredSite = new MonitoredSite(newSite, newHostServer);

         // True adds a new entry to the list. False replaces the first entry instead of adding
         // one.
         if (addingNewSite)
         {
            Globals.siteMRU.AddItem(string.Format("{0} ({1})", newSite, newHostServer));
         }
         else
         {
            Globals.siteMRU.UpdateFirstItem(string.Format("{0} ({1})", newSite, newHostServer));
         }
         // The list is saved before the submenu is rebuilt, so the stored list and the menu show
         // the same entries.
         Globals.siteMRU.Write("MonitoredSites", false);
         this.CreateSiteMruSubmenu();

         // The global object is created on the first choice. Later changes update the existing
         // instance in place, so other code holding that reference sees the new name and host.
         if (Globals.monitoredSite == null)
         {
            Globals.monitoredSite = new MonitoredSite(newSite, newHostServer);
         }
         else
         {
            Globals.monitoredSite.name = newSite;
            Globals.monitoredSite.hostServer = newHostServer;
         }
      }

      public void StartCollection()
      {
         // If there's already a thread running, stop it.
         if (_detailsThread != null)
            _detailsThread.Stop();

         // Collection starts only if the results pane initializes. Otherwise the message shows the
         // error text from Globals.monitoredSite.computerData.
         if (InitializeResultsPane())
         {
            StartDetailsCollection();
         }
         else
         {
            Messaging.ShowError(Globals.productName + 
	               " could not connect to the host server to begin monitoring. All monitoring is on hold until the problem is resolved.\r\n\r\n" + 
		       Globals.monitoredSite.computerData.errorMessage);

            if (_detailsThread != null)
               _detailsThread = null;
            // Setting pauseGraphs makes UpdateStatus show "(collection paused)" in the title, and
            // SetDetailsButtonStatus refreshes the buttons to match.
            Globals.pauseGraphs = true;
            SetDetailsButtonStatus();
            UpdateStatus();
         }
      }

      private void buttonExplainMetrics_Click(object sender, EventArgs e)
      {
         using (Form_ExplainMetrics explainMetrics = new Form_ExplainMetrics())
         {
            explainMetrics.ShowDialog();
         }
      }

      private void SetLastGraphSnapshot(DetailsData detailsData)
      {
         // The label is rebuilt from scratch on each call. A null snapshot means none has been
         // taken yet and shows "Never"; otherwise the collection time is shown in the current
         // culture's long time format.
         labelStatus = "Last snapshot: ";
         labelStatus += (detailsData == null) ? "Never" : detailsData.collectionTime.ToLongTimeString();
      }
      private void SetLastPingTime(PingData pingData)
      {
         labelLastPingTime = "Last response check: ";
         labelLastPingTime += (pingData == null) ? "Never" : pingData.collectionTime.ToLongTimeString();
      }
      private void SetLastAlertTime(ComputerData computerData)
      {
         labelLastAlertTime = "Last status check: ";
         labelLastAlertTime += (computerData == null) ? "Never" : computerData.collectionTime.ToLongTimeString();
      }

      public void SetGraphInProgress(bool inProgress)
      {
         // Each of the three flags is kept separately, so the title shows collection in progress
         // while any one of graph, ping or alert work is running.
         graphInProgress = inProgress;
         UpdateStatus();
      }
      public void SetPingInProgress(bool inProgress)
      {
         pingInProgress = inProgress;
         UpdateStatus();
      }
      public void SetAlertInProgress(bool inProgress)
      {
         alertInProgress = inProgress;
         UpdateStatus();
      }

      private void UpdateStatus()
      {
         // Since this may be called by one of the worker threads, handle cross-thread calls.
         if (this.InvokeRequired)
         {
            // BeginInvoke queues this same method on the UI thread without blocking the worker.
            // The return keeps the worker thread from touching this.Text.
            this.BeginInvoke(new UpdateStatusDelegate(UpdateStatus));
            return;
         }

         string newTitleText = "Melretro SharePoint performance monitor ";

         // Paused takes precedence over in progress. When neither applies, the title is just the
         // base text with its trailing space.
         if (Globals.pauseGraphs)
         {
            newTitleText += "(collection paused)";
         }
         else if ((graphInProgress || pingInProgress || alertInProgress))
         {
            newTitleText += "(data collection in progress)";
         }

         this.Text = newTitleText;
      }

      private void menuDownloadMoreFreeTools_Click(object sender, System.EventArgs e)
      {
         HelpMenu.LaunchUrlInBrowser(this, CoreGlobals.urlHelpMenuFree);
      }

      private void menuLearnAboutSPDM_Click(object sender, EventArgs e)
      {
         HelpMenu.LaunchUrlInBrowser(this, CoreGlobals.urlHelpMenuSPDM);
      }

      private void buttonGetMoreFreeTools_Click(object sender, EventArgs e)
      {
         HelpMenu.LaunchUrlInBrowser(this, CoreGlobals.urlMainGreenButton);
      }
      private void linkDiscoverMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         HelpMenu.LaunchUrlInBrowser(this, CoreGlobals.urlMainSPDM);
      }

      private void labelSiteBanner_Click(object sender, EventArgs e)
      {
         if (this.ChooseSite(Globals.monitoredSite.name, Globals.monitoredSite.hostServer))
         {
            // Start monitoring the chosen site.
            this.StartCollection();
         }
      }

      private void buttonEditSite_Click(object sender, EventArgs e)
      {
         if (this.ChooseSite(Globals.monitoredSite.name, Globals.monitoredSite.hostServer))
         {
            // Start monitoring the new site (or a new host server for the same site).
            this.StartCollection();
         }
      }

      private void menuClearGraphs_Click(object sender, EventArgs e)
      {
         // Data and charts are cleared under _detailsLock, so code holding the same lock cannot
         // add points partway through the reset. UpdateGraphs runs after the lock is released.
         lock(_detailsLock)
         {
            _graphData.ResetAll();
            this.ResetAllGraphs(); // Clear data in the graphs.
         }
         this.UpdateGraphs();
      }

      private void menuShowCurrentAlertInformation_Click(object sender, EventArgs e)
      {
         using (Form_ShowAlerts alerts = new Form_ShowAlerts())
         {
            alerts.ShowDialog();
         }
      }

      private void menuGeneralOptions_Click(object sender, EventArgs e)
      {
         Form_GeneralOptions dlg = new Form_GeneralOptions();
         DialogResult dlgResult = dlg.ShowDialog();
         dlg.Dispose();

         if (dlgResult == DialogResult.OK)
         {
            // Tray icon visibility is refreshed from the option only when the dialog returns OK.
            notifyIcon1.Visible = Globals.RunInSystemTray;
         }
      }

      private void chartMemory_Click(object sender, EventArgs e)
      {
      }

      private void webBrowser21_NavigateError(System.Object 
		sender, WebBrowserNavigateErrorEventArgs e)
      {
         // Get the absolute path to the HTML file.
         string path = System.IO.Path.Combine(Application.StartupPath, "SPPerfMon_UI_3ad_bottom.html");
         // When navigation fails, the browser loads the local HTML file from the application's
         // startup folder instead.
         Uri uri = new Uri(path, UriKind.RelativeOrAbsolute);
         this.webBrowser21.Navigate(uri);
      }

      private void webBrowser21_Navigating(System.Object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
      {
         // If URL goes outside the local file we're viewing, block it
         // and start a new browser in this case let ieexplorer handle
         // it.  
         if (!e.Url.IsFile)
         {
            System.Diagnostics.Process.Start(e.Url.ToString());
            e.Cancel = true;
         }
      }

      private void groupPanel3_Click(object sender, EventArgs e)
      {

      }

      protected override void Dispose(bool disposing)
      {
         // Components are disposed only on an explicit dispose, not during finalization, before
         // the base form cleans up.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
