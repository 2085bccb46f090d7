using System.Globalization;
using HealthCheckJson;
using Newtonsoft.Json;
using Xunit;

// the language and the model's texts are shared by the whole run
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HealthCheck.Tests
{
    /// <summary>
    /// Parses the System Manager's answers the way MainWindow.Update_StatusInfo does, under a fixed culture.
    /// </summary>
    internal static class Json
    {
        /// <summary>
        /// A null in the JSON leaves the member's default, and a member the classes lack is skipped
        /// rather than failing the parse.
        /// </summary>
        private static readonly JsonSerializerSettings m_settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        public static HealthMonitoringInfoList Monitoring(string strJson)
        {
            // The models format numbers by the current culture. Fixing it makes texts like
            // "1,024.00" hold on any machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Wraps the items in the answer's shape, so callers pass only comma-joined items.
            return JsonConvert.DeserializeObject<HealthMonitoringInfoList>("{HealthMonitoring:[" + strJson + "]}", m_settings);
        }

        public static MediaServerRaidInfoList Raid(string strJson)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            return JsonConvert.DeserializeObject<MediaServerRaidInfoList>("{MediaServerRaidInfo:[" + strJson + "]}", m_settings);
        }

        /// <summary>A GUID string for n.</summary>
        public static string Uid(int n)
        {
            // n fills the last group as 12 digits: 7 gives 00000000-0000-0000-0000-000000000007.
            return string.Format("00000000-0000-0000-0000-{0:D12}", n);
        }

        /// <summary>One monitored item n at 192.0.2.n; more holds the other members.</summary>
        public static string Item(int n, int nType, string strMore)
        {
            // Doubled braces are literal braces in Format. strMore follows a comma inside the
            // object.
            return string.Format("{{Uid:'{0}',Name:'N{1}',Address:'192.0.2.{1}',Type:{2},{3}}}", Uid(n), n, nType, strMore);
        }
    }
}
