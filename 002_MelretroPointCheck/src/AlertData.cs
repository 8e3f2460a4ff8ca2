/*
 * Collects the alert state for one monitored site and its host server during a check pass. Each
 * threshold check that fires raises an overall level and a per-component level for the computer,
 * web server or site. It also appends a formatted line to the matching message and marks the alert
 * type in a flag array. A level only rises, from OK to Warning to Error, until an OK call clears
 * it, so checks can run in any order within a pass. The flag array is then compared with the
 * previous pass's AlertData to decide whether a new alert appeared, and the text properties format
 * the messages for mail or popup display.
 */
namespace Melretro.PointCheck
{
    public class AlertData
    {
        public enum AlertState
        {
            OK = 0,
            Warning,
            Error
        }
        public enum AlertComponent
        {
            Computer = 0,
            IIS,
            Site
        }
        public enum AlertType
        {
            ComputerDown = 0,
            IISDown,
            SiteDown,
            CpuUsage,
            MemoryUsage,
            MemoryPagesPerSec,
            AspRequestsPerSec,
            AspRequestsQueued,
            AspRequestsRejected,
            CurrentConnections,
            MaxConnections,
            ResponseTime,
            DiskSecondsPerOperation,
            DiskFreeSpace
        }
        public string site;
        public string server;
        public AlertState State;
        private string message;
        public AlertState computerState;
        public AlertState iisState;
        public AlertState siteState;
        public string computerMessage;
        public string iisMessage;
        public string siteMessage;
        public bool alertClearedSinceLast;
        public bool alertRaisedSinceLast;
        /// <summary>
        /// One flag per AlertType, sized from the last enum member so every type has an index. A
        /// type added after DiskFreeSpace would fall outside the array unless this size changes
        /// too.
        /// </summary>
        public bool[] alertStateByType = new bool[(int)AlertType.DiskFreeSpace + 1];

        public AlertData(string inSite, string inServer)
        {
            site = inSite;
            server = inServer;
            State = AlertState.OK;
            message = "";
            computerState = AlertState.OK;
            iisState = AlertState.OK;
            siteState = AlertState.OK;
            computerMessage = "";
            iisMessage = "";
            siteMessage = "";
        }

        /// <summary>
        /// OK clears both the level and the text. Any other state appends its text on a new line
        /// and can only raise the level, so a Warning after an Error leaves Error. Example: Warning
        /// "high CPU" then Error "site down" gives Error with "high CPU\r\nsite down".
        /// </summary>
        public void SetState(AlertState newState, string newMessage)
        {
            if (newState == AlertState.OK)
            {
                State = AlertState.OK;
                message = "";
            }
            else
            {
                if (State == AlertState.OK)
                {
                    State = newState;
                }
                else
                {
                    if (newState == AlertState.Error)
                    {
                        State = newState;
                    }
                }
                if (message != "")
                {
                    message += "\r\n";
                }
                message += newMessage;
            }
        }

        /// <summary>
        /// Applies the same raise-and-append rule as SetState to one component's pair of fields. It
        /// works on local copies and writes them back at the end. Any component other than Computer
        /// or IIS is treated as Site.
        /// </summary>
        public void SetComponentState(AlertComponent component, AlertState newState, string newMessage)
        {
            AlertState origState;
            string origMessage;
            if (component == AlertComponent.Computer)
            {
                origState = computerState;
                origMessage = computerMessage;
            }
            else if (component == AlertComponent.IIS)
            {
                origState = iisState;
                origMessage = iisMessage;
            }
            else
            {
                origState = siteState;
                origMessage = siteMessage;
            }
            if (newState == AlertState.OK)
            {
                origState = AlertState.OK;
                origMessage = "";
            }
            else
            {
                if (origState == AlertState.OK)
                {
                    origState = newState;
                }
                else
                {
                    if (newState == AlertState.Error)
                    {
                        origState = newState;
                    }
                }
                if (origMessage != "")
                {
                    origMessage += "\r\n";
                }
                origMessage += newMessage;
            }
            if (component == AlertComponent.Computer)
            {
                computerState = origState;
                computerMessage = origMessage;
            }
            else if (component == AlertComponent.IIS)
            {
                iisState = origState;
                iisMessage = origMessage;
            }
            else
            {
                siteState = origState;
                siteMessage = origMessage;
            }
        }

