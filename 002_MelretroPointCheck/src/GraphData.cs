/*
 * Keeps the rolling chart history for a monitored server and site. Each AddItem appends one point
 * per series from the latest details and ping results, drops the oldest point once a series
 * reaches maxSize, and recomputes each series maximum for chart scaling. The series are parallel
 * lists indexed by sample and trimmed together on the processor series' count. Two lists are
 * exceptions: the drive list holds only the latest snapshot, and the response-time list fills from
 * ping results on its own schedule. Dummy data can be loaded for placeholder charts, and the
 * no-data flags make the first real point discard it.
 */
using System;
using System.Collections.Generic;

namespace Melretro.PointCheck
{
    public class MemoryUsage
    {
        public MemoryUsage(ulong available, ulong total)
        {
            computer_availablePhysicalMemory = available;
            computer_totalPhysicalMemory = total;
        }
        public ulong Total_Physical_Memory
        {
            get
            {
                // Divides the stored total by 1024 twice; example: 17179869184 gives 16384.
                ulong total = computer_totalPhysicalMemory / (1024 * 1024);
                return total;
            }
        }
        public ulong Physical_Memory_Used
        {
            get
            {
                // Only the total is divided by 1024 before the available figure is subtracted, and
                // then the difference is divided again. Example: total 17179869184 and available
                // 8388608 give (16777216 - 8388608) / 1024 = 8192. The subtraction is unsigned, so
                // available must not exceed total / 1024.
                ulong used = ((computer_totalPhysicalMemory / 1024) - computer_availablePhysicalMemory)/1024;
                return used;
            }
        }

        private ulong computer_availablePhysicalMemory;
        private ulong computer_totalPhysicalMemory;
    }
    /// <summary>
    /// Queued and rejected request counts for one sample, plotted together; maxIIS_requests covers
    /// both.
    /// </summary>
    public class AspRequests
    {
        public AspRequests(uint queued, uint rejected)
        {
            requestsQueued = queued;
            requestsRejected = rejected;
        }
        public uint Requests_Queued
        {
            get
            {
                return requestsQueued;
            }
        }

        public uint RequestsRejected
        {
            get
            {
                return requestsRejected;
            }
        }
        private uint requestsQueued;
        private uint requestsRejected;
    }
    /// <summary>
    /// Current and maximum connection counts for one sample; maxSite_connections covers both.
    /// </summary>
    public class WebConnections
    {
        public WebConnections(ulong current, ulong maximum)
        {
            site_currentConnections = current;
            site_maximumConnections = maximum;
        }
        public ulong Maximum_Connections
        {
            get
            {
                return site_maximumConnections;
            }
        }
        public ulong Current_Connections
        {
            get
            {
                return site_currentConnections;
            }
        }

        private ulong site_currentConnections;
        private ulong site_maximumConnections;
    }

