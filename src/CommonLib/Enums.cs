namespace CommonLib
{
    /// <summary>
    /// 콘솔의 표시 언어. 레지스트리 Common/Language 값이 없으면 ENGLISH.
    /// </summary>
    public enum LANGUAGE_TYPE
    {
        ENGLISH = 0,
        KOREAN = 1
    }

    /// <summary>
    /// 감시 항목(HealthMonitoringInfo.Type)의 프로세스 종류.
    /// </summary>
    public enum EventProcType
    {
        PROC_TYPE_SYSTEM = 0,
        PROC_TYPE_CONSOLE = 1,
        PROC_TYPE_CONFSVR = 2,
        PROC_TYPE_MEDIAGATEWAY = 3,
        PROC_TYPE_AXIS = 4
    }

    /// <summary>
    /// CreateHCInfo, ElementSort가 받는 탭 번호.
    /// </summary>
    public enum GroupType
    {
        SYSTEM = 0,
        HEALTHCHECK = 2,
        DEVICE = 3
    }

    public enum REQ_TYPE
    {
        REQ_HEALTHCHECK_INFO
    }
}
