using System;
using System.Data;
using System.Management;
using System.Text;

using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    internal class Gatherer
    {
        // ---------------------------------------------------------------------
        #region Computer
        // ---------------------------------------------------------------------

        public static ComputerData GetComputerData(string serverName, bool gatherStatusOnly)
        {
            // Instantiate the class instance returned to the caller.
            ComputerData data = new ComputerData(serverName);

            // Record the collection time and flag if just collecting status-only data.
            data.collectionTime = DateTime.Now;
            data.statusOnly = gatherStatusOnly;

            // Try operations that will throw errors when computer is down or inaccessible.
            try
            {
                // The WMI connection operation hangs on unresponsive hosts, 
                // so time the connection and set the computer-up flag.
                long startConnect = Environment.TickCount;

                ConnectionOptions options = new ConnectionOptions();
                options.Timeout = new TimeSpan(0, 0, Globals.wmiConnectionTimeout);
                string path = String.Format(@"\\{0}\root\cimv2", serverName);
                ManagementScope scope = new ManagementScope(path, options);
                scope.Connect();

                data.computer_up = true;
                data.connectTicks = Environment.TickCount - startConnect;

                // If gathering the full set of computer data, get the rest.
                if (!gatherStatusOnly)
                {
                    // Get operating system data.
                    string queryText = "";
                    using (ManagementObjectSearcher result = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT Caption, Version, ServicePackMajorVersion, ServicePackMinorVersion, BuildNumber,FreePhysicalMemory, TotalVirtualMemorySize, FreeVirtualMemory FROM Win32_OperatingSystem")))
                    using (ManagementObjectCollection collection = result.Get())
                    {
                        foreach (ManagementObject obj in collection)
                        {
                            data.operatingSystem     = WmiHelpers.GetString(obj, "Caption");
                            // MSDN: Copyright Notice in Name and Caption Properties 
                            // Name of the operating system with the Copyright removed. 
                            // For example, if the operating system is Microsoft Windows XP Professionalƒ, then the Name property in Win32_OperatingSystem is Microsoft Windows XP Professional. (Note that the Copyright is removed.)
                            // So we convert "Professional" -->> "Pro" to be consistent.
                            data.operatingSystem = data.operatingSystem.Replace("Professional", "Pro");
                            data.version             = WmiHelpers.GetString(obj, "Version");
                            data.servicePackMajorVersion = WmiHelpers.GetString(obj, "ServicePackMajorVersion");
                            data.servicePackMinorVersion = WmiHelpers.GetString(obj, "ServicePackMinorVersion");
                            data.buildNumber         = WmiHelpers.GetString(obj, "BuildNumber");
                            data.availablePhysicalMemory = WmiHelpers.GetUlong(obj, "FreePhysicalMemory");
                            data.totalVirtualMemory  = WmiHelpers.GetUlong(obj, "TotalVirtualMemorySize");
                            data.availableVirtualMemory = WmiHelpers.GetUlong(obj, "FreeVirtualMemory");

                            break;
                        }
                    }

                    // Get computer system data.
                    queryText = "SELECT Manufacturer, NumberOfProcessors, TotalPhysicalMemory FROM Win32_ComputerSystem";
                    using (ManagementObjectSearcher result = new ManagementObjectSearcher(scope, new ObjectQuery(queryText)))
                    using (ManagementObjectCollection collection = result.Get())
                    {
                        foreach (ManagementObject obj in collection)
                        {
                            data.manufacturer        = WmiHelpers.GetString(obj, "Manufacturer");
                            data.numberOfPhysicalProcessors  = int.Parse(WmiHelpers.GetString(obj, "NumberOfProcessors"));
                            data.totalPhysicalMemory = WmiHelpers.GetUlong(obj, "TotalPhysicalMemory");
                        }
                    }
                    // Get Logical number of processors separately so that it doesn't throw exception on non-support OS
                    try
                    {
                        queryText = "SELECT NumberOfLogicalProcessors FROM Win32_ComputerSystem";
                        using (ManagementObjectSearcher result = new ManagementObjectSearcher(scope, new ObjectQuery(queryText)))
                        {
                            using (ManagementObjectCollection collection = result.Get())
                            {
                                foreach (ManagementObject obj in collection)
                                {
                                    data.numberOfLogicalProcessors = int.Parse(WmiHelpers.GetString(obj, "NumberOfLogicalProcessors"));
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Exception may be thrown from above SELECT Query because Nubmber of LOgical Processor is not
                        // supported on earlier OS. In this if number of logical processor is not found, assume it physical
                        data.numberOfLogicalProcessors = data.numberOfPhysicalProcessors;
                    }
                }

                data.gatherFailed = false;
            }
            catch (Exception ex)
            {
                data.gatherFailed = true;
                data.errorMessage = TranslateExceptionMessage(ex);

                CoreGlobals.traceLog.ErrorFormat("Computer data gathering failed: {0}", data.errorMessage);
                // Special case - if it fails due to lack of authentication,
                // then it is actually up.
                // "Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))"
                if (!data.computer_up && ex.Message.Contains("80070005"))
                {
                    data.computer_up = true;
                }
            }

            return data;
        }

        #endregion Computer

        // ---------------------------------------------------------------------
        #region Site
        // ---------------------------------------------------------------------

        public static SiteData GetSiteData(string siteName, string serverName, bool gatherStatusOnly)
        {
            // Instantiate the class instance returned to the caller.
            SiteData site = new SiteData(siteName, serverName);

            // Record the collection time and flag if just collecting status-only data.
            site.collectionTime = DateTime.Now;
            site.statusOnly = gatherStatusOnly;

            // Try operations that will throw errors when computer is down or inaccessible.
            long startTicks = Environment.TickCount;
            try
            {
                // connect to CIMV2 for IIS status, and HKLM registry
                ConnectionOptions options = new ConnectionOptions();
                options.Timeout = new TimeSpan(0, 0, Globals.wmiConnectionTimeout);
                string path = String.Format(@"\\{0}\root\cimv2", serverName);
                ManagementScope cv2_scope = new ManagementScope(path, options);
                cv2_scope.Connect();

                // connect default for ASP.NET registry settings
                path = String.Format(@"\\{0}\root\default", serverName);
                ManagementScope defaultScope = new ManagementScope(path, options);
                defaultScope.Connect();

                site.ticksConnect = Environment.TickCount - startTicks;

                // see if W3SVC is there, and can be queried - if not it is a failure and no further
                // useful information can be gathered about the server status.
                site.IIS_serviceState = GetIisServiceState(cv2_scope);

                site.IIS_installed = site.IIS_serviceState != "";

                if (!site.IIS_installed)
                {
                    site.IIS_errorMessage = "Internet Information Services is not installed on the host server. IIS is required for SharePoint servers.";
                }

                // if not only doing the status (IIS status) portion, then complete the data gathering.
                if (site.IIS_installed && !gatherStatusOnly)
                {
                    //### IIS bitness cannot be determined very simply.
                    //### Would have to check and parse each site's AppPool's 32-bit property, which requires admin.
                    site.IIS_version = WmiHelpers.GetRegistryString(defaultScope, unchecked ((uint)(Int32)0x80000002), @"Software\Microsoft\InetStp", "VersionString", "");
                    site.ASP_version = GetAspVersion(defaultScope);
                    site.ASP_installed = site.ASP_version != "";

                    if (!site.ASP_installed)
                    {
                        site.ASP_errorMessage = " Active Server Pages is not installed. This is a requirement for configuring Internet Information Services to host SharePoint.";
                    }

                    site.IIS_gatherFailed = false;
                    site.IIS_hasValues = true;

                    // Get MOSS build version.
                    site.site_build = GetSharepointVersion(defaultScope, site.serverName);

                    // Figure out WSS and MOSS versions.
                    bool isMossInstalled = IsMossInstalled(defaultScope, site.serverName);
                    string majorVersion;
                    TranslateSharePointVersion(site.site_build, isMossInstalled, out site.site_product, out site.site_version, out majorVersion);
                    site.site_gatherFailed = false;
                    site.site_hasValues = true;
                    site.site_installed = site.site_build != "";
                }
            }
            catch (Exception ex)
            {
                site.IIS_errorMessage = "Error retrieving IIS status: " + ex.Message;
                site.IIS_gatherFailed = true;
                site.IIS_installed = false;
                site.IIS_hasValues = false;
            }
            finally
            {
                site.ticksGetIIS = Environment.TickCount - startTicks;
            }

            return site;
        }

        private static string GetIisServiceState(ManagementScope scope)
        {
            string state = "";
            ObjectQuery query = new ObjectQuery(string.Format(@"SELECT Name, Started, State FROM Win32_Service WHERE Name='{0}'",
                "W3SVC"));
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            using (ManagementObjectCollection collection = searcher.Get())
            {
                // service not present on server will get a zero-length result
                if (0 != collection.Count)
                {
                    foreach (ManagementObject service in collection)
                    {
                        state = WmiHelpers.GetString(service, "State");
                        break;
                    }
                }
            }
            return state;
        }
        private static string GetAspVersion(ManagementScope scope)
        {
            string aspVersion = "0.0.0.0";
            // get version from HKLM - have to enum the ASP properties
            string[] paths = WmiHelpers.EnumRegistryKeys(scope, unchecked ((uint)(Int32)0x80000002), @"Software\Microsoft\ASP.NET");
            foreach (string key in paths)
            {
                // values to be a 4-part numeric string - and KB says to not trust ASPVersion, so we don't even look at it
                string[] words = key.ToString().Split('.');
                if (words.Length == 4)
                {
                    try
                    {
                        Convert.ToInt32(words[0]);
                        // found at least one path name that looks like "4.0.30319.0"
                        if (1 == Helpers.CompareVersionString(key.ToString(), aspVersion))
                        {
                            // take the greatest value found
                            aspVersion = key.ToString();
                        }
                    }
                    catch
                    {
                        // not a Numeric version node
                    }
                }
            }

            if (aspVersion == "0.0.0.0")
            {
                aspVersion = "";
            }

            return aspVersion;
        }

        private static string GetSharepointVersion(ManagementScope scope, string computer)
        {
            string build = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002),
                @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\15.0", "Version", "");
            if (build == "")
            {
                build = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002),
                    @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\14.0", "Version", "");
            }
            if (build == "")
            {
                build = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002),
                    @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0", "Version", "");
            }
            if (build == "")
            {
                build = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002),
                    @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\11.0", "Version", "");
            }
            return build;
        }

        private static bool IsMossInstalled(ManagementScope scope, string computer)
        {
            // only called when certain there is at least WSS installed on the computer
            string path = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\15.0\WSS\InstalledProducts\90140000-110D-0000-1000-0000000FF1CE\DisplayName";
            string name = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002), path, "", "");

            if (name == "")
            {
                path = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\14.0\WSS\InstalledProducts\90140000-110D-0000-1000-0000000FF1CE\DisplayName";
                name = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002), path, "", "");
            }
            if (name == "")
            {
                path = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\WSS\InstalledProducts\90120000-110D-0000-1000-0000000FF1CE\DisplayName";
                name = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002), path, "", "");
            }

            if (name == "")
            {
                path = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\WSS\InstalledProducts\90120000-110D-0000-0000-0000000FF1CE\DisplayName";
                name = WmiHelpers.GetRegistryString(scope, unchecked ((uint)(Int32)0x80000002), path, "", "");
            }

            return name != "";
        }

        private static void TranslateSharePointVersion(string build, bool isMossInstalled, out string product, out string release, out string majorVersion)
        {
            Version[] wss_version_list_2 = {
                new Version("6.0.0"), new Version("6.0.0.5530"),  new Version("6.0.0.6361"),
                new Version("6.0.0.6568"),  new Version("6.0.0.8165"),
                };
            string[,] wss_version_desc_2 = {
                {"Windows SharePoint Services 2.0", "Beta"}, {"Windows SharePoint Services 2.0", "RTM"}, {"Windows SharePoint Services 2.0", "SP1"},
                {"Windows SharePoint Services 2.0", "SP2"}, {"Windows SharePoint Services 3.0", "SP3"},
                };

            Version[] wss_version_list_3 = {
                new Version("11.0.0"), new Version("11.0.0.5608"), new Version("11.0.0.5704"), new Version("11.0.0.6361"),
                new Version("11.0.0.6715"), new Version("11.0.0.7969"), new Version("11.0.0.8126"), new Version("11.0.0.8168"),
                new Version("11.0.0.8173"),
            };
            string[,] wss_version_desc_3 = {
                {"Windows SharePoint Services 2.0", "Beta"}, {"Windows SharePoint Services 2.0", "RTM"}, {"SharePoint Portal Server 2003", "RTM"},
                {"Windows SharePoint Services 2.0", "SP1"}, {"SharePoint Portal Server 2003", "SP1"},
                {"Windows SharePoint Services 2.0", "SP2"}, {"SharePoint Portal Server 2003", "SP2"},
                {"SharePoint Portal Server 2003", "SP3"}, {"Windows SharePoint Services 2.0", "SP3"},
            };

            Version[] wss_version_list_4 = {
                new Version("12.0.0.0"), new Version("12.0.0.4518"), new Version("12.0.0.6219"), new Version("12.0.0.6421"),
            };
            string[,] wss_version_desc_4 = {
                {"Windows SharePoint Services 3.0", "Beta"}, {"Windows SharePoint Services 3.0", "RTM"},
                {"Windows SharePoint Services 3.0", "SP1"}, {"Windows SharePoint Services 3.0", "SP2"},
            };

            Version[] wss_version_list_5 = {
                new Version("14.0.0.0"), new Version("14.0.0.4730"), new Version("14.0.0.4762"),
                new Version("14.0.0.6029"),
            };
            string[,] wss_version_desc_5 = {
                {"SharePoint Foundation 4.0", "Beta"}, {"SharePoint Foundation 4.0", "RC"}, {"SharePoint Foundation 4.0", "RTM"},
                {"SharePoint Foundation 4.0", "SP1"},
            };

            Version[] wss_version_list_6 = {
                new Version("15.0.0.0"), new Version("15.0.0.4128"), new Version("15.0.0.6500"),
            };
            string[,] wss_version_desc_6 = {
                {"SharePoint 2013", "Beta"}, {"SharePoint 2013", "Beta"}, {"SharePoint 2013", "RTM"},
            };

            bool plusSome = false;

            Version ver;
            try
            {
                ver = new Version(build);
            }
            catch
            {
                product = "";
                release = "";
                majorVersion = "";
                return;
            }

            if (ver.Major == 6)
            {
                // WSS 2.0
                int version = GetVersionMatch(ver, wss_version_list_2, out plusSome);

                product = wss_version_desc_2[version, 0];
                release = wss_version_desc_2[version, 1];
                majorVersion = "6.0";
            }
            else if (ver.Major == 11)
            {
                // WSS 2.0 or SPS 2003
                int version = GetVersionMatch(ver, wss_version_list_3, out plusSome);

                product = wss_version_desc_3[version, 0];
                release = wss_version_desc_3[version, 1];
                majorVersion = "11.0";
            }
            else if (ver.Major == 12)
            {
                // WSS 3.0 or MOSS 2007
                int version = GetVersionMatch(ver, wss_version_list_4, out plusSome);
                if (isMossInstalled)
                {
                    product = "MOSS 2007";
                }
                else
                {
                    product = "Windows SharePoint Services 3.0";
                }
                release = wss_version_desc_4[version, 1];
                majorVersion = "12.0";
            }
            else if (ver.Major == 14)
            {
                // SharePoint Foundation 4.0 or MOSS 2010
                int version = GetVersionMatch(ver, wss_version_list_5, out plusSome);
                if (isMossInstalled)
                {
                    product = "SharePoint Server 2010";
                }
                else
                {
                    product = "SharePoint Foundation 4.0";
                }
                release = wss_version_desc_5[version, 1];
                majorVersion = "14.0";
            }
            else if (ver.Major == 15)
            {
                // SharePoint 2013
                int version = GetVersionMatch(ver, wss_version_list_6, out plusSome);
                if (isMossInstalled)
                {
                    product = "SharePoint Server 2013";
                }
                else
                {
                    product = "SharePoint Foundation 2013";
                }
                release = wss_version_desc_6[version, 1];
                majorVersion = "15.0";
            }
            else
            {
                product = "Unknown SharePoint version";
                release = "";
                majorVersion = "Unknown";
            }

            // If we're not an exact match, then we've gotten a build > the one listed.
            // So we tag it with a "+".
            if (plusSome)
            {
                release += "+";
            }
        }

        // return index of last version that is smaller the the specified one
        private static int GetVersionMatch(Version build, Version[] versionList, out bool plusSome)
        {
            plusSome = false;
            int match = -1;
            for (int i = 0; i < versionList.Length; i++)
            {
                int comp = CompareVersion(versionList[i], build);
                if (comp == 0)
                {
                    match = i;
                    break;
                }
                else if (comp > 0)
                {
                    match = Math.Max(i - 1, 0);
                    plusSome = i > 0;
                    break;
                }
            }
            if (match == -1)
            {
                // We have a value that somehow is larger than all possible MOSS ones.  Use the largest.
                match = versionList.Length - 1;
                plusSome = true;
            }
            return match;
        }

        // return 0 if equal, 1 if 1 is larger, -1 if 2 is larger
        private static int CompareVersion(Version one, Version two)
        {
            int result = 0;
            if (one.Major != two.Major)
            {
                result = Helpers.CompareInt(one.Major, two.Major);
            }
            else if (one.Minor != two.Minor)
            {
                result = Helpers.CompareInt(one.Minor, two.Minor);
            }
            else if (one.Build != two.Build)
            {
                result = Helpers.CompareInt(one.Build, two.Build);
            }
            else if (one.Revision != two.Revision)
            {
                result = Helpers.CompareInt(one.Revision, two.Revision);
            }
            else
            {
                result = 0;
            }
            return result;
        }

        #endregion Site

        // ---------------------------------------------------------------------
        #region Helper Methods

        public static string TranslateExceptionMessage(Exception ex)
        {
            string errorMessage;
            if (ex.Message.Contains("80070005"))
            {
                errorMessage = "Error: Insufficient privileges to access the host server. Local administrator access is required to monitor a server and its site.";
            }
            else if (ex.Message.ToUpper().Contains("800706BA"))
            {
                errorMessage = "Error: Computer is unreachable. Check that the host server is up and that you have correctly entered the name of the server to monitor.";
            }
            else
            {
                errorMessage = "Error: Can't connect to host server to monitor its status. " + ex.Message;
            }
            return errorMessage;
        }

        private static string WindowsVersion(string versionString)
        {
            // Windows NT 4.0 does not have these NT 5 prefixes
            if (versionString.Substring(0, 1) == "4")
            {
                return "Windows NT";
            }

            switch (versionString.Substring(0, 3))
            {
                case "5.0": return "Microsoft Windows 2000";
                case "5.1": return "Microsoft Windows XP";  // Microsoft Windows XP Professional
                case "5.2": return "Microsoft Windows Server 2003";  // Microsoft Windows Server 2003, Standard Edition
                case "5.3": return "Microsoft Windows 2008";
                case "6.0": return "Microsoft Windows Server 2008";
                case "6.1": return "Microsoft Windows Server 2008";
                case "6.2": return "Microsoft Windows Server 2012";
                default: return "Windows " + versionString;
            }
        }

        #endregion Helper Methods
    }
}
