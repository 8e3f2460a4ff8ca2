/*
 * Holds one snapshot of a host computer's identity, operating system, processor, memory and disk
 * figures, along with whether the gather succeeded and how long connecting took. Clone gives an
 * independent copy, so a snapshot can be kept while the live object is refilled. GetVersionString
 * builds a readable version line from the version and service pack fields.
 */
using System;

namespace Melretro.PointCheck
{
    public class ComputerData
    {
        public ComputerData(string _name)
        {
            name = _name;
        }
        /// <summary>
        /// Copies each field value into a new instance built with the same name; statusOnly is not
        /// copied and keeps its default of false in the copy.
        /// </summary>
        public ComputerData Clone()
        {
            ComputerData newData = new ComputerData(name);
            newData.connectTicks = connectTicks;
            newData.gatherFailed = gatherFailed;
            newData.errorMessage = errorMessage;
            newData.computer_up = computer_up;
            newData.freeHardDriveSpace = freeHardDriveSpace;
            newData.numberOfHardDrives = numberOfHardDrives;
            newData.platform = platform;
            newData.numberOfPhysicalProcessors = numberOfPhysicalProcessors;
            newData.numberOfLogicalProcessors = numberOfLogicalProcessors;
            newData.availableVirtualMemory = availableVirtualMemory;
            newData.totalVirtualMemory = totalVirtualMemory;
            newData.availablePhysicalMemory = availablePhysicalMemory;
            newData.totalPhysicalMemory = totalPhysicalMemory;
            newData.version = version;
            newData.servicePackMajorVersion = servicePackMajorVersion;
            newData.servicePackMinorVersion = servicePackMinorVersion;
            newData.buildNumber = buildNumber;
            newData.osVersion = osVersion;
            newData.operatingSystem = operatingSystem;
            newData.manufacturer = manufacturer;
            newData.collectionTime = collectionTime;

            return newData;
        }

        /// <summary>
        /// Example: version "6.1", service pack major "1" and minor "0" give "Version 6.1 Service
        /// Pack 1", while minor "2" gives "Version 6.1 Service Pack 1.2". Without a major service
        /// pack the minor one is ignored.
        /// </summary>
        public string GetVersionString()
        {
            string osVersionAlt = "";

            osVersionAlt = "Version " + version;
            if (!String.IsNullOrEmpty(servicePackMajorVersion))
            {
                osVersionAlt += " Service Pack " + servicePackMajorVersion;
                if (!String.IsNullOrEmpty(servicePackMinorVersion) && servicePackMinorVersion != "0")
                {
                    osVersionAlt += "." + servicePackMinorVersion;
                }
            }
            return osVersionAlt;
        }


        public string name;
        public long connectTicks;

        public bool gatherFailed;
        public string errorMessage;
        public bool computer_up;

        /// <summary>
        /// Starts at DateTime.MinValue until a collection sets it.
        /// </summary>
        public DateTime collectionTime = DateTime.MinValue;
        public bool statusOnly;

        public int freeHardDriveSpace;
        public int numberOfHardDrives;
        public string platform;
        public int numberOfPhysicalProcessors;
        public int numberOfLogicalProcessors;

        public ulong availableVirtualMemory;
        public ulong totalVirtualMemory;
        public ulong availablePhysicalMemory;
        public ulong totalPhysicalMemory;

        public string version;
        public string servicePackMajorVersion;
        public string servicePackMinorVersion;
        public string buildNumber;
        public string osVersion;
        public string operatingSystem;
        public string manufacturer;
    }

}
