// Stand-in for the CMS System Manager server, which can't be had: it answers the Health Check's
// HealthcheckInfo.m_type with JSON built from one file of the monitored system (system.json).
using System.IO;
using System.Linq;
using HealthCheckJson;
using Newtonsoft.Json;

namespace SystemManager
{
    public class SystemManagerStandIn
    {
        private readonly HealthMonitoringInfoList m_monitoring;
        private readonly MediaServerRaidInfoList m_raid;

        /// <summary>
        /// strJsonPath : { "HealthMonitoring": [ HealthMonitoringInfo... ], "MediaServerRaidInfo": [ MediaServerRaidInfo... ] }
        /// </summary>
        public SystemManagerStandIn(string strJsonPath)
        {
            string strJson = File.ReadAllText(strJsonPath);
            m_monitoring = JsonConvert.DeserializeObject<HealthMonitoringInfoList>(strJson);
            m_raid = JsonConvert.DeserializeObject<MediaServerRaidInfoList>(strJson);
        }

        /// <summary>
        /// "0" System Manager, "1" Console and Configuration Manager, "3" Media Gateway, "4" devices, "5" RAID servers; else null.
        /// </summary>
        public string GetHealthCheckInfo(string strType)
        {
            if (strType == "5")
            {
                return JsonConvert.SerializeObject(new MediaServerRaidInfoList { MediaServerRaidInfo = m_raid.MediaServerRaidInfo });
            }

            int[] types;
            if (strType == "1")
            {
                types = new int[] { 1, 2 };
            }
            else if (strType == "0" || strType == "3" || strType == "4")
            {
                types = new int[] { int.Parse(strType) };
            }
            else
            {
                return null;
            }

            return JsonConvert.SerializeObject(new HealthMonitoringInfoList
            {
                HealthMonitoring = m_monitoring.HealthMonitoring.Where(x => types.Contains(x.Type)).ToList()
            });
        }
    }
}