    internal class GraphData
    {
        /// <summary>
        /// Only sets the history length; the series start empty and the no-data flags start true.
        /// </summary>
        public GraphData(int maxDataPoints)
        {
            maxSize = maxDataPoints;
        }
        /// <summary>
        /// Either argument may be null, so details and ping results can arrive separately; a null
        /// argument leaves its series untouched.
        /// </summary>
        public void AddItem(DetailsData newDetailsData, PingData newPingData)
        {
            if (newDetailsData != null)
            {
                // The first real details point clears any dummy series, including site
                // connections; site_responseTime is cleared only through the site and ping flags.
                if (noDataAvailable)
                {
                    computer_percentProcessorTime.Clear();
                    computer_memoryPagesPerSecond.Clear();
                    computer_memoryusage.Clear();
                    computer_memoryInUsePercentage.Clear();
                    computer_diskTime.Clear();
                    computer_diskFreeSpace.Clear();
                    IIS_requestsPerSecond.Clear();
                    IIS_requests.Clear();
                    site_connections.Clear();

                    noDataAvailable = false;
                }
                if (noSiteDataAvailable)
                {
                    site_connections.Clear();
                    site_responseTime.Clear();

                    noSiteDataAvailable = false;
                }
                // Trimming depends on the processor series alone but removes the first entry of
                // every other list too, so the lists must grow in step. The drive list is also
                // trimmed here, but it is rebuilt a few steps below.
                if (computer_percentProcessorTime.Count == maxSize)
                {
                    computer_percentProcessorTime.RemoveAt(0);
                    computer_memoryPagesPerSecond.RemoveAt(0);
                    computer_memoryusage.RemoveAt(0);
                    computer_memoryInUsePercentage.RemoveAt(0);
                    computer_diskTime.RemoveAt(0);
                    if (computer_diskFreeSpace.Count != 0)
                        computer_diskFreeSpace.RemoveAt(0);
                    IIS_requestsPerSecond.RemoveAt(0);
                    IIS_requests.RemoveAt(0);
                    if (site_connections.Count == maxSize)
                        site_connections.RemoveAt(0);
                }
                
                computer_percentProcessorTime.Add(newDetailsData.computer_percentProcessorTime);
                // Each maximum is rescanned over the whole series rather than compared with the
                // new value, so a peak drops out of the scale once its point is trimmed. Example:
                // [90, 20, 30] trimmed and extended to [20, 30, 10] gives 30, not 90.
                maxComputer_percentProcessorTime = 0;
                for (int i = 0; i < computer_percentProcessorTime.Count; i++) { maxComputer_percentProcessorTime = Math.Max(maxComputer_percentProcessorTime, computer_percentProcessorTime[i]); }
                
                computer_memoryPagesPerSecond.Add(newDetailsData.computer_memoryPagesPerSecond);
                maxComputer_memoryPagesPerSecond = 0;
                for (int i = 0; i < computer_memoryPagesPerSecond.Count; i++) { maxComputer_memoryPagesPerSecond = Math.Max(maxComputer_memoryPagesPerSecond, computer_memoryPagesPerSecond[i]); }

                MemoryUsage memoryUsage = new MemoryUsage
                    (newDetailsData.computer_availablePhysicalMemory, newDetailsData.computer_totalPhysicalMemory);
                computer_memoryusage.Add(memoryUsage);
                maxComputer_memory = 0;
                // One maximum covers both used and total memory, so the chart axis fits the larger
                // line.
                for (int i = 0; i < computer_memoryusage.Count; i++) { maxComputer_memory = Math.Max(maxComputer_memory, computer_memoryusage[i].Physical_Memory_Used); maxComputer_memory = Math.Max(maxComputer_memory, computer_memoryusage[i].Total_Physical_Memory); }
                
                computer_memoryInUsePercentage.Add(newDetailsData.computer_memoryInUsePercentage);
                maxComputer_memoryInUsePercentage = 0;
                for (int i = 0; i < computer_memoryInUsePercentage.Count; i++) { maxComputer_memoryInUsePercentage = Math.Max(maxComputer_memoryInUsePercentage, computer_memoryInUsePercentage[i]); }

                // Plots the slower of read and write disk time; example: read 4 and write 9 plot
                // 9.
                uint diskTimeToAdd = Math.Max(newDetailsData.computer_diskSecondsPerRead, newDetailsData.computer_diskSecondsPerWrite);
                computer_diskTime.Add(diskTimeToAdd);
                maxComputer_diskTime = 0;
                for (int i = 0; i < computer_diskTime.Count; i++) { maxComputer_diskTime = Math.Max(maxComputer_diskTime, computer_diskTime[i]); }

                // The list is replaced, not appended to, so it keeps only the newest drive
                // snapshot. Each DriveData is copied, so later changes to the details object do
                // not reach the chart.
                computer_diskFreeSpace = new List<DriveData>();
                foreach (DriveData drive in newDetailsData.computer_driveData)
                {
                    DriveData newDrive = new DriveData();
                    newDrive.drive = drive.drive;
                    newDrive.PercentFreeSpace = drive.PercentFreeSpace;
                    computer_diskFreeSpace.Add(newDrive);
                }

                // A zero instantaneous rate falls back to the average. Example: 0 with an average
                // of 12 plots 12, while 5 with an average of 12 plots 5.
                uint requestsPerSecToAdd = (newDetailsData.IIS_requestsPerSecond != 0)?newDetailsData.IIS_requestsPerSecond:newDetailsData.IIS_requestsPerSecondAverage;
                IIS_requestsPerSecond.Add(requestsPerSecToAdd);
                maxIIS_requestsPerSecond = 0;
                for (int i = 0; i < IIS_requestsPerSecond.Count; i++) { maxIIS_requestsPerSecond = Math.Max(maxIIS_requestsPerSecond, IIS_requestsPerSecond[i]); }

                AspRequests aspRequests = new AspRequests(newDetailsData.IIS_requestsQueued, newDetailsData.IIS_requestsRejected);
                IIS_requests.Add(aspRequests);
                maxIIS_requests = 0;
                for (int i = 0; i < IIS_requests.Count; i++) { maxIIS_requests = Math.Max(maxIIS_requests, IIS_requests[i].Requests_Queued); maxIIS_requests = Math.Max(maxIIS_requests, IIS_requests[i].RequestsRejected); }

                WebConnections webConnections = new WebConnections(newDetailsData.site_currentConnections, newDetailsData.site_maximumConnections);
                site_connections.Add(webConnections);
                maxSite_connections = 0;
                for (int i = 0; i < site_connections.Count; i++) { maxSite_connections = Math.Max(maxSite_connections, site_connections[i].Current_Connections); maxSite_connections = Math.Max(maxSite_connections, site_connections[i].Maximum_Connections); }

            }
            if (newPingData != null)
            {
                // The first real ping result discards the dummy response times.
                if (noPingDataAvailable)
                {
                    site_responseTime.Clear();

                    noPingDataAvailable = false;
                }
                if (site_responseTime.Count == maxSize)
                {
                    site_responseTime.RemoveAt(0);
                }

                // A response time of -1 is plotted as 0. This maximum is only raised, never
                // rescanned, so it keeps a peak after that point is trimmed; since it starts at 0,
                // -1 never becomes the maximum.
                site_responseTime.Add((newPingData.site_responseTime == -1? 0 : newPingData.site_responseTime));
                maxSite_responseTime = Math.Max(maxSite_responseTime, newPingData.site_responseTime);

            }
        }
        /// <summary>
        /// Pads the processor, memory, request and connection series with countDetails zero points.
        /// When the padding would pass maxSize, countDetails points, not just the excess, are first
        /// removed from the front of each non-empty series. Example: maxSize 40, 38 points and
        /// countDetails 5 gives 43, which exceeds 40, so 5 are removed to leave 33 and 5 zeros
        /// bring it back to 38. The disk series and all maxima are left unchanged.
        /// </summary>
        public void AddEmptyDataPoints(int countDetails)
        {
            if(computer_percentProcessorTime.Count + countDetails > maxSize)
            {
                for(int i=0; i < countDetails; i++)
                {
                    if(computer_percentProcessorTime.Count != 0)
                        computer_percentProcessorTime.RemoveAt(0);
                    if(computer_memoryPagesPerSecond.Count != 0)
                        computer_memoryPagesPerSecond.RemoveAt(0);
                    if(computer_memoryusage.Count != 0)
                        computer_memoryusage.RemoveAt(0);
                    if(computer_memoryInUsePercentage.Count != 0)
                        computer_memoryInUsePercentage.RemoveAt(0);
                    if(IIS_requestsPerSecond.Count != 0)
                        IIS_requestsPerSecond.RemoveAt(0);
                    if(IIS_requests.Count != 0)
                        IIS_requests.RemoveAt(0);
                    if(site_connections.Count != 0)
                        site_connections.RemoveAt(0);
                }
            }
            for(int i=0; i < countDetails; i++)
            {
                computer_percentProcessorTime.Add(0);
                computer_memoryPagesPerSecond.Add(0);
                MemoryUsage memUsage = new MemoryUsage(0, 0);
                computer_memoryusage.Add(memUsage);
                computer_memoryInUsePercentage.Add(0);
                IIS_requestsPerSecond.Add(0);
                AspRequests aspRequests = new AspRequests(0, 0);
                IIS_requests.Add(aspRequests);
                WebConnections webConnections = new WebConnections(0, 0);
                site_connections.Add(webConnections);
            }
        }
        /// <summary>
        /// Clears the history and maxima but keeps maxSize and the no-data flags.
        /// </summary>
        public void ResetAll()
        {
            computer_diskTime.Clear();
            computer_diskFreeSpace.Clear();
            computer_percentProcessorTime.Clear();
            computer_memoryPagesPerSecond.Clear();
            computer_memoryusage.Clear();
            computer_memoryInUsePercentage.Clear();
            IIS_requestsPerSecond.Clear();
            IIS_requests.Clear();
            site_connections.Clear();
            site_responseTime.Clear();

            maxComputer_percentProcessorTime = 0;
            maxComputer_memoryPagesPerSecond = 0;
            maxComputer_memoryInUsePercentage = 0;
            maxComputer_memory = 0;
            maxIIS_requestsPerSecond = 0;
            maxIIS_requests = 0;
            maxSite_responseTime = 0;
            maxSite_connections = 0;
            maxComputer_diskTime = 0;
        }
        /// <summary>
        /// Clears only the site connections, the response times and their maxima, leaving the
        /// computer and web server series.
        /// </summary>
        public void ResetSiteOnly()
        {
            site_connections.Clear();
            site_responseTime.Clear();

            maxSite_responseTime = 0;
            maxSite_connections = 0;

        }
        public const double Chart_AutoMinValue = System.Double.MinValue;
        public const double Chart_AutoMaxValue = -1.79769313486231e+308;


