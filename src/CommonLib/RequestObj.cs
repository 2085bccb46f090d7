using System.Collections.Generic;

namespace CommonLib
{
    /// <summary>
    /// 호스트(콘솔)에 보내는 요청.
    /// m_nParam 0 : 응답은 나중에 MainWindow.OnResponse로 전달됨.
    /// m_nParam 1 : 요청 안에서 바로 응답함 (리포트 작성 시).
    /// </summary>
    public class RequestObj
    {
        public REQ_TYPE m_nCommand;
        public int m_nParam;
        public List<object> m_lstData = new List<object>();
    }

    /// <summary>
    /// REQ_HEALTHCHECK_INFO 요청/응답 데이터.
    /// m_type : "0" System Manager, "1" Console/Configuration Manager, "3" Media Gateway, "4" Device, "5" RAID
    /// m_strHealthInfo : System Manager의 응답 (JSON)
    /// </summary>
    public class HealthcheckInfo
    {
        public string m_type;
        public string m_strHealthInfo;
    }
}
