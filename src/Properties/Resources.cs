/*
 * Gives XAML fixed string ids as instance properties to bind to; each getter returns an id of the
 * IDS_CMS form, which the converter turns into text for the current language.
 */
namespace HealthCheck.Properties
{
    /// <summary>
    /// MainWindow.xaml이 바인딩하는 문자열 id. localization 변환기가 현재 언어의 문자열로 바꿈.
    /// </summary>
    public class Resources
    {
        public string GenExcel { get { return "IDS_CMS_GEN_EXCEL"; } }
        public string Console { get { return "IDS_CMS_CONSOLE"; } }
        public string NAME { get { return "IDS_CMS_NAME"; } }
        /// <summary>
        /// SUBTYPE returns the IDS_CMS_USER id, so its label is that id's text.
        /// </summary>
        public string SUBTYPE { get { return "IDS_CMS_USER"; } }
        public string STATUS { get { return "IDS_CMS_STATUS"; } }
        public string MEDIAGATEWAY { get { return "IDS_CMS_MG_HEALTHCHECK_TABTEXT"; } }
        public string TYPE { get { return "IDS_CMS_TYPE"; } }
        public string DISCONNECT_DEVICECOUNT { get { return "IDS_CMS_DISCONNECT_DEVICECOUNT"; } }
        public string SYSTEM_MANAGER { get { return "IDS_CMS_SM_HEALTHCHECK_TABTEXT"; } }
        public string DEVICE { get { return "IDS_CMS_DEVICE"; } }
        /// <summary>
        /// Bindings use the name NODEPEN as it stands.
        /// </summary>
        public string NODEPEN { get { return "IDS_CMS_NODE_OPEN"; } }
        public string NODECLOSE { get { return "IDS_CMS_NODE_CLOSE"; } }
        public string SLOT_NUM { get { return "IDS_CMS_SLOT_NUM"; } }
    }
}
