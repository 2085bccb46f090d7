/*
 * Models the JSON RAID answer, where each collection is an object wrapping an array, so reaching a
 * virtual disk goes server, RaidControllerList.RaidController, DriveGroupInfoList.DriveGroupInfo,
 * then VirtualDiskList.VirtualDiskInfo. The nesting follows the XML model in CommonLib.Response
 * but carries fewer disk fields.
 */
using System.Collections.Generic;

namespace HealthCheckJson
{
    /// <summary>
    /// System Manager의 RAID 응답 (JSON).
    /// </summary>
    public class MediaServerRaidInfoList
    {
        public List<MediaServerRaidInfo> MediaServerRaidInfo { get; set; }
    }

    public class MediaServerRaidInfo
    {
        /// <summary>
        /// UID keeps this casing, while HealthMonitoringInfo uses Uid.
        /// </summary>
        public string UID { get; set; }
        public string Name { get; set; }
        public string ModelName { get; set; }
        public string Address { get; set; }
        public int Status { get; set; }
        public RaidControllerList RaidControllerList { get; set; }
    }

    public class RaidControllerList
    {
        /// <summary>
        /// Each wrapper holds one list, so an empty array and a missing wrapper are two different
        /// cases to handle.
        /// </summary>
        public List<RaidController> RaidController { get; set; }
    }

    public class RaidController
    {
        public DriveGroupInfoList DriveGroupInfoList { get; set; }
    }

    public class DriveGroupInfoList
    {
        public List<DriveGroupInfo> DriveGroupInfo { get; set; }
    }

    public class DriveGroupInfo
    {
        public VirtualDiskList VirtualDiskList { get; set; }
        public PhysicalDiskList PhysicalDiskList { get; set; }
    }

    public class VirtualDiskList
    {
        public List<VirtualDiskInfo> VirtualDiskInfo { get; set; }
    }

    public class PhysicalDiskList
    {
        public List<PhysicalDiskInfo> PhysicalDiskInfo { get; set; }
    }

    /// <summary>Status 0 OffLine, 1 Optimal, 2 Partially Degraded, 3 Degraded. TotalSpace : MByte</summary>
    public class VirtualDiskInfo
    {
        public int Status { get; set; }
        /// <summary>
        /// In megabytes, e.g. 2097152 divided by 1024 twice is 2 TB.
        /// </summary>
        public double TotalSpace { get; set; }
    }

    /// <summary>Status 0 OffLine, 1 Online, 2 Unconfigured Good, 3 Unconfigured Bad, 4 Failed, 5 Rebuild, 6 Foreign, 7 Hot Spare</summary>
    public class PhysicalDiskInfo
    {
        public int Status { get; set; }
        public int SlotNumber { get; set; }
    }
}