        //The data series
        public List<ulong> computer_percentProcessorTime = new List<ulong>();
        public List<uint> computer_memoryPagesPerSecond = new List<uint>();
        public List<MemoryUsage> computer_memoryusage = new List<MemoryUsage>();
        public List<int> computer_memoryInUsePercentage = new List<int>();
        public List<uint> computer_diskTime = new List<uint>();
        public List<DriveData> computer_diskFreeSpace = new List<DriveData>();
        public List<uint> IIS_requestsPerSecond = new List<uint>();
        public List<AspRequests> IIS_requests = new List<AspRequests>();
        public List<WebConnections> site_connections = new List<WebConnections>();
        public List<long> site_responseTime = new List<long>();

        //The maximum values of the series
        public ulong maxComputer_percentProcessorTime;
        public uint maxComputer_memoryPagesPerSecond;
        public int maxComputer_memoryInUsePercentage;
        public ulong maxComputer_memory;
        public uint maxComputer_diskTime;
        public uint maxIIS_requestsPerSecond;
        public uint maxIIS_requests;
        public long maxSite_responseTime;
        public ulong maxSite_connections;

        //Whether or not we have valid data
        public bool noDataAvailable = true;
        /// <summary>
        /// These two flags gate the clearing of the site series separately, so placeholders are
        /// replaced whether details or ping results arrive first.
        /// </summary>
        public bool noSiteDataAvailable = true;
        public bool noPingDataAvailable = true;

