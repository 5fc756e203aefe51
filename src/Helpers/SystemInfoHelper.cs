using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace GarnoVel.Helpers
{
    /// <summary>
    /// SystemInfoHelper: short texts read from WMI
    /// </summary>
    public class SystemInfoHelper
    {
        private const ulong GB = 1024 * 1024 * 1024;

        public string GetCPUInfo()
        {
            return Join(Query("SELECT Name FROM Win32_Processor").Select(mo => $"{mo["Name"]}"));
        }

        public string GetRAMInfo()
        {
            ulong total = Query("SELECT Capacity FROM Win32_PhysicalMemory").Aggregate(0UL, (sum, mo) => sum + Convert.ToUInt64(mo["Capacity"]));
            return $"{total / GB} GB";
        }

        public string GetStorageInfo()
        {
            return Join(Query("SELECT Model, Size FROM Win32_DiskDrive").Select(mo => $"{mo["Model"]} ({Convert.ToUInt64(mo["Size"]) / GB} GB)"));
        }

        public string GetMotherboardInfo()
        {
            return Join(Query("SELECT Manufacturer, Product FROM Win32_BaseBoard").Select(mo => $"{mo["Manufacturer"]} {mo["Product"]}"));
        }

        public string GetOSInfo()
        {
            return Join(Query("SELECT Caption, Version FROM Win32_OperatingSystem").Select(mo => $"{mo["Caption"]} ({mo["Version"]})"));
        }

        private IEnumerable<ManagementBaseObject> Query(string wql)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(wql))
            {
                foreach (ManagementBaseObject mo in searcher.Get())
                {
                    yield return mo;
                }
            }
        }

        private string Join(IEnumerable<string> lines)
        {
            return string.Join(Environment.NewLine, lines);
        }
    }
}
