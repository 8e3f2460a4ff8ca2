/*
 * Gathers the performance snapshot of the host through WMI (processor, memory, drives, disk
 * times, ASP.NET requests and web connections) and times an HTTP request to the site. The disk
 * times come from raw counters, which give a time per operation only between two samples; the
 * previous sample, like the running average of ASP.NET requests, belongs to the host being
 * watched, and ResetPerfCounters drops both when the host or site changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    /// <summary>
    /// The static fields hold state shared by all callers: the previous raw disk sample, and the
    /// running sum and count of ASP.NET requests per second. All of them are read and written under
    /// countersLock, so concurrent gathers update them together.
    /// </summary>
    public static class DetailsGatherer
    {
        /// <summary>
        /// Thirty seconds is the limit for the whole HTTP request to the site.
        /// </summary>
        private const int pingTimeoutMilliseconds = 30000;
        private static readonly object countersLock = new object();
        /// <summary>
        /// This stays false until the first disk sample is stored. While it is false, no disk time
        /// is computed, because one raw sample gives no interval.
        /// </summary>
        private static bool haveDiskSample;
        private static uint lastReadTime, lastReadCount, lastWriteTime, lastWriteCount;
        /// <summary>
        /// These are the running total and count behind IIS_requestsPerSecondAverage. They grow
        /// with every successful ASP.NET read until ResetPerfCounters clears them.
        /// </summary>
        private static ulong requestsPerSecondSum;
        private static uint requestsPerSecondCount;

        /// <summary>
        /// Forgets the disk sample and the request average so the next gather starts fresh. The
        /// last raw disk values stay in their fields but are ignored until a new sample sets
        /// haveDiskSample again.
        /// </summary>
        public static void ResetPerfCounters()
        {
            lock (countersLock)
            {
                haveDiskSample = false;
                requestsPerSecondSum = 0;
                requestsPerSecondCount = 0;
            }
        }

        public static DetailsData GetDetailsData(string siteName, string serverName)
        {
            DetailsData data = new DetailsData(siteName, serverName);
            data.collectionTime = DateTime.Now;

            ManagementScope scope;
            // Environment.TickCount counts milliseconds, so each ticks field is the elapsed time
            // of one stage in ms.
            long start = Environment.TickCount;
            try
            {
                ConnectionOptions options = new ConnectionOptions();
                options.Timeout = new TimeSpan(0, 0, Globals.wmiConnectionTimeout);
                // Connects to the root\cimv2 namespace on the named host, waiting at most
                // wmiConnectionTimeout seconds.
                scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2", serverName), options);
                scope.Connect();
                data.computer_up = true;
                data.ticksConnectCimv2 = Environment.TickCount - start;
            }
            catch (Exception ex)
            {
                string message = Gatherer.TranslateExceptionMessage(ex);
                // Without a connection nothing else can be read. All three parts share the one
                // message, and the data is returned before any figure or up flag is set.
                data.computer_errorMessage = data.IIS_errorMessage = data.site_errorMessage = message;
                CoreGlobals.traceLog.ErrorFormat("Details gathering failed: {0}", message);
                return data;
            }

            start = Environment.TickCount;
            try
            {
                // Each part has its own try block, so a failure in the computer figures still lets
                // the ASP.NET and connection figures be read. The part's gatherFailed flag is
                // cleared only after the whole part completes.
                GetComputerFigures(scope, data);
                data.computer_gatherFailed = false;
                data.computer_hasValues = true;
            }
            catch (Exception ex)
            {
                data.computer_errorMessage = Gatherer.TranslateExceptionMessage(ex);
            }
            data.ticksGetComputer = Environment.TickCount - start;

            start = Environment.TickCount;
            try
            {
                GetAspNetFigures(scope, data);
                data.IIS_gatherFailed = false;
                data.IIS_up = true;
                data.IIS_hasValues = true;
            }
            catch (Exception ex)
            {
                // A failure in either ASP.NET query fails the whole IIS part, but the connection
                // query below still runs.
                data.IIS_errorMessage = "Error retrieving ASP.NET figures: " + ex.Message;
            }
            try
            {
                // Reads the _Total instance, so the connection counts are summed over all web
                // sites on the host rather than the one site being watched.
                ManagementBaseObject web = QueryFirst(scope, "SELECT CurrentConnections, MaximumConnections FROM Win32_PerfFormattedData_W3SVC_WebService WHERE Name='_Total'");
                data.site_currentConnections = (uint)WmiHelpers.GetUlong(web, "CurrentConnections");
                data.site_maximumConnections = (uint)WmiHelpers.GetUlong(web, "MaximumConnections");
                data.site_gatherFailed = false;
                data.site_up = true;
            }
            catch (Exception ex)
            {
                data.site_errorMessage = "Error retrieving web service connections: " + ex.Message;
            }
            // This timing covers both the ASP.NET queries and the connection query.
            data.ticksGetIIS = Environment.TickCount - start;
            return data;
        }

        private static void GetComputerFigures(ManagementScope scope, DetailsData data)
        {
            ManagementBaseObject processor = QueryFirst(scope, "SELECT PercentProcessorTime FROM Win32_PerfFormattedData_PerfOS_Processor WHERE Name='_Total'");
            data.computer_percentProcessorTime = WmiHelpers.GetUlong(processor, "PercentProcessorTime");

            // Available memory is in KB, total memory in bytes, as the memory chart expects.
            ManagementBaseObject memory = QueryFirst(scope, "SELECT PagesPersec, AvailableKBytes FROM Win32_PerfFormattedData_PerfOS_Memory");
            data.computer_memoryPagesPerSecond = (uint)WmiHelpers.GetUlong(memory, "PagesPersec");
            data.computer_availablePhysicalMemory = WmiHelpers.GetUlong(memory, "AvailableKBytes");
            ManagementBaseObject system = QueryFirst(scope, "SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
            data.computer_totalPhysicalMemory = WmiHelpers.GetUlong(system, "TotalPhysicalMemory");
            // TotalPhysicalMemory is in bytes, so dividing by 1024 puts it in the same KB unit as
            // AvailableKBytes.
            ulong totalKBytes = data.computer_totalPhysicalMemory / 1024;
            // The percentage is skipped when the total is zero or the free memory exceeds it,
            // since either would break the unsigned arithmetic. For example, 8,388,608 KB total
            // and 2,097,152 KB free gives 6,291,456 × 100 / 8,388,608 = 75.
            if (totalKBytes > 0 && data.computer_availablePhysicalMemory <= totalKBytes)
            {
                data.computer_memoryInUsePercentage = (int)((totalKBytes - data.computer_availablePhysicalMemory) * 100 / totalKBytes);
            }

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT Name, PercentFreeSpace FROM Win32_PerfFormattedData_PerfDisk_LogicalDisk")))
            using (ManagementObjectCollection disks = searcher.Get())
            {
                foreach (ManagementObject disk in disks)
                {
                    string name = WmiHelpers.GetString(disk, "Name");
                    // _Total is the sum row rather than a drive, so only the individual volumes
                    // are added.
                    if (name != "_Total")
                    {
                        DriveData drive = new DriveData();
                        drive.drive = name;
                        drive.PercentFreeSpace = (uint)WmiHelpers.GetUlong(disk, "PercentFreeSpace");
                        data.computer_driveData.Add(drive);
                    }
                }
            }

            // Raw average timers: the time per operation is the growth of the time counter, in
            // ticks of Frequency_PerfTime, divided by the growth of the operation count.
            ManagementBaseObject diskTimes = QueryFirst(scope, "SELECT AvgDisksecPerRead, AvgDisksecPerRead_Base, AvgDisksecPerWrite, AvgDisksecPerWrite_Base, Frequency_PerfTime FROM Win32_PerfRawData_PerfDisk_LogicalDisk WHERE Name='_Total'");
            uint readTime = (uint)WmiHelpers.GetUlong(diskTimes, "AvgDisksecPerRead");
            uint readCount = (uint)WmiHelpers.GetUlong(diskTimes, "AvgDisksecPerRead_Base");
            uint writeTime = (uint)WmiHelpers.GetUlong(diskTimes, "AvgDisksecPerWrite");
            uint writeCount = (uint)WmiHelpers.GetUlong(diskTimes, "AvgDisksecPerWrite_Base");
            ulong frequency = WmiHelpers.GetUlong(diskTimes, "Frequency_PerfTime");
            // The lock makes reading the previous sample and storing the new one a single step for
            // concurrent callers.
            lock (countersLock)
            {
                // On the first sample after start or reset there is nothing to subtract from, so
                // the values are only stored. A zero frequency also skips the calculation, which
                // avoids a division by zero.
                if (haveDiskSample && frequency > 0)
                {
                    // The unchecked subtraction still gives the right difference when a 32-bit
                    // counter has wrapped. For example, a new value of 5 after a previous value of
                    // 4,294,967,290 gives 11.
                    data.computer_diskSecondsPerRead = MillisecondsPerOperation(unchecked(readTime - lastReadTime), unchecked(readCount - lastReadCount), frequency);
                    data.computer_diskSecondsPerWrite = MillisecondsPerOperation(unchecked(writeTime - lastWriteTime), unchecked(writeCount - lastWriteCount), frequency);
                }
                lastReadTime = readTime;
                lastReadCount = readCount;
                lastWriteTime = writeTime;
                lastWriteCount = writeCount;
                haveDiskSample = true;
            }
        }

        /// <summary>
        /// Converts ticks to milliseconds and divides by the number of operations. For example,
        /// 200,000 ticks at a frequency of 10,000,000 over 20 reads gives 200,000 × 1000 /
        /// 10,000,000 = 20 ms, and 20 / 20 = 1 ms per read. With no operations in the interval it
        /// returns 0.
        /// </summary>
        private static uint MillisecondsPerOperation(uint ticks, uint operations, ulong frequency)
        {
            return operations == 0 ? 0 : (uint)(ticks * 1000.0 / frequency / operations);
        }

        private static void GetAspNetFigures(ManagementScope scope, DetailsData data)
        {
            ManagementBaseObject aspNet = QueryFirst(scope, "SELECT RequestsQueued, RequestsRejected FROM Win32_PerfFormattedData_ASPNET_ASPNET");
            data.IIS_requestsQueued = (uint)WmiHelpers.GetUlong(aspNet, "RequestsQueued");
            data.IIS_requestsRejected = (uint)WmiHelpers.GetUlong(aspNet, "RequestsRejected");
            ManagementBaseObject applications = QueryFirst(scope, "SELECT RequestsPerSec, RequestsTotal FROM Win32_PerfFormattedData_ASPNET_ASPNETApplications WHERE Name='__Total__'");
            data.IIS_requestsPerSecond = (uint)WmiHelpers.GetUlong(applications, "RequestsPerSec");
            data.IIS_requestsTotal = (uint)WmiHelpers.GetUlong(applications, "RequestsTotal");
            lock (countersLock)
            {
                // Every successful ASP.NET read adds its sample to the running average. Samples of
                // 10, 20 and 30 give 60 / 3 = 20, and the integer division drops any remainder.
                requestsPerSecondSum += data.IIS_requestsPerSecond;
                requestsPerSecondCount++;
                data.IIS_requestsPerSecondAverage = (uint)(requestsPerSecondSum / requestsPerSecondCount);
            }
        }

        /// <summary>
        /// The first object the query returns; a query that returns none fails, since the
        /// counters asked for are missing on the host.
        /// </summary>
        private static ManagementBaseObject QueryFirst(ManagementScope scope, string query)
        {
            // The using blocks dispose the searcher and the collection on leaving, including the
            // early return with the first result.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            using (ManagementObjectCollection results = searcher.Get())
            {
                foreach (ManagementObject result in results)
                {
                    return result;
                }
            }
            // This is reached only when the query returned no objects.
            throw new InvalidOperationException("The host has no performance data for: " + query);
        }

        /// <summary>
        /// Requests the site's address and times the full response in milliseconds. Any failure
        /// (no connection, an error status, a timeout) leaves site_gatherFailed set, the error
        /// text, and a response time of -1.
        /// </summary>
        public static PingData GetPingData(string siteName, string serverName)
        {
            PingData ping = new PingData(siteName, serverName);
            ping.collectionTime = DateTime.Now;
            string url = siteName.Contains("://") ? siteName : "http://" + siteName;
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                // Sends the current user's Windows credentials with the request.
                request.UseDefaultCredentials = true;
                request.Timeout = pingTimeoutMilliseconds;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // The body is read to the end so the measured time covers the full response,
                    // not just the headers.
                    reader.ReadToEnd();
                }
                // The stopwatch started before the request was created, so this time includes
                // creating the request, connecting and downloading the body.
                ping.site_responseTime = watch.ElapsedMilliseconds;
                ping.site_up = true;
                ping.site_gatherFailed = false;
            }
            catch (Exception ex)
            {
                // -1 marks a failed ping. Neither site_up nor site_gatherFailed is changed here.
                ping.site_responseTime = -1;
                ping.site_errorMessage = ex.Message;
            }
            return ping;
        }
    }
}