        /// <summary>
        /// Fires only when the check is enabled and the value is strictly above the threshold, so
        /// value 80 with threshold 80 raises nothing. The message is a format string that takes the
        /// value as {0} and the threshold as {1}, and the same text goes to the overall and the
        /// component messages.
        /// </summary>
        public void CheckThreshold(AlertComponent alertComponent, AlertType alertType, bool alertFlag, int alertThreshold, int value, string message)
        {
            if (alertFlag)
            {
                if (value > alertThreshold)
                {
                    SetState(AlertState.Warning, string.Format(message, value, alertThreshold));
                    SetComponentState(alertComponent, AlertState.Warning, string.Format(message, value, alertThreshold));
                    alertStateByType[(int)alertType] = true;
                }
            }
        }

        /// <summary>
        /// Works in the opposite direction to CheckThreshold: it fires when free space is strictly
        /// below the threshold, and {2} in the message takes the drive name. The uint and int
        /// operands are compared as long, so a negative threshold never fires.
        /// </summary>
        public void CheckDriveFreeSpaceThreshold(AlertComponent alertComponent, AlertType alertType, bool alertFlag, int alertThreshold, DriveData drive, string message)
        {
            if (alertFlag)
            {
                uint percentFreeSpace = drive.PercentFreeSpace;
                if (percentFreeSpace < alertThreshold)
                {
                    SetState(AlertState.Warning, string.Format(message, percentFreeSpace, alertThreshold, drive.drive));
                    SetComponentState(alertComponent, AlertState.Warning, string.Format(message, percentFreeSpace, alertThreshold, drive.drive));
                    alertStateByType[(int)alertType] = true;
                }
            }
        }

        /// <summary>
        /// True when no alert type flag is set, as on a newly built AlertData.
        /// </summary>
        public bool alertsAllClear
        {
            get
            {
                bool allClear = true;
                for (int i = 0; i < alertStateByType.Length; i++)
                {
                    if (alertStateByType[i])
                    {
                        allClear = false;
                        break;
                    }
                }
                return allClear;
            }
        }
        /// <summary>
        /// The accumulated alert lines without the header; empty after construction or after an OK
        /// SetState.
        /// </summary>
        public string RawMessage
        {
            get
            {
                return message;
            }
        }
        /// <summary>
        /// The full report text: product name, site, server and level as a header, then the alert
        /// lines, or a fixed no-alerts sentence when none were recorded.
        /// </summary>
        public string Message
        {
            get
            {
                return string.Format("{0} Alert\r\n\r\nSharePoint site: {1}\r\nHost Server: {2}\r\nAlert Level: {3}\r\n\r\nAlerts:\r\n{4}", Globals.productName, site, server, State,message == "" ? "No alerts at this time." : message);
            }
        }
        /// <summary>
        /// Maps the overall level to a one-sentence status; Error is checked before Warning.
        /// </summary>
        public string PopupMessage
        {
            get
            {
                string msg = "The monitored site is functioning normally.";
                if(State == AlertState.Error)
                {
                    msg = " The monitored site is not available.";
                }
                else if(State == AlertState.Warning)
                {
                    msg = "The monitored site is experiencing high levels of activity."; 
                }
                return msg;
            }
        }

        /// <summary>
        /// With no previous result, any non-OK level counts as new. Otherwise only a type flagged
        /// now but not in lastAlert counts, so a repeated alert returns false. Example: last had
        /// CpuUsage; now CpuUsage and DiskFreeSpace gives true, while now only CpuUsage gives
        /// false.
        /// </summary>
        public bool NewAlertRaised(AlertData lastAlert)
        {
            bool raised = false;
            if (lastAlert == null)
            {
                raised = State != AlertState.OK;
            }
            else
            {
                for (int i = 0; i < alertStateByType.Length; i++)
                {
                    if (alertStateByType[i] && !lastAlert.alertStateByType[i])
                    {
                        raised = true;
                        break;
                    }
                }
            }
            return raised;
        }
    }
}
