/*
 * Keeps the monitor's process-wide state and user settings in static fields and saves the
 * user-editable subset to the registry under a subkey of CoreGlobals.optionsRootKey. WriteOptions
 * writes each boolean as 1 or 0 and each interval, threshold or count as an integer. ReadOptions
 * reads the same value names back, turns integers into booleans through GetRegistryBool, and snaps
 * each schedule interval to a fixed list of allowed values. The Get...IntervalString methods turn
 * the current interval fields into display labels. ReadOptions also fills siteMRU and
 * smtpConfiguration, so those hold only their constructed state until it has run.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
  /// <summary>
  /// Static-only holder shared by the forms; every member is static, so all code in the process
  /// sees one copy of these settings.
  /// </summary>
  internal class Globals
  {
    public static string productName = "Melretro SharePoint performance monitor";
    public static string shortProductName = "SharePoint performance monitor";
    public static bool StartInSystemTray = false;
    public static bool Uninstall = false;
    /// <summary>
    /// Timestamps start at DateTime.MinValue, which is earlier than any real time.
    /// </summary>
    public static DateTime lastCheckTime = DateTime.MinValue;
    public static bool isMinimized = false;
    public static bool pauseGraphs = false;
    public static List<MonitoredSite> monitoredSites = new List<MonitoredSite>();
    /// <summary>
    /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch form controls
    /// directly.
    /// </summary>
    public static System.Windows.Forms.Timer collectionTimer = new System.Windows.Forms.Timer();
    public static int wmiConnectionTimeout = 20;
    public static DateTime lastAlertCollection = DateTime.MinValue;
    public static DateTime lastPingCollection = DateTime.MinValue;
    public static DateTime lastDetailsCollection = DateTime.MinValue;

    // related to alerts
    public const string LaunchAtStartupRegistryValue = "MelretroPointCheck";
    /// <summary>
    /// Unlike the alert_on flags below, raiseAlerts is neither written by WriteOptions nor read by
    /// ReadOptions.
    /// </summary>
    public static bool raiseAlerts;
    public static bool alert_onStatus = true;
    public static bool alert_onMemoryUsage = true;
    public static bool alert_onCpuUsage = true;
    public static bool alert_onMemoryPages = true;
    public static bool alert_onAspRequests = false;
    public static bool alert_onRequestsQueued = false;
    public static bool alert_onResponseTime = true;
    public static bool alert_onConnections = false;
    public static bool alert_onDiskFreeSpace = true;
    public static bool alert_onDiskTime = true;
    /// <summary>
    /// These initial values are also the defaults ReadOptions falls back on, because it passes each
    /// field's current value as the GetValue default.
    /// </summary>
    public static int alertThreshold_MemoryUsage = 90;
    public static int alertThreshold_CpuUsage = 90;
    public static int alertThreshold_MemoryPages = 200;
    public static int alertThreshold_AspRequests = 100;
    public static int alertThreshold_RequestsQueued = 10;
    public static int alertThreshold_ResponseTime = 2000;
    public static int alertThreshold_Connections = 200;
    public static int alertThreshold_DiskFreeSpace = 20;
    public static int alertThreshold_DiskTime = 20;
    public static bool alert_byPopup = true;
    public static bool alert_byEmail = false;
    public static bool alert_byEmailOnOverallStateChange = true;
    /// <summary>
    /// Measured in minutes: ReadOptions accepts 5 through 24 * 60, and GetEmailIntervalString
    /// labels 60 as "1 hour".
    /// </summary>
    public static int alert_byEmailInterval = 60;
    public static string alert_EmailRecipient = "";
    public static string alert_EmailSubject = "";
    public static bool warnOnMinimize = true;
    public static bool warnOnExit = true;

    // refresh intervals
    public static DateTime lastDetailsCheck = DateTime.MinValue;
    public static DateTime lastAlertsCheck = DateTime.MinValue;
    public static DateTime lastPingCheck = DateTime.MinValue;
    /// <summary>
    /// Measured in seconds. Zero is shown as "Never" by the matching label methods. ReadOptions
    /// replaces the 0 here with 2, 900 and 15 when no value is stored.
    /// </summary>
    public static int scheduleDetailsInterval = 0;
    public static int scheduleAlertsInterval = 0;
    public static int schedulePingInterval = 0;

    // options
    public static bool RunInSystemTray = true;
    public static bool AutoRefresh = true;
    /// <summary>
    /// AutoRefresh, AutoRefreshInterval and RunInSystemTray's neighbour StartInSystemTray are not
    /// persisted by WriteOptions, so they reset on every start.
    /// </summary>
    public static int AutoRefreshInterval = 10;
    public static bool MinimizeToSystemTray = true;
    public static bool LaunchAtStartup = false;
    /// <summary>
    /// ReadOptions clamps this to 10..100, but WriteOptions stores whatever value the field holds.
    /// </summary>
    public static int GraphPoints = 30;

    // user config
    public static Form_Main mainForm = null;
    public static MonitoredSite monitoredSite = null;
    public static MonitoredSite lastMonitoredSite = null;
    public static SiteMru siteMRU = new SiteMru(10);
    public static SmtpConfiguration smtpConfiguration = new SmtpConfiguration();

    /// <summary>
    /// Opens the settings subkey, creating it if needed, and writes every persisted setting. If any
    /// SetValue throws, the exception is logged and the values after it are not written. The key is
    /// always closed in finally. Int32 values passed to SetValue are stored as DWORDs, which is
    /// what ReadOptions' (int) casts expect.
    /// </summary>
    public static void WriteOptions()
    {
      RegistryKey key = null;
      try
      {
        key = CoreGlobals.optionsRootKey.CreateSubKey("Software\\Melretro\\PointCheck");

        // schedule (in seconds)
        key.SetValue("DetailsInterval", scheduleDetailsInterval);
        key.SetValue("AlertsInterval", scheduleAlertsInterval);
        key.SetValue("PingInterval", schedulePingInterval);
        // options
        key.SetValue("RunInSystemTray", RunInSystemTray ? 1 : 0);
        key.SetValue("MinimizeToSystemTray", MinimizeToSystemTray ? 1 : 0);
        key.SetValue("LaunchAtStartup", LaunchAtStartup ? 1 : 0);
        key.SetValue("WarnOnExit", warnOnExit ? 1 : 0);
        key.SetValue("WarnOnMinimize", warnOnMinimize ? 1 : 0);
        key.SetValue("GraphPoints", GraphPoints);
        key.SetValue("SmtpServer", smtpConfiguration.Server);
        key.SetValue("SmtpPort", smtpConfiguration.Port);
        key.SetValue("SmtpAuthentication", smtpConfiguration.Authentication == SmtpAuthProtocol.Login ? 1 : 0);
        // RegistryKey.SetValue rejects a null value, so a missing user name is stored as an empty
        // string.
        key.SetValue("SmtpUser", smtpConfiguration.Username ?? "");
        // An empty or null password is replaced by the sentinel before encryption. This means the
        // stored value is never the encryption of an empty string, and ReadOptions maps the
        // decrypted sentinel back to "".
        String pp = smtpConfiguration.Password;
        if (string.IsNullOrEmpty(pp))
          pp = "___NO_PASSWORD___";
        key.SetValue("SmtpUser2", EncryptionHelper.QuickEncrypt(pp));
        key.SetValue("SmtpSSL", smtpConfiguration.UseSsl ? 1 : 0);
        key.SetValue("SmtpSenderAddress", smtpConfiguration.SenderAddress);
        // alerts setup
        key.SetValue("alert_onStatus", alert_onStatus ? 1 : 0);
        key.SetValue("alert_onMemoryUsage", alert_onMemoryUsage ? 1 : 0);
        key.SetValue("alert_onCpuUsage", alert_onCpuUsage ? 1 : 0);
        key.SetValue("alert_onMemoryPages", alert_onMemoryPages ? 1 : 0);
        key.SetValue("alert_onAspRequests", alert_onAspRequests ? 1 : 0);
        key.SetValue("alert_onRequestsQueued", alert_onRequestsQueued ? 1 : 0);
        key.SetValue("alert_onResponseTime", alert_onResponseTime ? 1 : 0);
        key.SetValue("alert_onConnections", alert_onConnections ? 1 : 0);
        key.SetValue("alert_onDiskFreeSpace", alert_onDiskFreeSpace ? 1 : 0);
        key.SetValue("alert_onDiskTime", alert_onDiskTime ? 1 : 0);
        key.SetValue("alertThreshold_MemoryUsage", alertThreshold_MemoryUsage);
        key.SetValue("alertThreshold_CpuUsage", alertThreshold_CpuUsage);
        key.SetValue("alertThreshold_MemoryPages", alertThreshold_MemoryPages);
        key.SetValue("alertThreshold_AspRequests", alertThreshold_AspRequests);
        key.SetValue("alertThreshold_RequestsQueued", alertThreshold_RequestsQueued);
        key.SetValue("alertThreshold_ResponseTime", alertThreshold_ResponseTime);
        key.SetValue("alertThreshold_Connections", alertThreshold_Connections);
        key.SetValue("alertThreshold_DiskFreeSpace", alertThreshold_DiskFreeSpace);
        key.SetValue("alertThreshold_DiskTime", alertThreshold_DiskTime);
        key.SetValue("alert_byPopup", alert_byPopup ? 1 : 0);
        key.SetValue("alert_byEmail", alert_byEmail ? 1 : 0);
        key.SetValue("alert_byEmailOnOverallStateChange", alert_byEmailOnOverallStateChange ? 1 : 0);
        key.SetValue("alert_byEmailInterval", alert_byEmailInterval);
        key.SetValue("alert_EmailRecipient", alert_EmailRecipient);
        key.SetValue("alert_EmailSubject", alert_EmailSubject);
      }
      catch (Exception e)
      {
        CoreGlobals.traceLog.ErrorFormat("WriteOptions error: {0}", e.Message);
      }
      finally
      {
        if (key != null)
          key.Close();
      }
    }

    /// <summary>
    /// Loads every persisted setting. A missing value falls back to the field's current value or a
    /// fixed default. If a stored value has a different registry type, for example a string where
    /// an int is expected, the cast throws. The catch then logs it, settings already read keep
    /// their new values, and the rest keep their previous ones.
    /// </summary>
    public static void ReadOptions()
    {
      RegistryKey key = null;
      try
      {
        // CreateSubKey opens the key or creates an empty one. On a first run every GetValue
        // therefore returns its default.
        key = CoreGlobals.optionsRootKey.CreateSubKey("Software\\Melretro\\PointCheck");

        RunInSystemTray = GetRegistryBool(key, "RunInSystemTray", RunInSystemTray);
        MinimizeToSystemTray = GetRegistryBool(key, "MinimizeToSystemTray", MinimizeToSystemTray);
        LaunchAtStartup = GetRegistryBool(key, "LaunchAtStartup", LaunchAtStartup);

        // schedule (in secondes)
        int val = (int)key.GetValue("DetailsInterval", 2);
        switch (val)
        {
          case 0:
          case 2:
          case 5:
          case 15:
          case 30:
          case 60:
          case 900:
          case 1800:
            scheduleDetailsInterval = val;
            break;
          default:
            scheduleDetailsInterval = 2;
            break;
        }

        // Allowed values run from 300 up to 8 * 3600 = 28800 and 24 * 3600 = 86400 seconds.
        // Anything else, such as 600, becomes 900.
        val = (int)key.GetValue("AlertsInterval", 900);
        switch (val)
        {
          case 0:
          case 300:
          case 900:
          case 1800:
          case 3600:
          case 8 * 3600:
          case 24 * 3600:
            scheduleAlertsInterval = val;
            break;
          default:
            scheduleAlertsInterval = 900;
            break;
        }

        // Any value outside this list becomes 15. For example, 120 becomes 15 while 3600 is kept.
        val = (int)key.GetValue("PingInterval", 15);
        switch (val)
        {
          case 0:
          case 15:
          case 30:
          case 60:
          case 300:  // 5 mins
          case 900:  // 15 mins
          case 1800: // 30 mins
          case 3600: // 60 mins
          case 8 * 3600:  // 8 hours
            schedulePingInterval = val;
            break;
          default:
            schedulePingInterval = 15;
            break;
        }

        warnOnExit = GetRegistryBool(key, "WarnOnExit", warnOnExit);
        warnOnMinimize = GetRegistryBool(key, "WarnOnMinimize", warnOnMinimize);

        // graph points (10 to 100)
        int graphPoints = (int)key.GetValue("GraphPoints", 30);
        if (graphPoints < 10) graphPoints = 10;
        if (graphPoints > 100) graphPoints = 100;
        GraphPoints = graphPoints;

        smtpConfiguration.Server = (string)key.GetValue("SmtpServer", "");
        // Port 25 is used when no port has been saved.
        smtpConfiguration.Port = (int)key.GetValue("SmtpPort", 25);
        int auth = (int)key.GetValue("SmtpAuthentication", 0);
        // Only a stored 1 selects Login. Any other integer, including 2, selects None.
        smtpConfiguration.Authentication = auth == 1 ? SmtpAuthProtocol.Login : SmtpAuthProtocol.None;
        smtpConfiguration.Username = (string)key.GetValue("SmtpUser", "");
        // The raw value "" means nothing was saved and yields an empty password without
        // decrypting. Otherwise the value is decrypted, and if the result equals the sentinel
        // written by WriteOptions, the password also becomes "".
        string encrypted = (string)key.GetValue("SmtpUser2", "");
        if (encrypted == "")
          smtpConfiguration.Password = "";
        else
        {
          encrypted = EncryptionHelper.QuickDecrypt(encrypted);
          if (encrypted == "___NO_PASSWORD___")
            smtpConfiguration.Password = "";
          else
            smtpConfiguration.Password = encrypted;
        }
        // Unlike the option flags, this default is a fixed false rather than the field's current
        // value.
        smtpConfiguration.UseSsl = GetRegistryBool(key, "SmtpSSL", false);
        smtpConfiguration.SenderAddress = (string)key.GetValue("SmtpSenderAddress", "");

        // The recently used site list is loaded by SiteMru itself under the name "MonitoredSites",
        // not through this method's key.
        siteMRU.Read("MonitoredSites");

        alert_onStatus = GetRegistryBool(key, "alert_onStatus", alert_onStatus);
        alert_onMemoryUsage = GetRegistryBool(key, "alert_onMemoryUsage", alert_onMemoryUsage);
        alert_onCpuUsage = GetRegistryBool(key, "alert_onCpuUsage", alert_onCpuUsage);
        alert_onMemoryPages = GetRegistryBool(key, "alert_onMemoryPages", alert_onMemoryPages);
        alert_onAspRequests = GetRegistryBool(key, "alert_onAspRequests", alert_onAspRequests);
        alert_onRequestsQueued = GetRegistryBool(key, "alert_onRequestsQueued", alert_onRequestsQueued);
        alert_onResponseTime = GetRegistryBool(key, "alert_onResponseTime", alert_onResponseTime);
        alert_onConnections = GetRegistryBool(key, "alert_onConnections", alert_onConnections);
        alert_onDiskFreeSpace = GetRegistryBool(key, "alert_onDiskFreeSpace", alert_onDiskFreeSpace);
        alert_onDiskTime = GetRegistryBool(key, "alert_onDiskTime", alert_onDiskTime);
        // Thresholds are taken as stored with no range check, unlike the intervals and
        // GraphPoints.
        alertThreshold_MemoryUsage = (int)key.GetValue("alertThreshold_MemoryUsage", alertThreshold_MemoryUsage);
        alertThreshold_CpuUsage = (int)key.GetValue("alertThreshold_CpuUsage", alertThreshold_CpuUsage);
        alertThreshold_MemoryPages = (int)key.GetValue("alertThreshold_MemoryPages", alertThreshold_MemoryPages);
        alertThreshold_AspRequests = (int)key.GetValue("alertThreshold_AspRequests", alertThreshold_AspRequests);
        alertThreshold_RequestsQueued = (int)key.GetValue("alertThreshold_RequestsQueued", alertThreshold_RequestsQueued);
        alertThreshold_ResponseTime = (int)key.GetValue("alertThreshold_ResponseTime", alertThreshold_ResponseTime);
        alertThreshold_Connections = (int)key.GetValue("alertThreshold_Connections", alertThreshold_Connections);
        alertThreshold_DiskFreeSpace = (int)key.GetValue("alertThreshold_DiskFreeSpace", alertThreshold_DiskFreeSpace);
        alertThreshold_DiskTime = (int)key.GetValue("alertThreshold_DiskTime", alertThreshold_DiskTime);
        alert_byPopup = GetRegistryBool(key, "alert_byPopup", alert_byPopup);
        alert_byEmail = GetRegistryBool(key, "alert_byEmail", alert_byEmail);
        alert_byEmailOnOverallStateChange = GetRegistryBool(key, "alert_byEmailOnOverallStateChange", alert_byEmailOnOverallStateChange);
        // Email interval in minutes. For example, 4 * 60 = 240 (four hours) is accepted, while 120
        // is not listed and becomes 60.
        val = (int)key.GetValue("alert_byEmailInterval", 60);
        switch (val)
        {
          case 5:
          case 15:
          case 30:
          case 60:
          case 4 * 60:
          case 8 * 60:
          case 24 * 60:
            alert_byEmailInterval = val;
            break;
          default:
            alert_byEmailInterval = 60;
            break;
        }
        alert_EmailRecipient = (string)key.GetValue("alert_EmailRecipient", "");
        // When no subject is saved, the default is built from productName and contains the literal
        // text '<site>'.
        alert_EmailSubject = (string)key.GetValue("alert_EmailSubject", productName + " Alert for SharePoint site '<site>'");
      }
      catch (Exception e)
      {
        CoreGlobals.traceLog.ErrorFormat("ReadOptions error: {0}", e.Message);
      }
      finally
      {
        if (key != null)
          key.Close();
      }
    }

    /// <summary>
    /// Reads a DWORD as a boolean: zero is false and any other integer, such as 1 or 5, is true.
    /// The default is turned into 1 or 0 first, so a missing value returns defaultValue. A value of
    /// another registry type makes the cast throw, and the exception reaches the caller's catch.
    /// </summary>
    private static bool GetRegistryBool(RegistryKey key, string value, bool defaultValue)
    {
      bool result = false;
      int intValue = (int)key.GetValue(value, defaultValue ? 1 : 0);

      result = intValue != 0;

      return result;
    }

    /// <summary>
    /// Maps the details interval in seconds to its label. Unlisted values show "2 seconds", which
    /// matches the value ReadOptions substitutes for them.
    /// </summary>
    public static string GetDetailsIntervalString()
    {
      string result;
      switch (scheduleDetailsInterval)
      {
        case 0:
          result = "Never";
          break;
        case 1:
          result = "1 second";
          break;
        case 2:
          result = "2 seconds";
          break;
        case 5:
          result = "5 seconds";
          break;
        case 15:
          result = "15 seconds";
          break;
        case 30:
          result = "30 seconds";
          break;
        case 60:
          result = "1 minute";
          break;
        case 900:
          result = "15 minutes";
          break;
        case 1800:
          result = "30 minutes";
          break;
        default:
          result = "2 seconds";
          break;
      }
      return result;
    }

    /// <summary>
    /// Maps the alerts interval in seconds to its label, for example 8 * 3600 to "8 hours".
    /// Unlisted values show "15 minutes", the same fallback that ReadOptions applies.
    /// </summary>
    public static string GetAlertsIntervalString()
    {
      string result;
      switch (scheduleAlertsInterval)
      {
        case 0:
          result = "Never";
          break;
        case 300:
          result = "5 minutes";
          break;
        case 900:
          result = "15 minutes";
          break;
        case 1800:
          result = "30 minutes";
          break;
        case 3600:
          result = "1 hour";
          break;
        case 8 * 3600:
          result = "8 hours";
          break;
        case 24 * 3600:
          result = "24 hours";
          break;
        default:
          result = "15 minutes";
          break;
      }
      return result;
    }

    /// <summary>
    /// Maps the ping interval in seconds to its label. Unlisted values show "15 seconds", matching
    /// ReadOptions' fallback of 15.
    /// </summary>
    public static string GetPingIntervalString()
    {
      string result;
      switch (schedulePingInterval)
      {
        case 0:
          result = "Never";
          break;
        case 15:
          result = "15 seconds";
          break;
        case 30:
          result = "30 seconds";
          break;
        case 60:
          result = "1 minute";
          break;
        case 300:
          result = "5 minutes";
          break;
        case 900:
          result = "15 minutes";
          break;
        case 1800:
          result = "30 minutes";
          break;
        case 3600:
          result = "1 hour";
          break;
        case 8 * 3600:
          result = "8 hours";
          break;
        default:
          result = "15 seconds";
          break;
      }
      return result;
    }

    /// <summary>
    /// Maps the email interval in minutes to its label, for example 4 * 60 to "4 hours". The
    /// default branch labels any unlisted value as "60 minutes".
    /// </summary>
    public static string GetEmailIntervalString()
    {
      string result;
      switch (alert_byEmailInterval)
      {
        case 5:
          result = "5 minutes";
          break;
        case 15:
          result = "15 minutes";
          break;
        case 30:
          result = "30 minutes";
          break;
        case 60:
          result = "1 hour";
          break;
        case 4 * 60:
          result = "4 hours";
          break;
        case 8 * 60:
          result = "8 hours";
          break;
        case 24 * 60:
          result = "24 hours";
          break;
        default:
          result = "60 minutes";
          break;
      }
      return result;
    }
  }
}
