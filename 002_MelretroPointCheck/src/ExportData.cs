/*
 * Plain data carriers passed from the collectors to the alert checks and charts. DetailsData holds
 * one full sample of computer, web server and site figures, PingData holds one site response
 * check, and DriveData holds one drive's free-space percentage. Each gather-failed flag starts
 * true, so a sample counts as failed until a collector clears it. Reset returns a carrier to that
 * state for reuse, and Clone gives a separate copy to store or hand to another consumer while the
 * original is refilled.
 */
using System;
using System.Collections.Generic;

namespace Melretro.PointCheck
{
    /// <summary>
    /// One drive name with its free space as a whole percentage. CheckDriveFreeSpaceThreshold
    /// compares the percentage and puts the name in the alert text.
    /// </summary>
    public class DriveData
    {
        public string drive;
        public uint PercentFreeSpace;
        public DriveData()
        {
        }
    };
    public class DetailsData
    {
        public string serverName = "";
        public string siteName = "";
        public int siteId;
        public bool computer_gatherFailed = true;
        public bool computer_up;
        public bool computer_hasValues;
        public string computer_errorMessage = "";
        public ulong computer_percentProcessorTime;
        public uint computer_memoryPagesPerSecond;
        public ulong computer_availablePhysicalMemory;
        public ulong computer_totalPhysicalMemory;
        public int computer_memoryInUsePercentage;
        /// <summary>
        /// Starts as an empty list rather than null, so the chart and clone loops that iterate it
        /// need no null check.
        /// </summary>
        public List<DriveData> computer_driveData = new List<DriveData>();
        public uint computer_diskSecondsPerRead;
        public uint computer_diskSecondsPerWrite;
        public bool IIS_gatherFailed = true;
        public bool IIS_up;
        public bool IIS_hasValues;
        public string IIS_errorMessage = "";
        public uint IIS_requestsPerSecond;
        public uint IIS_requestsQueued;
        public uint IIS_requestsRejected;
        public uint IIS_requestsTotal;
        /// <summary>
        /// GraphData plots this value when IIS_requestsPerSecond is zero.
        /// </summary>
        public uint IIS_requestsPerSecondAverage;
        public bool site_gatherFailed = true;
        public bool site_up;
        public string site_errorMessage = "";
        public uint site_currentConnections;
        public uint site_maximumConnections;
        public long ticksConnectDefault;
        public long ticksConnectCimv2;
        public long ticksGetComputer;
        public long ticksGetIIS;
        /// <summary>
        /// Starts at DateTime.MinValue until a collection sets it, and Reset puts it back.
        /// </summary>
        public DateTime collectionTime = DateTime.MinValue;
        public DetailsData(string site, string server)
        {
            siteName = site;
            serverName = server;
        }
        /// <summary>
        /// Restores the defaults of the measured fields, including the true failed flags.
        /// serverName, siteName, siteId, computer_up and the tick fields keep their values. The
        /// drive list is replaced with a new one rather than cleared, so a list already handed out
        /// stays intact.
        /// </summary>
        public void Reset()
        {
            computer_gatherFailed = true;
            computer_hasValues = false;
            computer_errorMessage = "";
            computer_percentProcessorTime = 0;
            computer_memoryPagesPerSecond = 0;
            computer_availablePhysicalMemory = 0;
            computer_totalPhysicalMemory = 0;
            computer_memoryInUsePercentage = 0;
            computer_driveData = new List<DriveData>();
            computer_diskSecondsPerRead = 0;
            computer_diskSecondsPerWrite = 0;
            IIS_gatherFailed = true;
            IIS_up = false;
            IIS_hasValues = false;
            IIS_errorMessage = "";
            IIS_requestsPerSecond = 0;
            IIS_requestsQueued = 0;
            IIS_requestsRejected = 0;
            IIS_requestsTotal = 0;
            IIS_requestsPerSecondAverage = 0;
            site_gatherFailed = true;
            site_up = false;
            site_errorMessage = "";
            site_currentConnections = 0;
            site_maximumConnections = 0;
            collectionTime = DateTime.MinValue;
        }
        /// <summary>
        /// Copies every DriveData into a new list, so the clone shares no drive objects with the
        /// original. siteId, computer_up and the tick fields keep their defaults in the copy.
        /// </summary>
        public DetailsData Clone()
        {
            DetailsData newData = new DetailsData(this.siteName, this.serverName);
            newData.computer_gatherFailed = computer_gatherFailed;
            newData.computer_hasValues = computer_hasValues;
            newData.computer_errorMessage = computer_errorMessage;
            newData.computer_percentProcessorTime = computer_percentProcessorTime;
            newData.computer_memoryPagesPerSecond = computer_memoryPagesPerSecond;
            newData.computer_availablePhysicalMemory = computer_availablePhysicalMemory;
            newData.computer_totalPhysicalMemory = computer_totalPhysicalMemory;
            newData.computer_memoryInUsePercentage = computer_memoryInUsePercentage;
            newData.computer_driveData = new List<DriveData>();
            foreach (DriveData driveData in computer_driveData)
            {
                DriveData newDriveData = new DriveData();
                newDriveData.drive = driveData.drive;
                newDriveData.PercentFreeSpace = driveData.PercentFreeSpace;
                newData.computer_driveData.Add(newDriveData);
            }
            newData.computer_diskSecondsPerRead = computer_diskSecondsPerRead;
            newData.computer_diskSecondsPerWrite = computer_diskSecondsPerWrite;
            newData.IIS_gatherFailed = IIS_gatherFailed;
            newData.IIS_up = IIS_up;
            newData.IIS_hasValues = IIS_hasValues;
            newData.IIS_errorMessage = IIS_errorMessage;
            newData.IIS_requestsPerSecond = IIS_requestsPerSecond;
            newData.IIS_requestsQueued = IIS_requestsQueued;
            newData.IIS_requestsRejected = IIS_requestsRejected;
            newData.IIS_requestsTotal = IIS_requestsTotal;
            newData.IIS_requestsPerSecondAverage = IIS_requestsPerSecondAverage;
            newData.site_gatherFailed = site_gatherFailed;
            newData.site_up = site_up;
            newData.site_errorMessage = site_errorMessage;
            newData.site_currentConnections = site_currentConnections;
            newData.site_maximumConnections = site_maximumConnections;
            newData.collectionTime = collectionTime;
            return newData;
        }
    };
    public class PingData
    {
        public string serverName = "";
        public string siteName = "";
        public bool site_gatherFailed = true;
        public bool site_up;
        public string site_errorMessage = "";
        /// <summary>
        /// GraphData plots a value of -1 here as 0.
        /// </summary>
        public long site_responseTime;
        public DateTime collectionTime = DateTime.MinValue;
        public PingData(string site, string server)
        {
            siteName = site;
            serverName = server;
        }
        /// <summary>
        /// Restores the failed flag, up flag, error text and response time; the names and
        /// collectionTime keep their values.
        /// </summary>
        public void Reset()
        {
            site_gatherFailed = true;
            site_up = false;
            site_errorMessage = "";
            site_responseTime = 0;
        }
        /// <summary>
        /// Copies every field into a new instance with the same site and server names.
        /// </summary>
        public PingData Clone()
        {
            PingData newData = new PingData(this.siteName, this.serverName);
            newData.site_gatherFailed = site_gatherFailed;
            newData.site_up = site_up;
            newData.site_errorMessage = site_errorMessage;
            newData.site_responseTime = site_responseTime;
            newData.collectionTime = collectionTime;
            return newData;
        }
    };
}
