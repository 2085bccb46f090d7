using System;
using System.Collections.Generic;

namespace HealthCheckJson
{
    /// <summary>
    /// System Manager의 헬스체크 응답 (JSON) : 감시 항목 목록.
    /// </summary>
    public class HealthMonitoringInfoList
    {
        public List<HealthMonitoringInfo> HealthMonitoring { get; set; }
    }

    public class HealthMonitoringInfo
    {
        public string Uid { get; set; }
        /// <summary>카메라의 ParentUid는 소속 서버의 Uid.</summary>
        public string ParentUid { get; set; }
        public string Name { get; set; }
        /// <summary>카메라 이름 (ViewCameraNameOfDevice가 "1"일 때 표시).</summary>
        public string NameExt { get; set; }
        public string Address { get; set; }
        /// <summary>CommonLib.EventProcType</summary>
        public int Type { get; set; }
        /// <summary>4, 27 : 카메라</summary>
        public int SubType { get; set; }
        /// <summary>0 연결됨, 1 연결 끊김, 2 SNMP Off</summary>
        public int Status { get; set; }
        public double MemoryUsage { get; set; }
        public double NetworkBytesPerSec { get; set; }
        public double ProcessorUsage { get; set; }
        public double DiskFreePercentage { get; set; }
        public double DiskFreeSize { get; set; }
        public double DiskTotalSize { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
