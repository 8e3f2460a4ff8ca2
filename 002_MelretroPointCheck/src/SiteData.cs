/*
 * One check of the web server and SharePoint on the host: whether IIS is installed and running,
 * the IIS and ASP.NET versions, and which SharePoint product and release the host runs. Strings
 * start empty, and the failed flags start clear until a gather reports a failure.
 */
using System;

namespace Melretro.PointCheck
{
    public class SiteData
    {
        public string siteName;
        public string serverName;
        public DateTime collectionTime = DateTime.MinValue;
        public bool statusOnly;
        public long ticksConnect;
        public long ticksGetIIS;

        public string IIS_serviceState = "";
        public string IIS_errorMessage = "";
        public string IIS_version = "";
        public bool IIS_installed;
        public bool IIS_gatherFailed;
        public bool IIS_hasValues;
        public string ASP_version = "";
        public string ASP_errorMessage = "";
        public bool ASP_installed;

        public string site_build = "";
        public string site_product = "";
        public string site_version = "";
        public bool site_installed;
        public bool site_up;
        public bool site_gatherFailed;
        public bool site_hasValues;
        public string site_errorMessage = "";

        public SiteData(string site, string server)
        {
            siteName = site;
            serverName = server;
        }
    }
}
