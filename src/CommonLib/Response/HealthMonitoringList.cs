/*
 * Turns the older XML health-check answer into a list of monitored items with XmlSerializer,
 * matching child elements to properties by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CommonLib.Response
{
    /// <summary>
    /// System Manager의 이전(XML) 헬스체크 응답.
    /// </summary>
    public class HealthMonitoringList
    {
        /// <summary>
        /// XmlElement reads the item elements straight under the root with no wrapper, so two
        /// HealthMonitoring elements give two entries.
        /// </summary>
        [XmlElement("HealthMonitoring")]
        public List<HealthMonitoring> HealthMonitoring { get; set; }

        public static HealthMonitoringList Deserialize(string xml)
        {
            // Malformed XML makes Deserialize throw InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(HealthMonitoringList));
            using (StringReader reader = new StringReader(xml))
            {
                return (HealthMonitoringList)serializer.Deserialize(reader);
            }
        }
    }

    public class HealthMonitoring
    {
        public string Uid { get; set; }
        public string Name { get; set; }
        public string NameExt { get; set; }
        public string Address { get; set; }
        public int Status { get; set; }
        public int Type { get; set; }
        public double MemoryUsage { get; set; }
        public double NetworkBytesPerSec { get; set; }
        public double ProcessorUsage { get; set; }
        public double DiskFreePercentage { get; set; }
    }
}
