/*
 * Turns the older XML RAID answer into a tree with XmlSerializer: servers hold controllers,
 * controllers hold drive groups, and drive groups hold virtual and physical disks. Here each level
 * is a plain List property, unlike the wrapper objects in the JSON model.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CommonLib.Response
{
    /// <summary>
    /// System Manager의 이전(XML) RAID 응답.
    /// </summary>
    public class MediaServerRaidInfoList
    {
        /// <summary>
        /// Only the server list lacks a wrapper; the nested lists have no attribute, so each is
        /// read from an element named after the property holding items named after the type, e.g.
        /// RaidControllerList containing RaidController elements.
        /// </summary>
        [XmlElement("MediaServerRaidInfo")]
        public List<MediaServerRaidInfo> MediaServerRaidInfo { get; set; }

        public static MediaServerRaidInfoList Deserialize(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MediaServerRaidInfoList));
            using (StringReader reader = new StringReader(xml))
            {
                return (MediaServerRaidInfoList)serializer.Deserialize(reader);
            }
        }
    }

    public class MediaServerRaidInfo
    {
        public string UID { get; set; }
        public string Name { get; set; }
        public string ModelName { get; set; }
        public string Address { get; set; }
        public int Status { get; set; }
        public List<RaidController> RaidControllerList { get; set; }
    }

    public class RaidController
    {
        public List<DriveGroupInfo> DriveGroupInfoList { get; set; }
    }

    public class DriveGroupInfo
    {
        public List<VirtualDiskInfo> VirtualDiskList { get; set; }
        public List<PhysicalDiskInfo> PhysicalDiskList { get; set; }
    }

    public class VirtualDiskInfo
    {
        public int Status { get; set; }
        public double TotalSpace { get; set; }
        public double UsedSpace { get; set; }
        public double FreeSpace { get; set; }
        public double UsedRatio { get; set; }
    }

    public class PhysicalDiskInfo
    {
        public int Status { get; set; }
        public int SlotNumber { get; set; }
    }
}
