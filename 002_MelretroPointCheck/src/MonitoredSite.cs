/*
 * The site being monitored and its host server, with the latest data gathered for them and the
 * alert state worked out from that data.
 */
using System;

namespace Melretro.PointCheck
{
    public class MonitoredSite
    {
        public enum State
        {
            Unknown = 0,
            OK,
            Warning,
            Error
        }

        public string name;
        public string hostServer;
        public State state = State.Unknown;
        public ComputerData computerData;
        public SiteData siteData;
        public PingData pingData;
        public DetailsData detailsData;
        public AlertData alertData;
        public AlertData lastAlertData;
        /// <summary>
        /// When the last alert e-mail went out, for the "not more than once every" interval.
        /// </summary>
        public DateTime lastAlertSent = DateTime.MinValue;

        public MonitoredSite(string name, string hostServer)
        {
            this.name = name;
            this.hostServer = hostServer;
            // A new site starts with no alert; the first alert check compares against this state.
            this.alertData = new AlertData(name, hostServer);
        }
    }
}