        //The maximum number of data points that the upper component wants at a time
        public int maxSize = 40;

        /// <summary>
        /// Adds four random sample points per series for placeholder charts, then sets
        /// noDataAvailable so that the first real AddItem clears them. The disk time and drive
        /// lists get no dummy points.
        /// </summary>
        public void LoadDummyData()
        {
            Random rand = new Random();

            for (int i = 0; i < 4; i++)
            {
                int data = rand.Next(10);
                computer_percentProcessorTime.Add(((ulong)(data * 10)));
                data = rand.Next(10);
                computer_memoryPagesPerSecond.Add(((uint)(data * 2)));
                data = rand.Next(10);
                MemoryUsage memUsage = new MemoryUsage((ulong)(data * 1024), 16777216);
                computer_memoryusage.Add(memUsage);
                data = rand.Next(10);
                computer_memoryInUsePercentage.Add(data*15);
                data = rand.Next(10);
                IIS_requestsPerSecond.Add((uint)(data * 3));
                data = rand.Next(10);
                AspRequests aspRequests = new AspRequests(2000, 25);
                IIS_requests.Add(aspRequests);
                data = rand.Next(10);
                LoadDummySiteData(data);
            }

            noDataAvailable = true;
        }
        /// <summary>
        /// Adds one site connection and response point derived from i; for example, i = 4 gives 12
        /// connections of 25 and a response of 9. It also sets both site flags, so real site or
        /// ping data replaces the point.
        /// </summary>
        public void LoadDummySiteData(int i)
        {
            WebConnections webConnections = new WebConnections((ulong)(i * 3), 25);
            site_connections.Add(webConnections);
            site_responseTime.Add(5 + i);

            noSiteDataAvailable = true;
            noPingDataAvailable = true;
        }

    }
}
