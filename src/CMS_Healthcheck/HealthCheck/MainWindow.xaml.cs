namespace HealthCheck
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;
    using System.Xml;
    using Aga.Controls.Tree;
    using CommonLib;
    using CommonLib.Control;
    using CommonLib.Response;
    using HealthCheck.Infrastructure.Localization;
    using LogLib;
    using Newtonsoft.Json;

    using Point = System.Windows.Point;
    using RadioButton = System.Windows.Controls.RadioButton;
    using WinForms = System.Windows.Forms;

    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : UserControl
    {
        /// <summary>
        /// Index of the tab last seen by TabControl_SelectionChanged. Req_GetHealthCheckInfo,
        /// Update_StatusInfo, the sort header handler and the expand-all buttons all branch on it,
        /// and m_SortList is keyed by it. Tab 0 fills Consoletree, 1 MediaGatewaytree, 2
        /// Systemtree, 3 Devicetree and 4 RAIDTree. It starts at 0, so the initial tab does not
        /// count as a change and its first data arrives on the first timer tick.
        /// </summary>
        public int nSelectedTabIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Until this delegate is set, UpdateHCInfo builds requests but never sends them, so
        /// neither polling nor the report receives fresh data.
        /// </summary>
        public void SetRequest(IManager.DeleRequest Send_Request)
        {
            this.Del_Request = Send_Request;
        }

        /// <summary>
        /// When true, timer ticks return without sending a request; the timer itself keeps running
        /// and is not stopped by this flag.
        /// </summary>
        public bool bExit
        {
            get;
            set;
        }

        #region 멤버
        private EventWaitHandle HCevt;
        private BackgroundWorker m_bgExitWorker = new BackgroundWorker();
        /// <summary>
        /// Connection details filled by TokenizeStartInfo from a colon-separated start argument, in
        /// the order session name, server IP, ID, password, session ID and SM key.
        /// </summary>
        private string m_strServerIP = "";
        private string m_strID = "";
        private string m_strSessionName = "";
        private string m_strSessionID = "";
        private string m_strPassWord = "";
        private string m_strSMKey = "";
        /// <summary>
        /// Read from the SMPort registry value in the constructor; a missing value gives 0.
        /// </summary>
        private int m_nServerPort;
        /// <summary>
        /// Request sender supplied by the host. It receives the RequestObj by reference, so it may
        /// replace the object that UpdateHCInfo reads the reply from.
        /// </summary>
        private IManager.DeleRequest Del_Request;
        /// <summary>
        /// Three-second poll started by the constructor. NodeOpen_Click and NodeClose_Click stop it
        /// while they walk the tree and start it again afterwards; as a DispatcherTimer, its Tick
        /// runs on the UI thread.
        /// </summary>
        public DispatcherTimer timerCycle = new DispatcherTimer();
        /// <summary>
        /// True while Update_StatusInfo or DrawRAIDTree is restoring saved expand states. The
        /// expand-all handlers wait until it is false, and the catch in Update_StatusInfo lowers it
        /// so a failed restore cannot leave it raised.
        /// </summary>
        private bool m_bTreeNodeCheck = false;
        /// <summary>
        /// Zero-based page shown in the device and RAID trees. It is reset to 0 on every tab
        /// change, moved by the page buttons and passed to the tree builders.
        /// </summary>
        private int m_nCurrentPageIndex = 0;
        /// <summary>
        /// Item count from the latest reply on tabs 1, 3 and 4; it drives the page range text and
        /// the last-page limit in btnNextPage_Click, and is reset to 0 on a tab change.
        /// </summary>
        private int m_nTotalMonitoringCount = 0;
        /// <summary>
        /// ViewCameraNameOfDevice text from CONSOLE_SYSTEM.xml. Only the exact value "1" turns on
        /// the alternative naming passed to the tree and report builders; any other text, including
        /// "true", leaves it off.
        /// </summary>
        private String m_strViewCameraNameOfDevice = "";

        /// <summary>
        /// Position read from the seventh and eighth fields of the start argument.
        /// </summary>
        private Point m_posHC = new Point(0, 0);
        /// <summary>
        /// Column width limits, in WPF device-independent units, enforced by Consoletree_DragDelta
        /// while a header is dragged.
        /// </summary>
        private int MIN_WIDTH = 30;
        private int MAX_WIDTH = 300;
        /// <summary>
        /// Items per page. MakeCurrentPageArrange and btnNextPage_Click derive page bounds from it;
        /// for example, 50 per page puts items 51 to 100 on page index 1.
        /// </summary>
        private static readonly int MAX_DISPLAY_COUNT = 50;

        /// <summary>
        /// Localized captions loaded once in the constructor and used for the summary text blocks
        /// and the CSV headers; nothing in this class reloads them after construction.
        /// </summary>
        private string m_strNormal = "";
        private string m_strAbNormal = "";
        private string m_strPhysicalDisk = "";
        private string m_strLogicalDisk = "";
        private string m_strConnected = "";
        private string m_strDevice = "";
        private string m_strCamera = "";
        private string m_strDisConnected = "";
        private string m_strSNMPOff = "";
        private string m_strDisk = "";
        private string m_strGroup = "";
        private string m_strName = "";
        private string m_strUser = "";
        private string m_strStatus = "";
        private string m_strIPAddress = "";
        private string m_strCurrentCapa = "";
        private string m_strAvailableCapa = "";
        private string m_strTotalCapa = "";
        private string m_strRateUse = "";
        private string m_strSlotNum = "";

        /// <summary>
        /// Localized section titles. m_strConsoleCM is used only as the title row of the console
        /// section in the CSV report, while the on-screen console block uses m_strConsole.
        /// </summary>
        private string m_strConsole = "";
        private string m_strConfig = "";
        private string m_strMediaGateway = "";
        private string m_strSystemManager = "";
        private string m_strConsoleCM = "";

        /// <summary>
        /// Expand and collapse clicks on RAID tree rows, keyed by server UID plus row name.
        /// TreeNodeCheck reads the list after each RAID redraw, and Update_StatusInfo clears it on
        /// every refresh of any other tab. Every access is made under a lock on the list.
        /// </summary>
        private List<ExpandItem> RaidExpandStat = new List<ExpandItem>();
        /// <summary>
        /// Expand and collapse clicks on device tree rows, keyed by UID only. Update_StatusInfo
        /// clears the list on every refresh of tabs 0, 1, 2 and 4, so device states survive only
        /// while the device tab stays selected.
        /// </summary>
        private List<ExpandItem> ExpandStat = new List<ExpandItem>();

        /// <summary>
        /// Sort choice for one tab: the Tag text of the column header clicked last and the
        /// direction to use when the tree or report section is rebuilt.
        /// </summary>
        public struct SortTaragetInformation
        {
            public WinForms.SortOrder SortDirection;
            public string SelectedName;
        }

        /// <summary>
        /// Sort choice per tab index. A tab with no entry uses its default column, Name or IP
        /// depending on the tab, in ascending order.
        /// </summary>
        private Dictionary<int, SortTaragetInformation> m_SortList = new Dictionary<int, SortTaragetInformation>();

        /// <summary>
        /// Writer for the export in progress. It is non-null only inside CreateExcelByStreamWriter,
        /// which also treats a non-null value as an export already running and returns without
        /// doing anything.
        /// </summary>
        private CsvWriter m_csvWriter;

        /// <summary>
        /// True while an expand-all or collapse-all runs. OnResponse drops replies during that time
        /// so that a redraw cannot swap the tree model in the middle of the walk.
        /// </summary>
        private bool m_bExpand;

        // FrameworkElement.Language(XmlLanguage)에 가려진 CommonLib.Language
        private new class Language
        {
            /// <summary>
            /// Routes the unqualified name Language used throughout this class to the CommonLib
            /// singleton, so every caption lookup in the constructor reads the same text table.
            /// </summary>
            public static CommonLib.Language GetInstance()
            {
                return CommonLib.Language.GetInstance();
            }
        }
        #endregion

        #region 생성자
        /// <summary>
        /// Sets up translation, captions, the poll timer and the column drag limits, in that order.
        /// XmlDocument.Load throws when CONSOLE_SYSTEM.xml cannot be loaded, so that file must
        /// exist under the DB path for the control to be created.
        /// </summary>
        public MainWindow()
        {
            // 언어 설정 
            TranslationManager.Instance.TranslationProvider = new SSMTranslationProvider();
            this.InitializeComponent();

            // The registry value must be whole-number text. A missing value falls back to 0, while
            // any non-numeric text makes Convert.ToInt32 throw out of the constructor.
            int nLanguage = 0;
            string strLanguage = CommUtil.GetRegValueEx("Common", "Language");
            if (strLanguage != null)
            {
                nLanguage = Convert.ToInt32(strLanguage);
            }
            // The number is cast to LANGUAGE_TYPE without a range check.
            TranslationManager.Instance.CurrentLanguage = (LANGUAGE_TYPE)nLanguage;

            // Each caption is fetched after CurrentLanguage is set, although these lookups go
            // through CommonLib.Language rather than TranslationManager.
            m_strNormal = Language.GetInstance().GetText("IDS_CMS_EVENT_NORMAL");
            m_strAbNormal = Language.GetInstance().GetText("IDS_CMS_EVENT_ABNORMAL");
            m_strPhysicalDisk = Language.GetInstance().GetText("IDS_CMS_PHYSICAL_DISK");
            m_strLogicalDisk = Language.GetInstance().GetText("IDS_CMS_LOGICAL_DISK");
            m_strConnected = Language.GetInstance().GetText("IDS_CMS_CONNECTED");
            m_strDevice = Language.GetInstance().GetText("IDS_CMS_DEVICE");
            m_strCamera = Language.GetInstance().GetText("IDS_CMS_CAMERA");
            m_strDisConnected = Language.GetInstance().GetText("IDS_CMS_DISCONNECTED");
            m_strSNMPOff = Language.GetInstance().GetText("IDS_CMS_SNMP_OFF");
            m_strDisk = Language.GetInstance().GetText("IDS_CMS_DISK");
            m_strGroup = Language.GetInstance().GetText("IDS_CMS_PTZ_GROUP");
            m_strName = Language.GetInstance().GetText("IDS_CMS_NAME");
            m_strUser = Language.GetInstance().GetText("IDS_CMS_USER");
            m_strStatus = Language.GetInstance().GetText("IDS_CMS_STATUS");
            // The IP caption is the literal word IP followed by the localized address text.
            m_strIPAddress = String.Format("IP {0}", Language.GetInstance().GetText("IDS_CMS_ADDRESS"));
            m_strCurrentCapa = Language.GetInstance().GetText("IDS_CMS_CURRRENT_USE_CAPA");
            m_strAvailableCapa = Language.GetInstance().GetText("IDS_CMS_AVAILABLE_CAPA");
            m_strTotalCapa = Language.GetInstance().GetText("IDS_CMS_TOTAL_AVAILABLE_CAPA");
            m_strRateUse = Language.GetInstance().GetText("IDS_CMS_RATE_USE");
            m_strSlotNum = Language.GetInstance().GetText("IDS_CMS_SLOT_NUM");


            m_strConsole = Language.GetInstance().GetText("IDS_CMS_CONSOLE");
            m_strConfig = Language.GetInstance().GetText("IDS_CMS_CM_HEALTHCHECK_TABTEXT");
            m_strMediaGateway = Language.GetInstance().GetText("IDS_CMS_MG_HEALTHCHECK_TABTEXT");
            m_strSystemManager = Language.GetInstance().GetText("IDS_CMS_SM_HEALTHCHECK_TABTEXT");
            m_strConsoleCM = Language.GetInstance().GetText("IDS_CMS_CS_CM_HEALTHCHECK_TABTEXT");

            // The same captions are copied into static fields of HealthCheckInformationModel so
            // its tree builders can label nodes; being static, these values are shared by every
            // instance of that model.
            HealthCheckInformationModel.m_strConnected = Language.GetInstance().GetText("IDS_CMS_CONNECTED");
            HealthCheckInformationModel.m_strDisConnected = Language.GetInstance().GetText("IDS_CMS_DISCONNECTED");
            HealthCheckInformationModel.m_strSNMPOff = Language.GetInstance().GetText("IDS_CMS_SNMP_OFF");
            HealthCheckInformationModel.m_strPhysicalDisk = Language.GetInstance().GetText("IDS_CMS_PHYSICAL_DISK");
            HealthCheckInformationModel.m_strLogicalDisk = Language.GetInstance().GetText("IDS_CMS_LOGICAL_DISK");
            HealthCheckInformationModel.m_strDisk = Language.GetInstance().GetText("IDS_CMS_DISK");
            HealthCheckInformationModel.m_strGroup = Language.GetInstance().GetText("IDS_CMS_PTZ_GROUP");
            HealthCheckInformationModel.m_strConsole = Language.GetInstance().GetText("IDS_CMS_CONSOLE");
            HealthCheckInformationModel.m_strConfig = Language.GetInstance().GetText("IDS_CMS_CM_HEALTHCHECK_TABTEXT");
            HealthCheckInformationModel.m_strMediaGateway = Language.GetInstance().GetText("IDS_CMS_MG_HEALTHCHECK_TABTEXT");
            HealthCheckInformationModel.m_strSystemManager = Language.GetInstance().GetText("IDS_CMS_SM_HEALTHCHECK_TABTEXT");

            // Port from the registry; GetServerPort explains what happens when the value is
            // missing.
            m_nServerPort = GetServerPort();
            // The first tick comes three seconds after construction. Until then, or until the tab
            // changes, no data is requested and the trees stay empty.
            timerCycle.Tick += new EventHandler(dispatcherTimer_Tick);
            timerCycle.Interval = new TimeSpan(0, 0, 3);
            timerCycle.Start();

            string strPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Path built with a backslash separator onto the DB directory returned by CommUtil.
            string strXmlPath = CommUtil.GetDBPath() + "\\CONSOLE_SYSTEM.xml";

            XmlDocument doc = new XmlDocument();
            doc.Load(strXmlPath);

            // Only the last SubSystem node's value is kept. Each SubSystem must carry a
            // ViewCameraNameOfDevice child element, because a missing one makes the indexer return
            // null and InnerText then throws.
            XmlNodeList nodelist1 = doc.SelectNodes("/dalbeRex_System/System/SubSystem");
            foreach (XmlNode node1 in nodelist1)
            {
                m_strViewCameraNameOfDevice = node1["ViewCameraNameOfDevice"].InnerText;
            }

            // handledEventsToo is true so the clamp runs even when the header thumb has already
            // marked DragDelta as handled. The same handler serves all five trees.
            this.Consoletree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Consoletree_DragDelta), true);
            this.RAIDTree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Consoletree_DragDelta), true);
            this.Devicetree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Consoletree_DragDelta), true);
            this.Systemtree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Consoletree_DragDelta), true);
            this.MediaGatewaytree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Consoletree_DragDelta), true);

        }
        #endregion

        #region 공개 메서드
        /// <summary>
        /// Applies a health-check reply only when the command matches, m_nParam is 0 and at least
        /// one data item exists. Replies marked m_nParam 1 by the report path are ignored, as is
        /// any reply that arrives while m_bExpand is set. Always returns 0.
        /// </summary>
        public int OnResponse(RequestObj ReqObj)
        {
            if (ReqObj.m_nCommand == REQ_TYPE.REQ_HEALTHCHECK_INFO && ReqObj.m_nParam == 0)
            {
                if (ReqObj.m_lstData.Count > 0)
                {
                    // A direct cast, so a first item of another type throws here, and there is no
                    // try block in this method.
                    HealthcheckInfo Info = (HealthcheckInfo)ReqObj.m_lstData[0];

                    if (Info != null)
                    {
                        // While an expand-all or collapse-all runs, the reply is dropped rather
                        // than queued; the restarted timer fetches fresh data afterwards.
                        if (!m_bExpand)
                        {
                            Update_StatusInfo(Info.m_strHealthInfo);
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Splits on ':' and assigns fields in order: session name, server IP, ID, password,
        /// session ID, SM key, then X and Y. If there are fewer than eight parts, indexing throws
        /// and the exception is swallowed; fields assigned before that point keep their new values
        /// and later ones keep their old values. A value containing ':' shifts every later field by
        /// one.
        /// </summary>
        private void TokenizeStartInfo(string strArgument)
        {
            // This array is replaced by the one Split returns, so its size does not limit how many
            // parts are read.
            String[] saArg = new String[6];

            try
            {
                saArg = strArgument.Split(':');

                m_strSessionName = saArg[0];
                m_strServerIP = saArg[1];
                m_strID = saArg[2];
                m_strPassWord = saArg[3];
                m_strSessionID = saArg[4];
                m_strSMKey = saArg[5];

                // X and Y must be integer text. Convert.ToInt32 throws on decimals or other text,
                // and that exception is also swallowed, leaving the position as it was.
                m_posHC.X = Convert.ToInt32(saArg[6]);
                m_posHC.Y = Convert.ToInt32(saArg[7]);
            }
            catch (Exception e)
            {
            }

        }
        #endregion

        #region 이벤트 처리기

        /// <summary>
        /// SelectionChanged is a routed event that can also bubble up from selectors inside a tab.
        /// Comparing the index means that only a real tab change resets paging and triggers an
        /// immediate refresh.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (nSelectedTabIndex != HealthCheckTabControl.SelectedIndex)
            {
                nSelectedTabIndex = HealthCheckTabControl.SelectedIndex;

                // Paging restarts at the first page of the new tab, and the count is cleared so
                // that the previous tab's total is not used for the Next limit before the new
                // reply arrives.
                m_nCurrentPageIndex = 0;
                m_nTotalMonitoringCount = 0;

                // Requests right away instead of waiting for the next tick, so the newly selected
                // tab is filled without up to three seconds of delay.
                Req_GetHealthCheckInfo();
            }
        }
        #endregion

        #region 개인 메서드
        /// <summary>
        /// Maps the tab to the request type text sent to the server: tab 0 to 1, tab 1 to 3, tab 2
        /// to 0, tab 3 to 4 and tab 4 to 5; any other index sends nothing. The string returned by
        /// UpdateHCInfo is discarded, and in this class Update_StatusInfo is reached only through
        /// OnResponse.
        /// </summary>
        public void Req_GetHealthCheckInfo()
        {
            if (nSelectedTabIndex == 0)
            {
                UpdateHCInfo(1, true);
            }
            else if (nSelectedTabIndex == 1)
            {
                UpdateHCInfo(3, true);
            }
            else if (nSelectedTabIndex == 2)
            {
                UpdateHCInfo(0, true);
            }
            else if (nSelectedTabIndex == 3)
            {
                UpdateHCInfo(4, true);
            }
            else if (nSelectedTabIndex == 4)
            {
                UpdateHCInfo(5, true);
            }
        }
        #endregion

        #region 이벤트 처리기

        /// <summary>
        /// Runs on the UI thread every three seconds and requests the current tab again. Page and
        /// sort are not part of the request; they are applied when the reply is drawn.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (bExit)
                return;

            Req_GetHealthCheckInfo();
        }
        #endregion

        #region 개인 메서드
        /// <summary>
        /// Stops polling before closing HCevt, so no further tick is queued once the handle is
        /// closed.
        /// </summary>
        private void ExitHealthCheck()
        {
            timerCycle.Stop();
            HCevt.Close();
        }

        /// <summary>
        /// Returns the SMAddress registry value as read, with no check of its format.
        /// </summary>
        private string GetServerIP()
        {
            string strIP = null;

            strIP = CommUtil.GetRegValueEx("Common", "SMAddress");

            return strIP;
        }

        /// <summary>
        /// Convert.ToInt32 turns a null string into 0, so a missing SMPort value gives port 0,
        /// while non-numeric text throws.
        /// </summary>
        private int GetServerPort()
        {
            int nPort = 0;

            string num = CommUtil.GetRegValueEx("Common", "SMPort");
            nPort = Convert.ToInt32(num);

            return nPort;
        }

        /// <summary>
        /// Returns the console SessionID registry value as read.
        /// </summary>
        public String GetSessionID()
        {
            String strSessionID = null;
            strSessionID = CommUtil.GetRegValueEx("Console", "SessionID");

            return strSessionID;
        }

        /// <summary>
        /// Redraws the RAID summary with every counter at 0, using the same run layout as
        /// SetRaidSummaryInfo so that only the numbers differ. Update_StatusInfo calls it when a
        /// RAID reply has no server list.
        /// </summary>
        private void ClearRaidSummaryInfo()
        {
            UInt32 Optimal = 0;
            UInt32 Online = 0;
            UInt32 POptimal = 0;
            UInt32 Degraded = 0;
            UInt32 Normal = 0;
            UInt32 Offline = 0;
            UInt32 UnConfiguredGood = 0;
            UInt32 UnConfiguredBad = 0;
            UInt32 Failed = 0;
            UInt32 ReBuild = 0;
            UInt32 Foreign = 0;
            UInt32 HotSpare = 0;

            // Clearing Inlines first makes each redraw replace the previous summary rather than
            // append to it.
            RaidSummary.Inlines.Clear();

            // Layout: a bold logical-disk title; a normal line with Optimal in blue; an abnormal
            // line with partially degraded, degraded and offline counts in red; then the same
            // pattern for physical disks with more abnormal states.
            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("{0}", m_strLogicalDisk))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Optimal"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Optimal))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strAbNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Partially Degraded"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", POptimal))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Degraded"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Degraded))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Offline"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Offline))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n\r\n{0}", m_strPhysicalDisk))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Online"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Online))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strAbNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Offline"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            // The physical Offline label shows the counter named Normal, which SetRaidSummaryInfo
            // fills from physical status "0".
            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Normal))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Unconfigured Good"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", UnConfiguredGood))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Unconfigured Bad"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", UnConfiguredBad))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Failed"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Failed))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Rebuild"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", ReBuild))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Foreign"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Foreign))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Hot Spare"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", HotSpare))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });
        }
        /// <summary>
        /// Counts virtual and physical disk states across every server, controller and drive group
        /// in the reply, then rewrites RaidSummary with those totals. Statuses are compared as text
        /// after ToString: only "0" to "3" count for virtual disks and "0" to "7" for physical
        /// disks, and any other value is skipped.
        /// </summary>
        private void SetRaidSummaryInfo(HealthCheckJson.MediaServerRaidInfoList raidInfoList)
        {
            UInt32 Optimal = 0;
            UInt32 Online = 0;
            UInt32 POptimal = 0;
            UInt32 Degraded = 0;
            UInt32 Normal = 0;
            UInt32 Offline = 0;
            UInt32 UnConfiguredGood = 0;
            UInt32 UnConfiguredBad = 0;
            UInt32 Failed = 0;
            UInt32 ReBuild = 0;
            UInt32 Foreign = 0;
            UInt32 HotSpare = 0;

            // Nested walk over server, RAID controller and drive group, then that group's virtual
            // and physical disk lists. Every list on the path must be non-null, otherwise the loop
            // throws and Update_StatusInfo catches and logs the exception.
            for (int nIndex = 0; nIndex < raidInfoList.MediaServerRaidInfo.Count; nIndex++)
            {
                for (int nIndexCtlr = 0; nIndexCtlr < raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController.Count; nIndexCtlr++)
                {
                    HealthCheckInforamtion RaidCtlr = new HealthCheckInforamtion()
                    {
                        Name = "RAID Controller",
                        UID = raidInfoList.MediaServerRaidInfo[nIndex].UID,
                    };

                    for (int nIndexDriveGrp = 0; nIndexDriveGrp < raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo.Count; nIndexDriveGrp++)
                    {
                        HealthCheckInforamtion DriveGrp = new HealthCheckInforamtion()
                        {
                            Name = "Disk Group",
                            UID = raidInfoList.MediaServerRaidInfo[nIndex].UID,
                        };
                        RaidCtlr.Children.Add(DriveGrp);

                        HealthCheckInforamtion VirtualDisk = new HealthCheckInforamtion()
                        {
                            Name = "Virtual Disks",
                            UID = raidInfoList.MediaServerRaidInfo[nIndex].UID,
                        };
                        DriveGrp.Children.Add(VirtualDisk);

                        HealthCheckInforamtion PhysicalDisk = new HealthCheckInforamtion()
                        {
                            Name = "Physical Disks",
                            UID = raidInfoList.MediaServerRaidInfo[nIndex].UID,
                        };
                        DriveGrp.Children.Add(PhysicalDisk);
                        for (int nIndexVDisk = 0; nIndexVDisk < raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].VirtualDiskList.VirtualDiskInfo.Count; nIndexVDisk++)
                        {
                            // Virtual disk mapping: "0" counts as Offline, "1" as Optimal, "2" as
                            // partially degraded (POptimal) and "3" as Degraded. For example,
                            // statuses 1, 1 and 3 give Optimal 2 and Degraded 1, shown as (2) in
                            // blue and (1) in red.
                            if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].VirtualDiskList.VirtualDiskInfo[nIndexVDisk].Status.ToString() == "0")
                            {
                                Offline = Offline + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].VirtualDiskList.VirtualDiskInfo[nIndexVDisk].Status.ToString() == "1")
                            {
                                Optimal = Optimal + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].VirtualDiskList.VirtualDiskInfo[nIndexVDisk].Status.ToString() == "2")
                            {
                                POptimal = POptimal + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].VirtualDiskList.VirtualDiskInfo[nIndexVDisk].Status.ToString() == "3")
                            {
                                Degraded = Degraded + 1;
                            }
                        }

                        for (int nIndexPDisk = 0; nIndexPDisk < raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo.Count; nIndexPDisk++)
                        {
                            // Physical disk mapping: "0" goes to Normal (shown under Offline), "1"
                            // to Online, "2" to unconfigured good, "3" to unconfigured bad, "4" to
                            // Failed, "5" to Rebuild, "6" to Foreign and "7" to Hot Spare.
                            if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "0")
                            {
                                Normal = Normal + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "1")
                            {
                                Online = Online + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "2")
                            {
                                UnConfiguredGood = UnConfiguredGood + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "3")
                            {
                                UnConfiguredBad = UnConfiguredBad + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "4")
                            {
                                Failed = Failed + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "5")
                            {
                                ReBuild = ReBuild + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "6")
                            {
                                Foreign = Foreign + 1;
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nIndex].RaidControllerList.RaidController[nIndexCtlr].DriveGroupInfoList.DriveGroupInfo[nIndexDriveGrp].PhysicalDiskList.PhysicalDiskInfo[nIndexPDisk].Status.ToString() == "7")
                            {
                                HotSpare = HotSpare + 1;
                            }
                        }
                    }
                }
            }

            // Same run layout as ClearRaidSummaryInfo, now with the real totals; the two methods
            // must be changed together to keep the text identical.
            RaidSummary.Inlines.Clear();

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("{0}", m_strLogicalDisk))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Optimal"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Optimal))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strAbNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Partially Degraded"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", POptimal))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Degraded"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Degraded))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Offline"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Offline))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n\r\n{0}", m_strPhysicalDisk))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Online"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Online))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0} ", m_strAbNormal))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" Offline"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            // As in the cleared layout, physical status "0" appears here under the Offline label.
            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Normal))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Unconfigured Good"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", UnConfiguredGood))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Unconfigured Bad"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", UnConfiguredBad))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Failed"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Failed))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Rebuild"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", ReBuild))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Foreign"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", Foreign))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , Hot Spare"))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            RaidSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" ({0})", HotSpare))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });
        }
        /// <summary>
        /// Writes the device and camera summary with all six counters at 0, matching
        /// SetDeviceSummaryInfo's layout. Update_StatusInfo uses it when the device reply has no
        /// list.
        /// </summary>
        private void ClearDeviceSummaryInfo()
        {
            int SConnect = 0;
            int SDisConnect = 0;
            int SSnmpOff = 0;

            int CConnect = 0;
            int CDisConnect = 0;
            int CSnmpOff = 0;

            DeviceSummary.Inlines.Clear();
            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("{0}", m_strDevice))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });
            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });
            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", SConnect))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", SDisConnect))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strSNMPOff))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", SSnmpOff))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n\r\n{0}", m_strCamera))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", CConnect))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", CDisConnect))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strSNMPOff))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", CSnmpOff))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });
        }
        /// <summary>
        /// Counts device replies into two blocks, devices (S counters) and cameras (C counters),
        /// each split into connected, disconnected and SNMP off, then rewrites DeviceSummary.
        /// </summary>
        private void SetDeviceSummaryInfo(HealthCheckJson.HealthMonitoringInfoList HealthMonInfo)
        {
            int SConnect = 0;
            int SDisConnect = 0;
            int SSnmpOff = 0;

            int CConnect = 0;
            int CDisConnect = 0;
            int CSnmpOff = 0;

            for (int nIndex = 0; nIndex < HealthMonInfo.HealthMonitoring.Count; nIndex++)
            {
                // Status 0 means connected, 1 disconnected and 2 SNMP off. Any other value is left
                // out of every counter, so the shown counts can add up to fewer than the number of
                // items.
                if (HealthMonInfo.HealthMonitoring[nIndex].Status == 0)
                {
                    // Items with SubType 27 or 4 go to the camera block; every other SubType goes
                    // to the device block. Example: items with (status, SubType) of (0, 4), (1,
                    // 12) and (2, 27) give camera connected 1, device disconnected 1 and camera
                    // SNMP off 1.
                    if (HealthMonInfo.HealthMonitoring[nIndex].SubType == 27 || HealthMonInfo.HealthMonitoring[nIndex].SubType == 4)
                    {
                        CConnect++;
                    }
                    else
                    {
                        SConnect++;
                    }
                }
                else if (HealthMonInfo.HealthMonitoring[nIndex].Status == 1)
                {
                    if (HealthMonInfo.HealthMonitoring[nIndex].SubType == 27 || HealthMonInfo.HealthMonitoring[nIndex].SubType == 4)
                    {
                        CDisConnect++;
                    }
                    else
                    {
                        SDisConnect++;
                    }
                }
                else if (HealthMonInfo.HealthMonitoring[nIndex].Status == 2)
                {
                    if (HealthMonInfo.HealthMonitoring[nIndex].SubType == 27 || HealthMonInfo.HealthMonitoring[nIndex].SubType == 4)
                    {
                        CSnmpOff++;
                    }
                    else
                    {
                        SSnmpOff++;
                    }
                }
            }
            // Two bold sections, device then camera, each showing the connected count in blue and
            // the disconnected and SNMP-off counts in red.
            DeviceSummary.Inlines.Clear();
            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("{0}", m_strDevice))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });
            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });
            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", SConnect))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", SDisConnect))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strSNMPOff))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", SSnmpOff))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n\r\n{0}", m_strCamera))
            {
                Foreground = System.Windows.Media.Brushes.Black,
                FontWeight = FontWeights.Bold
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", CConnect))
            {
                Foreground = System.Windows.Media.Brushes.Blue
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", CDisConnect))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strSNMPOff))
            {
                Foreground = System.Windows.Media.Brushes.Black,
            });

            DeviceSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", CSnmpOff))
            {
                Foreground = System.Windows.Media.Brushes.Red,
            });


        }
        /// <summary>
        /// Zero-count version of SetSummaryInfo for tab 0 (console and configuration blocks), tab 1
        /// (media gateway) and tab 2 (system manager); any other index changes nothing. nConnect1
        /// and nDisConnect1 belong to the configuration block.
        /// </summary>
        private void ClearSummaryInfo(int nIndex)
        {
            int nConnect = 0;
            int nDisConnect = 0;

            int nConnect1 = 0;
            int nDisConnect1 = 0;

            if (nIndex == 0)
            {
                ConsoleSummary.Inlines.Clear();
                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(m_strConsole)
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });

                ConfigSummary.Inlines.Clear();
                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0}", m_strConfig))
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect1))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect1))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
            else if (nIndex == 1)
            {
                MGSummary.Inlines.Clear();
                MGSummary.Inlines.Add(new System.Windows.Documents.Run(m_strMediaGateway)
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
            else if (nIndex == 2)
            {
                SystemManSummary.Inlines.Clear();
                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(m_strSystemManager)
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
        }
        /// <summary>
        /// Splits the items into configuration-server entries (Type equal to PROC_TYPE_CONFSVR) and
        /// all others, counts Status 0 as connected and any other status as disconnected, then
        /// redraws the summary block of the given tab. Example on tab 0: console items with status
        /// 0 and 1 plus one configuration server with status 0 show Console (1)/(1) and
        /// Configuration (1)/(0).
        /// </summary>
        private void SetSummaryInfo(HealthCheckJson.HealthMonitoringInfoList HealthMonInfo, int nIndex)
        {
            int nConnect = 0;
            int nDisConnect = 0;

            int nConnect1 = 0;
            int nDisConnect1 = 0;

            for (int nLoop = 0; nLoop < HealthMonInfo.HealthMonitoring.Count; nLoop++)
            {
                if (HealthMonInfo.HealthMonitoring[nLoop].Type == (int)EventProcType.PROC_TYPE_CONFSVR)
                {
                    if (HealthMonInfo.HealthMonitoring[nLoop].Status == 0)
                    {
                        nConnect1++;
                    }
                    else
                    {
                        nDisConnect1++;
                    }
                }
                else
                {
                    if (HealthMonInfo.HealthMonitoring[nLoop].Status == 0)
                    {
                        nConnect++;
                    }
                    else
                    {
                        nDisConnect++;
                    }
                }
            }

            // Tab 0 draws two blocks, ConsoleSummary from the non-configuration counters and
            // ConfigSummary from the configuration counters. Tabs 1 and 2 use only the
            // non-configuration counters, so configuration-server items in those replies are
            // counted but not shown.
            if (nIndex == 0)
            {
                ConsoleSummary.Inlines.Clear();
                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(m_strConsole)
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });

                ConfigSummary.Inlines.Clear();
                // The leading line break starts the configuration title on a new line.
                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\n{0}", m_strConfig))
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect1))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect1))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
            else if (nIndex == 1)
            {
                MGSummary.Inlines.Clear();
                MGSummary.Inlines.Add(new System.Windows.Documents.Run(m_strMediaGateway)
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
            else if (nIndex == 2)
            {
                SystemManSummary.Inlines.Clear();
                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(m_strSystemManager)
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
        }
        /// <summary>
        /// Same counting as the JSON overload, but for the HealthMonitoringList type and with fixed
        /// English titles instead of the localized ones.
        /// </summary>
        private void SetSummaryInfo(HealthMonitoringList HealthMonInfo, int nIndex)
        {
            int nConnect = 0;
            int nDisConnect = 0;

            int nConnect1 = 0;
            int nDisConnect1 = 0;

            for (int nLoop = 0; nLoop < HealthMonInfo.HealthMonitoring.Count; nLoop++)
            {
                if (HealthMonInfo.HealthMonitoring[nLoop].Type == (int)EventProcType.PROC_TYPE_CONFSVR)
                {
                    if (HealthMonInfo.HealthMonitoring[nLoop].Status == 0)
                    {
                        nConnect1++;
                    }
                    else
                    {
                        nDisConnect1++;
                    }
                }
                else
                {
                    if (HealthMonInfo.HealthMonitoring[nLoop].Status == 0)
                    {
                        nConnect++;
                    }
                    else
                    {
                        nDisConnect++;
                    }
                }
            }

            if (nIndex == 0)
            {
                ConsoleSummary.Inlines.Clear();
                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("Console"))
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConsoleSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });

                ConfigSummary.Inlines.Clear();
                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("\r\nConfiguration Manager"))
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect1))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                ConfigSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect1))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
            else if (nIndex == 1)
            {
                MGSummary.Inlines.Clear();
                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("Media Gateway"))
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                MGSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
            else if (nIndex == 2)
            {
                SystemManSummary.Inlines.Clear();
                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("System Manager"))
                {
                    Foreground = System.Windows.Media.Brushes.Black,
                    FontWeight = FontWeights.Bold
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" {0}  ", m_strConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Blue
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format(" , {0}  ", m_strDisConnected))
                {
                    Foreground = System.Windows.Media.Brushes.Black
                });

                SystemManSummary.Inlines.Add(new System.Windows.Documents.Run(String.Format("({0})", nDisConnect))
                {
                    Foreground = System.Windows.Media.Brushes.Red
                });
            }
        }

        /// <summary>
        /// Builds a REQ_HEALTHCHECK_INFO request whose single data item carries the request type as
        /// text, passes it by reference to Del_Request, and returns m_strHealthInfo from whatever
        /// HealthcheckInfo sits at index 0 afterwards. If the delegate is missing, index 0 is still
        /// the request item itself; if the item there is not a HealthcheckInfo, the result is an
        /// empty string.
        /// </summary>
        private String UpdateHCInfo(int nIndex, bool bAsync)
        {
            RequestObj req = new RequestObj();
            req.m_nCommand = REQ_TYPE.REQ_HEALTHCHECK_INFO;
            // With bAsync false, m_nParam is set to 1, which OnResponse ignores, so the report
            // path takes its data from the return value instead. With bAsync true, m_nParam keeps
            // whatever RequestObj initializes it to.
            if (bAsync == false)
            {
                req.m_nParam = 1;
            }

            // The request type travels as decimal text in m_type, for example "5" for RAID.
            HealthcheckInfo kindInfo = new HealthcheckInfo() { m_type = nIndex.ToString() };
            req.m_lstData.Add(kindInfo);

            if (Del_Request != null)
            {
                // The request is passed by reference, so the delegate may substitute a new
                // RequestObj, and the reply is read from whatever req refers to afterwards.
                Del_Request(ref req);
            }

            HealthcheckInfo HCRes = req.m_lstData[0] as HealthcheckInfo;
            if (HCRes == null)
            {
                return "";
            }

            string strxmlData = HCRes.m_strHealthInfo;

            return strxmlData;
        }

        /// <summary>
        /// Builds the one-based "start ~ end" text for the current page. Example with 50 per page:
        /// page index 1 gives end 100 and start 100 - 49 = 51; with a total of 73, end is clamped
        /// to 73, giving "51 ~ 73".
        /// </summary>
        private string MakeCurrentPageArrange()
        {
            int nEndMonitoring = (m_nCurrentPageIndex + 1) * MAX_DISPLAY_COUNT;
            int nStartMonitoring = (nEndMonitoring - (MAX_DISPLAY_COUNT - 1));

            if (nEndMonitoring > m_nTotalMonitoringCount)
            {
                nEndMonitoring = m_nTotalMonitoringCount;
            }

            // With no items the text is "0 ~ 0" rather than "1 ~ 0", which the arithmetic above
            // would produce for page index 0.
            if (m_nTotalMonitoringCount > 0)
            {
                return String.Format("{0} ~ {1}", nStartMonitoring, nEndMonitoring);
            }

            return string.Format("0 ~ 0");
        }

        /// <summary>
        /// Redraws the selected tab from a JSON reply. It clears the expand states that belong to
        /// other tabs, deserializes the payload, updates the summary and replaces the tab's tree
        /// model using the tab's saved sort or its default. A null or empty payload only logs an
        /// error and leaves the display unchanged, while a reply without a list clears the tree and
        /// resets the summary to zeros. Any exception, including a JSON parse failure, is logged
        /// and also lowers m_bTreeNodeCheck.
        /// </summary>
        public void Update_StatusInfo(string strxmlData)
        {
            string HCInfo = strxmlData;
            // Null values and members that the target classes do not declare are ignored, so extra
            // or absent fields in the reply do not fail deserialization.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
            try
            {
                if (nSelectedTabIndex == 0)
                {
                    // Every refresh of this tab discards the stored expand states of the device
                    // and RAID trees, so those trees reopen with their defaults when their tabs
                    // are shown again.
                    lock (ExpandStat)
                    {
                        if (ExpandStat.Count != 0)
                        {
                            ExpandStat.Clear();
                        }
                    }

                    lock (RaidExpandStat)
                    {
                        if (RaidExpandStat.Count != 0)
                        {
                            RaidExpandStat.Clear();
                        }
                    }

                    // The log text says XML, but the payload handled here is JSON.
                    if (HCInfo != null && HCInfo != "")
                    {
                        HealthCheckJson.HealthMonitoringInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.HealthMonitoringInfoList>(HCInfo, settings);
                        // The deserialized object itself is not checked; a payload such as the
                        // JSON literal null makes this line throw, and the catch at the end logs
                        // it.
                        if (HealthMonInfo.HealthMonitoring != null)
                        {
                            SetSummaryInfo(HealthMonInfo, nSelectedTabIndex);

                            // The console tab sorts by Name ascending until a header click stores
                            // a different column or direction in m_SortList.
                            if (m_SortList.ContainsKey(nSelectedTabIndex))
                            {
                                SortTaragetInformation SortInfo = m_SortList[nSelectedTabIndex];
                                HealthCheckInformationModel hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, SortInfo.SelectedName, SortInfo.SortDirection, nSelectedTabIndex);
                                Consoletree.Model = hcInfo;
                            }
                            else
                            {
                                HealthCheckInformationModel hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, "Name", WinForms.SortOrder.Ascending, nSelectedTabIndex);
                                Consoletree.Model = hcInfo;
                            }
                        }
                        else
                        {
                            // A reply without a list empties the tree and shows zero counts,
                            // rather than keeping the old rows.
                            Consoletree.Model = null;
                            ClearSummaryInfo(nSelectedTabIndex);
                        }
                    }
                    else
                    {
                        LogManager.OutputDebugString((int)LOG_LEVEL.LOG_ERROR, this,
                            String.Format("[HEALTHCHECK] Update_StatusInfo , XML data is null"),
                            SUB_LOG_TYPE.NONE);
                    }
                }

                else if (nSelectedTabIndex == 1)
                {
                    lock (ExpandStat)
                    {
                        if (ExpandStat.Count != 0)
                        {
                            ExpandStat.Clear();
                        }
                    }

                    lock (RaidExpandStat)
                    {
                        if (RaidExpandStat.Count != 0)
                        {
                            RaidExpandStat.Clear();
                        }
                    }

                    if (HCInfo != null && HCInfo != "")
                    {
                        HealthCheckJson.HealthMonitoringInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.HealthMonitoringInfoList>(HCInfo, settings);
                        if (HealthMonInfo.HealthMonitoring != null)
                        {
                            // The count is also kept for the media gateway tab, although only the
                            // device and RAID tabs show a page range.
                            m_nTotalMonitoringCount = HealthMonInfo.HealthMonitoring.Count;
                            SetSummaryInfo(HealthMonInfo, nSelectedTabIndex);

                            if (m_SortList.ContainsKey(nSelectedTabIndex))
                            {
                                SortTaragetInformation SortInfo = m_SortList[nSelectedTabIndex];
                                HealthCheckInformationModel hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, SortInfo.SelectedName, SortInfo.SortDirection, nSelectedTabIndex);
                                MediaGatewaytree.Model = hcInfo;
                            }
                            else
                            {
                                // The media gateway tab defaults to IP ascending.
                                HealthCheckInformationModel hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, "IP", WinForms.SortOrder.Ascending, nSelectedTabIndex);
                                MediaGatewaytree.Model = hcInfo;
                            }
                        }
                        else
                        {
                            MediaGatewaytree.Model = null;
                            ClearSummaryInfo(nSelectedTabIndex);
                        }
                    }
                    else
                    {
                        LogManager.OutputDebugString((int)LOG_LEVEL.LOG_ERROR, this,
                            String.Format("[HEALTHCHECK] Update_StatusInfo , XML data is null"),
                            SUB_LOG_TYPE.NONE);
                    }
                }

                else if (nSelectedTabIndex == 2)
                {
                    lock (ExpandStat)
                    {
                        if (ExpandStat.Count != 0)
                        {
                            ExpandStat.Clear();
                        }
                    }

                    lock (RaidExpandStat)
                    {
                        if (RaidExpandStat.Count != 0)
                        {
                            RaidExpandStat.Clear();
                        }
                    }

                    if (HCInfo != null && HCInfo != "")
                    {
                        HealthCheckJson.HealthMonitoringInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.HealthMonitoringInfoList>(HCInfo, settings);
                        if (HealthMonInfo.HealthMonitoring != null)
                        {
                            SetSummaryInfo(HealthMonInfo, nSelectedTabIndex);
                            // The system manager tab always sorts by IP ascending here; an entry
                            // for tab 2 in m_SortList is not consulted on screen, although the
                            // report path does use it.
                            HealthCheckInformationModel hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, "IP", WinForms.SortOrder.Ascending, nSelectedTabIndex);
                            Systemtree.Model = hcInfo;
                        }
                        else
                        {
                            Systemtree.Model = null;
                            ClearSummaryInfo(nSelectedTabIndex);
                        }
                    }
                    else
                    {
                        LogManager.OutputDebugString((int)LOG_LEVEL.LOG_ERROR, this,
                            String.Format("[HEALTHCHECK] Update_StatusInfo , XML data is null"),
                            SUB_LOG_TYPE.NONE);
                    }
                }
                else if (nSelectedTabIndex == 3) // Devices 
                {
                    // Unlike the other branches, this one leaves ExpandStat in place, so
                    // expansions made on the device tree survive each three-second refresh.
                    if (HCInfo != null && HCInfo != "")
                    {
                        HealthCheckJson.HealthMonitoringInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.HealthMonitoringInfoList>(HCInfo, settings);
                        if (HealthMonInfo.HealthMonitoring != null)
                        {
                            SetDeviceSummaryInfo(HealthMonInfo);
                            // Only the exact text "1" enables the alternative device naming in the
                            // builder.
                            bool bViewCameraNameOfDevice = m_strViewCameraNameOfDevice == "1";
                            if (m_SortList.ContainsKey(nSelectedTabIndex))
                            {
                                SortTaragetInformation SortInfo = m_SortList[nSelectedTabIndex];
                                // The builder receives the whole list together with the page
                                // index; the total count for the range text is taken afterwards
                                // from the same list.
                                Devicetree.Model = HealthCheckInformationModel.CreateDeviceHCInfo(HealthMonInfo, bViewCameraNameOfDevice, SortInfo.SelectedName, SortInfo.SortDirection, m_nCurrentPageIndex);
                            }
                            else
                            {
                                Devicetree.Model = HealthCheckInformationModel.CreateDeviceHCInfo(HealthMonInfo, bViewCameraNameOfDevice, "Name", WinForms.SortOrder.Ascending, m_nCurrentPageIndex);
                            }

                            m_nTotalMonitoringCount = HealthMonInfo.HealthMonitoring.Count;
                            // Example: 73 items on page index 1 show "51 ~ 73 / 73".
                            txtPageArrange.Text = string.Format("{0} / {1}", MakeCurrentPageArrange(), m_nTotalMonitoringCount);
                            // Raised while saved states are applied so that the expand-all buttons
                            // wait. It is lowered after the loop, and the catch block lowers it if
                            // anything throws.
                            m_bTreeNodeCheck = true;
                            // Only top-level nodes are restored on the device tree; deeper rows
                            // keep whatever state the new model gives them.
                            foreach (TreeNode node in Devicetree.Nodes)
                            {
                                lock (ExpandStat)
                                {
                                    {
                                        // The Tag must be a HealthCheckInforamtion whose UID text
                                        // parses as a Guid; otherwise Guid.Parse throws inside the
                                        // predicate below, which runs only when states are
                                        // recorded.
                                        HealthCheckInforamtion hcinfo = node.Tag as HealthCheckInforamtion;
                                        if (hcinfo != null)
                                        {
                                            if (ExpandStat.Count > 0)
                                            {
                                                // The predicate matches only an entry with this
                                                // node's UID whose m_bExpanded is true. Collapse
                                                // entries never match, so a node opens only if an
                                                // expand was recorded for its UID.
                                                var result = ExpandStat.Find(packet => packet.m_nUID == Guid.Parse(hcinfo.UID.ToString()) ? packet.m_bExpanded == true : false);

                                                if (result != null)
                                                {
                                                    if (node.IsExpanded != result.m_bExpanded)
                                                    {
                                                        node.IsExpanded = result.m_bExpanded;
                                                    }
                                                }
                                                else
                                                {
                                                    // States are recorded but none of them opens this
                                                    // node, so it is collapsed.
                                                    if (node.IsExpanded)
                                                    {
                                                        node.IsExpanded = false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With no recorded state at all, every top-level
                                                // node is opened. That is the view shown after
                                                // another tab's refresh has cleared ExpandStat.
                                                if (!node.IsExpanded)
                                                {
                                                    node.IsExpanded = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // RAID expand states are dropped on device refreshes, as they are on
                            // the other non-RAID tabs.
                            lock (RaidExpandStat)
                            {
                                if (RaidExpandStat.Count != 0)
                                {
                                    RaidExpandStat.Clear();
                                }
                            }
                            m_bTreeNodeCheck = false;

                        }
                        else
                        {
                            Devicetree.Model = null;
                            ClearDeviceSummaryInfo();
                        }

                    }
                    else
                    {
                        LogManager.OutputDebugString((int)LOG_LEVEL.LOG_ERROR, this,
                            String.Format("[HEALTHCHECK] Update_StatusInfo , XML data is null"),
                            SUB_LOG_TYPE.NONE);
                    }
                }
                else if (nSelectedTabIndex == 4) // Raid
                {
                    // The device tree's states are cleared on RAID refreshes, so returning to the
                    // device tab starts fully expanded.
                    lock (ExpandStat)
                    {
                        if (ExpandStat.Count != 0)
                        {
                            ExpandStat.Clear();
                        }
                    }

                    // The whole RAID branch runs under the RaidExpandStat lock. TreeNodeCheck
                    // takes the same lock again on the same thread, which Monitor allows because
                    // its locks are reentrant.
                    lock (RaidExpandStat)
                    {
                        if (HCInfo != null && HCInfo != "")
                        {
                            HealthCheckJson.MediaServerRaidInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.MediaServerRaidInfoList>(HCInfo, settings);
                            if (HealthMonInfo.MediaServerRaidInfo != null)
                            {
                                SetRaidSummaryInfo(HealthMonInfo);
                                bool bViewCameraNameOfDevice = m_strViewCameraNameOfDevice == "1";

                                m_nTotalMonitoringCount = HealthMonInfo.MediaServerRaidInfo.Count;
                                // The RAID page range counts servers, not disks.
                                txtRaidPageArrange.Text = string.Format("{0} / {1} ", MakeCurrentPageArrange(), m_nTotalMonitoringCount);

                                if (m_SortList.ContainsKey(nSelectedTabIndex))
                                {
                                    SortTaragetInformation SortInfo = m_SortList[nSelectedTabIndex];
                                    DrawRAIDTree(HealthMonInfo, bViewCameraNameOfDevice, SortInfo.SelectedName, SortInfo.SortDirection);
                                }
                                else
                                {
                                    // The RAID tab defaults to IP ascending.
                                    DrawRAIDTree(HealthMonInfo, bViewCameraNameOfDevice, "IP", WinForms.SortOrder.Ascending);
                                }
                            }
                            else
                            {
                                // A reply without a server list empties the RAID tree and resets
                                // every RAID counter to zero.
                                RAIDTree.Model = null;
                                ClearRaidSummaryInfo();
                            }
                        }
                        else
                        {
                            LogManager.OutputDebugString((int)LOG_LEVEL.LOG_ERROR, this,
                                String.Format("[HEALTHCHECK] Update_StatusInfo , XML data is null"),
                                SUB_LOG_TYPE.NONE);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Lowering the flag here releases the wait loops in NodeOpen_Click and
                // NodeClose_Click if a restore threw partway.
                m_bTreeNodeCheck = false;
                LogManager.OutputDebugString((int)LOG_LEVEL.LOG_ERROR, this,
                    String.Format("[HEALTHCHECK] Update_StatusInfo , {0}", e.Message),
                    SUB_LOG_TYPE.NONE);
            }
        }

        /// <summary>
        /// Walks the RAID tree depth-first and restores each node from RaidExpandStat, matching on
        /// server UID and row name so that rows sharing a UID are told apart. As with the device
        /// tree, only an entry with m_bExpanded true opens a node, and a node with no such entry is
        /// collapsed. When RaidExpandStat is empty, every node keeps the state the new model gives
        /// it.
        /// </summary>
        private void TreeNodeCheck(System.Collections.ObjectModel.ReadOnlyCollection<TreeNode> nodes)
        {
            foreach (TreeNode node in nodes)
            {
                lock (RaidExpandStat)
                {
                    {
                        HealthCheckInforamtion hcinfo = node.Tag as HealthCheckInforamtion;
                        if (hcinfo != null && RaidExpandStat.Count > 0)
                        {
                            // The node's Name must equal the TextBlock text recorded by
                            // RowExpander_Expanded for an entry to match; a row whose label
                            // differs from its Name is never reopened.
                            var result = RaidExpandStat.Find(packet => packet.m_nUID == Guid.Parse(hcinfo.UID.ToString()) && packet.m_strName == hcinfo.Name ? packet.m_bExpanded == true : false);

                            if (result != null)
                            {
                                if (node.IsExpanded != result.m_bExpanded)
                                {
                                    node.IsExpanded = result.m_bExpanded;
                                }
                            }
                            else
                            {
                                if (node.IsExpanded)
                                {
                                    node.IsExpanded = false;
                                }
                            }
                        }
                    }
                }

                // Children are visited whether or not this node ends up open.
                if (node.HasChildren)
                {
                    TreeNodeCheck(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Builds the RAID tree for the current page and sort and then reapplies saved expand
        /// states. In the shown flow it is called from Update_StatusInfo, whose catch lowers
        /// m_bTreeNodeCheck if TreeNodeCheck throws.
        /// </summary>
        public void DrawRAIDTree(HealthCheckJson.MediaServerRaidInfoList raidInfoList, bool bViewCameraNameOfDevice, string strSortType, WinForms.SortOrder order)
        {
            HealthCheckInformationModel hcInfo = HealthCheckInformationModel.CreateRAIDInfo(raidInfoList, bViewCameraNameOfDevice, strSortType, order, m_nCurrentPageIndex);
            RAIDTree.Model = hcInfo;
            m_bTreeNodeCheck = true;
            TreeNodeCheck(RAIDTree.Nodes);
            m_bTreeNodeCheck = false;
        }

        /// <summary>
        /// Records that a RAID row was opened. The key is the GUID text in the expander's Tag plus
        /// the text of the last TextBlock in the same StackPanel; if the panel has no TextBlock,
        /// the name is empty. A Tag that is not a GUID makes Guid.Parse throw from this handler.
        /// </summary>
        private void RowExpander_Expanded(object sender, RoutedEventArgs e)
        {
            RowExpander item = sender as RowExpander;
            string strName = "";
            if (item != null)
            {
                StackPanel sp = item.Parent as StackPanel;
                if (sp != null && sp.Children != null)
                {
                    // The loop keeps overwriting strName, so the last TextBlock in the panel wins.
                    for (int i = 0; i < sp.Children.Count; i++)
                    {
                        if (sp.Children[i] != null && sp.Children[i].GetType() == typeof(TextBlock))
                        {
                            TextBlock tb = sp.Children[i] as TextBlock;
                            if (tb != null)
                            {
                                strName = tb.Text;
                            }
                        }
                    }
                }

                if (item.Tag != null)
                {
                    Guid uID = Guid.Parse(item.Tag.ToString());

                    lock (RaidExpandStat)
                    {
                        // Contains relies on ExpandItem's equality, so duplicates are skipped only
                        // as far as that type treats two entries as equal.
                        if (!RaidExpandStat.Contains(new ExpandItem(uID, strName, true)))
                        {
                            RaidExpandStat.Add(new ExpandItem(uID, strName, true));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as RowExpander_Expanded, but stores the entry with m_bExpanded false.
        /// </summary>
        private void RowExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            RowExpander item = sender as RowExpander;
            string strName = "";
            if (item != null)
            {
                StackPanel sp = item.Parent as StackPanel;
                if (sp != null && sp.Children != null)
                {
                    for (int i = 0; i < sp.Children.Count; i++)
                    {
                        if (sp.Children[i] != null && sp.Children[i].GetType() == typeof(TextBlock))
                        {
                            TextBlock tb = sp.Children[i] as TextBlock;
                            if (tb != null)
                            {
                                strName = tb.Text;
                            }
                        }
                    }
                }

                if (item.Tag != null)
                {
                    Guid uID = Guid.Parse(item.Tag.ToString());

                    lock (RaidExpandStat)
                    {
                        if (!RaidExpandStat.Contains(new ExpandItem(uID, strName, false)))
                        {
                            RaidExpandStat.Add(new ExpandItem(uID, strName, false));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Device rows are keyed by UID alone, through the two-argument ExpandItem constructor; any
        /// Tag text that is not a GUID throws.
        /// </summary>
        private void DeviceTreeRowExpander_Expanded(object sender, RoutedEventArgs e)
        {
            RowExpander item = sender as RowExpander;

            if (item != null && item.Tag != null)
            {
                Guid uID = Guid.Parse(item.Tag.ToString());

                lock (ExpandStat)
                {
                    if (!ExpandStat.Contains(new ExpandItem(uID, true)))
                    {
                        ExpandStat.Add(new ExpandItem(uID, true));
                    }
                }
            }
        }

        /// <summary>
        /// Records a device-row collapse with m_bExpanded false, under the same key rules as the
        /// expand handler.
        /// </summary>
        private void DeviceTreeRowExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            RowExpander item = sender as RowExpander;
            if (item != null && item.Tag != null)
            {
                Guid uID = Guid.Parse(item.Tag.ToString());

                lock (ExpandStat)
                {
                    if (!ExpandStat.Contains(new ExpandItem(uID, false)))
                    {
                        ExpandStat.Add(new ExpandItem(uID, false));
                    }
                }
            }
        }

        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // 컬럼 헤더를 얻어놓고 
            GridViewColumnHeader gvch = e.OriginalSource as GridViewColumnHeader;

            // 1. 컬럼 헤더를 얻지 않았거나 2. 컬럼 헤더가 Column Header가 아닐 경우 (2. 번같은 경우는 없다고 생각하지만, 보완 개념으로 꼭 넣어준다)
            if (gvch != null && gvch.Role != GridViewColumnHeaderRole.Padding)
            {
                // Tag에 넣어 놓았던 컬럼 명을 얻어온다.
                string tag = gvch.Tag.ToString();

                // Direction toggles against the tab's stored direction, not per column. The first
                // click on a tab stores Descending, because each tab starts in its default
                // ascending order, and each later click flips the direction even if a different
                // column was clicked. Example on tab 1: clicking Status and then Name gives Status
                // descending, then Name ascending. gvch.Tag must be set on every sortable header,
                // or ToString throws.
                SortTaragetInformation SortInfo;
                SortInfo.SelectedName = tag;
                if (m_SortList.ContainsKey(nSelectedTabIndex))
                {
                    if (m_SortList[nSelectedTabIndex].SortDirection == WinForms.SortOrder.Ascending)
                    {
                        SortInfo.SortDirection = WinForms.SortOrder.Descending;
                        m_SortList[nSelectedTabIndex] = SortInfo;
                    }
                    else
                    {
                        SortInfo.SortDirection = WinForms.SortOrder.Ascending;
                        m_SortList[nSelectedTabIndex] = SortInfo;
                    }
                }
                else
                {
                    SortInfo.SortDirection = WinForms.SortOrder.Descending;
                    m_SortList.Add(nSelectedTabIndex, SortInfo);
                }

                // Requests at once so the new order shows without waiting for the next tick; the
                // sort is applied when the reply is drawn.
                Req_GetHealthCheckInfo();
            }
        }

        /// <summary>
        /// Clamps a header's column width to the MIN_WIDTH to MAX_WIDTH range while its resize
        /// thumb is dragged. Example: dragging a column down to 20 sets Width to 30, and dragging
        /// it to 340 sets Width to 300. Only thumbs whose templated parent is a
        /// GridViewColumnHeader are affected.
        /// </summary>
        private void Consoletree_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb objThumb = e.OriginalSource as Thumb;

            if (objThumb == null)
            {
                return;
            }

            GridViewColumnHeader objGvch = objThumb.TemplatedParent as GridViewColumnHeader;

            if (objGvch != null)
            {
                if (objGvch.Column.ActualWidth < this.MIN_WIDTH)
                {
                    objGvch.Column.Width = this.MIN_WIDTH;
                }

                if (objGvch.Column.ActualWidth > this.MAX_WIDTH)
                {
                    objGvch.Column.Width = this.MAX_WIDTH;
                }
            }
        }

        /// <summary>
        /// nTotalPage is the last zero-based page index. 73 items give (73 - 1) / 50 = 1, so the
        /// index stops at 1; with 0 items, -1 / 50 truncates to 0 and the page never advances. Data
        /// is requested again even when the page did not move.
        /// </summary>
        private void btnNextPage_Click(object sender, RoutedEventArgs e)
        {
            int nTotalPage = (m_nTotalMonitoringCount - 1) / MAX_DISPLAY_COUNT;

            if (nTotalPage > m_nCurrentPageIndex)
            {
                m_nCurrentPageIndex++;
            }

            Req_GetHealthCheckInfo();
        }

        /// <summary>
        /// Steps back one page but never below 0, then refreshes.
        /// </summary>
        private void btnPrePage_Click(object sender, RoutedEventArgs e)
        {
            if (m_nCurrentPageIndex > 0)
            {
                m_nCurrentPageIndex--;
            }

            Req_GetHealthCheckInfo();
        }

        /// <summary>
        /// Proposes a file name of HealthCheckReport followed by the four-digit year, two-digit
        /// month and day, an underscore and two-digit hour, minute and second, then writes the
        /// report only if the user confirms. The date comes from DateTime.Today and the time from
        /// separate DateTime.Now reads.
        /// </summary>
        private void BtnReport_Click(object sender, RoutedEventArgs e)
        {
            WinForms.SaveFileDialog dialog = new WinForms.SaveFileDialog();
            dialog.Filter = "CSV|*.csv";

            dialog.FileName = String.Format("HealthCheckReport{0}{1:00}{2:00}_{3:00}{4:00}{5:00}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

            if (dialog.ShowDialog() == WinForms.DialogResult.OK)
            {
                CreateExcelByStreamWriter(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the whole report into one file. Returns at once if m_csvWriter already holds an
        /// open export. If the file cannot be opened, the error is shown and nothing is written; if
        /// a section throws, the finally block still closes, disposes and clears the writer so a
        /// later export can start, and the exception continues to the caller.
        /// </summary>
        public void CreateExcelByStreamWriter(string strFileName)
        {
            if (m_csvWriter == null)
            {
                try
                {
                    m_csvWriter = new CsvWriter(strFileName);
                }
                catch (Exception ex)
                {
                    if (m_csvWriter != null)
                    {
                        m_csvWriter.Close();
                        m_csvWriter.Dispose();
                        m_csvWriter = null;
                    }
                    MessageBox.Show(ex.Message);
                    return;
                }
                try
                {
                    // Section order is console and configuration (type 1), media gateway (3),
                    // system manager (0), devices (4), then RAID (5). Each section fetches its own
                    // data, so sections can reflect slightly different moments.
                    WriteSortedReportByStreamWriter("1");
                    WriteSortedReportByStreamWriter("3");
                    WriteSortedReportByStreamWriter("0");
                    WriteSortedReportByStreamWriter("4");
                    WriteSortedRaidReportByStreamWriter();
                    m_csvWriter.Flush();
                }
                finally
                {
                    m_csvWriter.Close();
                    m_csvWriter.Dispose();
                    m_csvWriter = null;
                }
            }
        }

        /// <summary>
        /// Writes the RAID section: a RAID title row, a header row, then each top-level node of a
        /// newly built RAID model in the tab 4 sort order (IP ascending by default), each written
        /// recursively by WirteRaidInfo. If the reply is empty or has no server list, the whole
        /// section, title included, is omitted.
        /// </summary>
        public void WriteSortedRaidReportByStreamWriter()
        {
            // Fetched with m_nParam 1, so OnResponse ignores any copy of this reply and the data
            // is read from the return value.
            String strxmlData = UpdateHCInfo(5, false);

            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };

            // strxmlData ?? "" keeps a null reply away from the deserializer, and the result is
            // checked for null before use.
            HealthCheckJson.MediaServerRaidInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.MediaServerRaidInfoList>(strxmlData ?? "", settings);

            if (HealthMonInfo != null && HealthMonInfo.MediaServerRaidInfo != null)
            {
                bool bViewCameraNameOfDevice = m_strViewCameraNameOfDevice == "1";

                CsvWriter.CsvRow row1 = new CsvWriter.CsvRow();
                row1.Add("RAID");
                m_csvWriter.WriteRow(row1);

                CsvWriter.CsvRow row2 = new CsvWriter.CsvRow();
                row2.Add(m_strName);
                // With at least one server, an extra cell holding three tabs is inserted after the
                // Name header; with none, the header row has no such cell.
                if (HealthMonInfo.MediaServerRaidInfo.Count != 0)
                {
                    row2.Add("\t\t\t");
                }
                row2.Add(m_strIPAddress);
                row2.Add(m_strStatus);
                row2.Add(m_strSlotNum);
                row2.Add(m_strTotalCapa);
                m_csvWriter.WriteRow(row2);

                HealthCheckInformationModel model2;

                if (m_SortList.ContainsKey(4))
                {
                    SortTaragetInformation SortInfo = m_SortList[4];
                    // The model is built without the page index that the on-screen RAID tree
                    // passes.
                    model2 = HealthCheckInformationModel.CreateRAIDInfo(HealthMonInfo, bViewCameraNameOfDevice, SortInfo.SelectedName, SortInfo.SortDirection);
                }
                else
                {
                    model2 = HealthCheckInformationModel.CreateRAIDInfo(HealthMonInfo, bViewCameraNameOfDevice, "IP", WinForms.SortOrder.Ascending);
                }

                if (model2 != null)
                {
                    for (int i = 0; i < model2.Root.Children.Count; i++)
                    {
                        HealthCheckInforamtion hcinfo = model2.Root.Children[i];

                        // 4 is the trailing tab budget for the top-level name cell; WirteRaidInfo
                        // shifts it into a leading offset one level at a time.
                        int nDepth = 4;
                        WirteRaidInfo(hcinfo, false, 0, nDepth);
                    }
                }
            }
        }


        /// <summary>
        /// Returns nCount tab characters, or an empty string for zero or a negative count. Example:
        /// 3 gives three tabs.
        /// </summary>
        public string InsertTabString(int nCount)
        {
            string str = "";

            if (nCount > 0)
            {
                for (int i = 0; i < nCount; i++)
                {
                    str += "\t";
                }
            }

            return str;
        }

        /// <summary>
        /// Writes one RAID node as a CSV row and then its children. The name cell is padded with
        /// nDepth trailing tabs, and child names also get nTaboffset leading tabs.
        /// </summary>
        public void WirteRaidInfo(HealthCheckInforamtion hcinfo, bool bChild, int nTaboffset, int nDepth)
        {
            CsvWriter.CsvRow csvRow = new CsvWriter.CsvRow();

            string strTab = InsertTabString(nDepth);
            string strOffset = InsertTabString(nTaboffset);

            // Each value is added only when it is set, so a node without Data or Status shifts its
            // later values one column left; the row is written even if every value is missing.
            if (hcinfo.Name != null)
            {
                if (bChild)
                {
                    csvRow.Add(strOffset + hcinfo.Name + strTab);
                }
                else
                {
                    csvRow.Add(hcinfo.Name + strTab);
                }
            }

            if (hcinfo.Data != null)
            {
                csvRow.Add(hcinfo.Data.ToString());
            }

            if (hcinfo.Status != null)
            {
                csvRow.Add(hcinfo.Status.ToString());
            }

            if (hcinfo.SLOTNUM != null)
            {
                csvRow.Add(hcinfo.SLOTNUM.ToString());
            }

            if (hcinfo.TotalAvailable != null)
            {
                csvRow.Add(hcinfo.TotalAvailable.ToString());
            }

            m_csvWriter.WriteRow(csvRow);

            // Each level down moves one tab from the trailing padding to the leading offset, so
            // the name cell carries four tabs in total until the budget runs out. The top level
            // gets name plus 4, a child 1 plus name plus 3, a grandchild 2 plus name plus 2, and
            // from the fifth level on the trailing part is empty.
            if (hcinfo.Children.Count != 0)
            {
                nTaboffset++;
                nDepth--;
                for (int i = 0; i < hcinfo.Children.Count; i++)
                {
                    WirteRaidInfo(hcinfo.Children[i], true, nTaboffset, nDepth);
                }
            }
        }

        /// <summary>
        /// Writes a flat RAID section from a reply parsed with MediaServerRaidInfoList.Deserialize.
        /// It writes one row per server (name, address, connected or disconnected), then rows for
        /// each controller, disk group, logical disk and physical disk, with capacities in the
        /// column order of its eight-column header. Alongside, it builds a HealthCheckInforamtion
        /// tree rooted at hcinfo that mirrors those rows.
        /// </summary>
        public void WriteRaidReportByStreamWriter()
        {
            String strStatus = "";
            String strName = "";
            String strxmlData = UpdateHCInfo(5, false);

            // Only a null reply is skipped; an empty string still goes on to Deserialize.
            if (strxmlData != null)
            {
                MediaServerRaidInfoList monitoringInfo = MediaServerRaidInfoList.Deserialize(strxmlData);

                bool bViewCameraNameOfDevice = m_strViewCameraNameOfDevice == "1";

                CsvWriter.CsvRow row1 = new CsvWriter.CsvRow();
                row1.Add("RAID");
                m_csvWriter.WriteRow(row1);

                CsvWriter.CsvRow row = new CsvWriter.CsvRow();
                row.Add(m_strName);
                row.Add(m_strIPAddress);
                row.Add(m_strStatus);
                row.Add(m_strSlotNum);
                row.Add(m_strTotalCapa);
                row.Add(m_strCurrentCapa);
                row.Add(m_strAvailableCapa);
                row.Add(m_strRateUse);
                m_csvWriter.WriteRow(row);

                for (int i = 0; i < monitoringInfo.MediaServerRaidInfo.Count; i++)
                {
                    // Server status 0 is written as connected and any other value as disconnected.
                    if (monitoringInfo.MediaServerRaidInfo[i].Status == 0)
                    {
                        strStatus = m_strConnected;
                    }
                    else
                    {
                        strStatus = m_strDisConnected;
                    }

                    // Name choice: Name when ViewCameraNameOfDevice is "1", otherwise ModelName.
                    if (bViewCameraNameOfDevice)
                    {
                        strName = monitoringInfo.MediaServerRaidInfo[i].Name;
                    }
                    else
                    {
                        strName = monitoringInfo.MediaServerRaidInfo[i].ModelName;
                    }

                    HealthCheckInforamtion hcinfo = new HealthCheckInforamtion()
                    {
                        Name = strName,
                        Data = monitoringInfo.MediaServerRaidInfo[i].Address,
                        Status = strStatus,
                        UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                        Checked = true,

                    };


                    CsvWriter.CsvRow row2 = new CsvWriter.CsvRow();

                    row2.Add(strName);
                    row2.Add(monitoringInfo.MediaServerRaidInfo[i].Address);
                    row2.Add(strStatus);
                    m_csvWriter.WriteRow(row2);

                    // Each controller, disk group and disk list is written as a plain label row
                    // before its entries, with no indentation.
                    for (int j = 0; j < monitoringInfo.MediaServerRaidInfo[i].RaidControllerList.Count; j++)
                    {
                        HealthCheckInforamtion RaidCtlr = new HealthCheckInforamtion()
                        {
                            Name = "RAID Controller",
                            UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                        };
                        hcinfo.Children.Add(RaidCtlr);

                        CsvWriter.CsvRow row3 = new CsvWriter.CsvRow();

                        row3.Add("RAID Controller");
                        m_csvWriter.WriteRow(row3);

                        for (int k = 0; k < monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList.Count; k++)
                        {
                            HealthCheckInforamtion DriveGrp = new HealthCheckInforamtion()
                            {
                                Name = string.Format("{0} {1}", m_strDisk, m_strGroup),
                                UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                            };
                            RaidCtlr.Children.Add(DriveGrp);

                            CsvWriter.CsvRow row4 = new CsvWriter.CsvRow();

                            row4.Add(string.Format("{0} {1}", m_strDisk, m_strGroup));
                            m_csvWriter.WriteRow(row4);

                            HealthCheckInforamtion VirtualDisk = new HealthCheckInforamtion()
                            {
                                Name = m_strLogicalDisk,
                                UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                            };
                            DriveGrp.Children.Add(VirtualDisk);

                            CsvWriter.CsvRow row5 = new CsvWriter.CsvRow();

                            row5.Add(m_strLogicalDisk);
                            m_csvWriter.WriteRow(row5);

                            HealthCheckInforamtion PhysicalDisk = new HealthCheckInforamtion()
                            {
                                Name = m_strPhysicalDisk,
                                UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                            };
                            DriveGrp.Children.Add(PhysicalDisk);

                            for (int l = 0; l < monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList.Count; l++)
                            {
                                CsvWriter.CsvRow row6 = new CsvWriter.CsvRow();

                                // Rows are named by the localized label plus a zero-based index,
                                // so the second virtual disk in a group gets the label followed by
                                // 1.
                                string strGroupName = string.Format("{0}{1}", m_strLogicalDisk, l);

                                row6.Add(strGroupName);
                                strStatus = "";
                                // Virtual disk status text uses the same codes as the summary; an
                                // unlisted code leaves the status cell empty.
                                if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].Status.ToString() == "0")
                                {
                                    strStatus = "OffLine";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].Status.ToString() == "1")
                                {
                                    strStatus = "Optimal";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].Status.ToString() == "2")
                                {
                                    strStatus = "Partially Degraded";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].Status.ToString() == "3")
                                {
                                    strStatus = "Degraded";
                                }

                                row6.Add("-");
                                row6.Add(strStatus);

                                HealthCheckInforamtion LogicDisk = new HealthCheckInforamtion()
                                {
                                    Name = strGroupName,
                                    Data = "-",
                                    Status = strStatus,
                                    SLOTNUM = "-",
                                    TotalAvailable = (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].TotalSpace / 1024d).ToString("N2"),
                                    UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                                };

                                // Sizes are divided by 1024 and printed with N2, so a TotalSpace
                                // of 2048 appears as 2.00, in the number format of the current
                                // culture.
                                row6.Add((monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].TotalSpace / 1024d).ToString("N2"));
                                row6.Add((monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].UsedSpace / 1024d).ToString("N2"));
                                row6.Add((monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].FreeSpace / 1024d).ToString("N2"));
                                // UsedRatio is written as stored, with a percent sign appended.
                                row6.Add(monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].VirtualDiskList[l].UsedRatio + "%");
                                m_csvWriter.WriteRow(row6);
                                VirtualDisk.Children.Add(LogicDisk);
                            }

                            CsvWriter.CsvRow row7 = new CsvWriter.CsvRow();

                            row7.Add(m_strPhysicalDisk);
                            m_csvWriter.WriteRow(row7);

                            for (int l = 0; l < monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList.Count; l++)
                            {
                                CsvWriter.CsvRow row8 = new CsvWriter.CsvRow();

                                string strPhysicalName = string.Format("{0}{1}", m_strPhysicalDisk, l);

                                row8.Add(strPhysicalName);
                                strStatus = "";
                                // Physical disk codes "0" to "7" map to the same states as the
                                // summary counters; an unlisted code leaves the status empty.
                                if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "0")
                                {
                                    strStatus = "OffLine";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "1")
                                {
                                    strStatus = "Online";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "2")
                                {
                                    strStatus = "Unconfigured Good";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "3")
                                {
                                    strStatus = "Unconfigured Bad";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "4")
                                {
                                    strStatus = "Failed";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "5")
                                {
                                    strStatus = "Rebuild";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "6")
                                {
                                    strStatus = "Foreign";
                                }
                                else if (monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].Status.ToString() == "7")
                                {
                                    strStatus = "Hot Spare";
                                }

                                // Physical disk rows put "-" in the address and capacity columns;
                                // only the name, status and slot number carry data.
                                row8.Add("-");
                                row8.Add(strStatus);

                                HealthCheckInforamtion phyDisk = new HealthCheckInforamtion()
                                {
                                    Name = strPhysicalName,
                                    Data = "-",
                                    Status = strStatus,
                                    SLOTNUM = monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].SlotNumber,
                                    TotalAvailable = "-",
                                    UID = monitoringInfo.MediaServerRaidInfo[i].UID,
                                };

                                row8.Add(monitoringInfo.MediaServerRaidInfo[i].RaidControllerList[j].DriveGroupInfoList[k].PhysicalDiskList[l].SlotNumber.ToString());
                                row8.Add("-");
                                row8.Add("-");
                                row8.Add("-");
                                m_csvWriter.WriteRow(row8);

                                PhysicalDisk.Children.Add(phyDisk);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one device row and then its children recursively, each child with a leading tab
        /// on its name. The cell order follows the device header in
        /// WriteSortedReportByStreamWriter: name, user placeholder, IP, status, memory, BPS, CPU,
        /// HDD percent and HDD MByte.
        /// </summary>
        public void WriteDeviceHealthInfo(HealthCheckInforamtion hcinfo, bool bAddTab, bool bChild)
        {
            CsvWriter.CsvRow csvRow = new CsvWriter.CsvRow();

            if (bChild)
            {
                csvRow.Add("\t" + hcinfo.Name.ToString());
            }
            else
            {
                csvRow.Add(hcinfo.Name.ToString());
            }

            // When the tree reaches grandchildren (bAddTab), top-level rows prefix the User
            // placeholder with a tab, matching the tab added to the User header; child rows never
            // get it.
            if (bAddTab && !bChild)
            {
                csvRow.Add("\t-");
            }
            else
            {
                csvRow.Add("-");
            }

            // Data is written into the IP column; a missing value or "-" is normalised to "-".
            if ((hcinfo.Data != null) && (hcinfo.Data.ToString() != "-"))
            {
                csvRow.Add(hcinfo.Data.ToString());
            }
            else
            {
                csvRow.Add("-");
            }

            if (((hcinfo.Status != null) && (hcinfo.Status.ToString()) != "-"))
            {
                csvRow.Add(hcinfo.Status.ToString());
            }
            else
            {
                csvRow.Add("-");
            }

            if (hcinfo.Memory != null)
            {
                Double nMemory = System.Convert.ToDouble(hcinfo.Memory);
                csvRow.Add(nMemory.ToString("N2"));
            }

            if (hcinfo.BPS != null)
            {
                Double nBPS = System.Convert.ToDouble(hcinfo.BPS);
                csvRow.Add(nBPS.ToString("N2"));
            }

            if (hcinfo.CPU != null)
            {
                Double nCPU = System.Convert.ToDouble(hcinfo.CPU);
                csvRow.Add(nCPU.ToString("N2"));
            }

            // Exactly one of the two HDD columns gets a value: HDDPercent if it is set and not
            // "-"; otherwise the HDD[%] cell gets "-" and HDDMByte fills the next cell.
            if ((hcinfo.HDDPercent != null) && (hcinfo.HDDPercent.ToString() != "-"))
            {
                csvRow.Add(hcinfo.HDDPercent.ToString());
                csvRow.Add("-");
            }
            else
            {
                csvRow.Add("-");
                csvRow.Add(hcinfo.HDDMByte.ToString());
            }

            m_csvWriter.WriteRow(csvRow);

            if (hcinfo.Children.Count != 0)
            {
                for (int i = 0; i < hcinfo.Children.Count; i++)
                {
                    WriteDeviceHealthInfo(hcinfo.Children[i], false, true);
                }
            }
        }

        /// <summary>
        /// Row layout for the console, media gateway and system manager sections: name, kind (under
        /// the User header), data, status, memory, BPS, CPU and HDD. Unlike the device writer, Name
        /// and Status are simply left out when missing, and child rows get no indent.
        /// </summary>
        public void WriteHealthInfo(HealthCheckInforamtion hcinfo)
        {
            CsvWriter.CsvRow csvRow = new CsvWriter.CsvRow();

            if (hcinfo.Name != null)
            {
                csvRow.Add(hcinfo.Name.ToString());
            }

            if (hcinfo.Kind != null &&  hcinfo.Kind.ToString() != "-")
            {
                csvRow.Add(hcinfo.Kind.ToString());
            }
            else
            {
                csvRow.Add("-");
            }

            if (hcinfo.Data != null && hcinfo.Data.ToString() != "-")
            {
                csvRow.Add(hcinfo.Data.ToString());
            }
            else
            {
                csvRow.Add("-");
            }

            // A status of null or "-" adds no cell at all, so the following values move one column
            // left.
            if (hcinfo.Status != null && hcinfo.Status.ToString() != "-")
            {
                csvRow.Add(hcinfo.Status.ToString());
            }

            if (hcinfo.Memory != null)
            {
                Double nMemory = System.Convert.ToDouble(hcinfo.Memory);
                csvRow.Add(nMemory.ToString("N2"));
            }

            if (hcinfo.BPS != null)
            {
                Double nBPS = System.Convert.ToDouble(hcinfo.BPS);
                csvRow.Add(nBPS.ToString("N2"));
            }

            if (hcinfo.CPU != null)
            {
                Double nCPU = System.Convert.ToDouble(hcinfo.CPU);
                csvRow.Add(nCPU.ToString("N2"));
            }

            if (hcinfo.HDD != null)
            {
                csvRow.Add(hcinfo.HDD.ToString());
            }
            m_csvWriter.WriteRow(csvRow);

            if (hcinfo.Children.Count != 0)
            {
                for (int i = 0; i < hcinfo.Children.Count; i++)
                {
                    WriteHealthInfo(hcinfo.Children[i]);
                }
            }
        }

        /// <summary>
        /// Returns true when at least one child of hcinfo has children of its own, that is, when
        /// the tree reaches grandchildren. Example: root, server, process returns true; a root
        /// whose children are all leaves returns false.
        /// </summary>
        public bool ExistChild(HealthCheckInforamtion hcinfo)
        {
            if (hcinfo.Children.Count != 0)
            {
                for (int i = 0; i < hcinfo.Children.Count; i++)
                {
                    if (hcinfo.Children[i].Children.Count > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one non-RAID section for the given request type text. It fetches the data with
        /// m_nParam 1, rebuilds the model the matching tab would show using that tab's saved sort
        /// or its default, then writes a title row, a header row, every top-level node with its
        /// children and a blank row. Nothing at all is written when the reply is empty or carries
        /// no list.
        /// </summary>
        public void WriteSortedReportByStreamWriter(String strType)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
            // strType must be numeric text; it doubles as the request type sent to the server.
            String strxmlData = UpdateHCInfo(Convert.ToInt32(strType), false);
            HealthCheckJson.HealthMonitoringInfoList HealthMonInfo = JsonConvert.DeserializeObject<HealthCheckJson.HealthMonitoringInfoList>(strxmlData ?? "", settings);
            if (HealthMonInfo == null || HealthMonInfo.HealthMonitoring == null)
            {
                return;
            }
            bool bViewCameraNameOfDevice = m_strViewCameraNameOfDevice == "1";
            // Maps the request type back to the tab that shows it: "1" to 0, "3" to 1, "0" to 2
            // and "4" to 3. Any other text gives -1.
            int nTabIndex = Array.IndexOf(new string[] { "1", "3", "0", "4" }, strType);
            HealthCheckInformationModel hcInfo;
            if (m_SortList.ContainsKey(nTabIndex))
            {
                SortTaragetInformation SortInfo = m_SortList[nTabIndex];
                if (strType == "4")
                {
                    // The device model here is built without the page index that the on-screen
                    // device tree passes.
                    hcInfo = HealthCheckInformationModel.CreateDeviceHCInfo(HealthMonInfo, bViewCameraNameOfDevice, SortInfo.SelectedName, SortInfo.SortDirection);
                }
                else
                {
                    hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, SortInfo.SelectedName, SortInfo.SortDirection, nTabIndex);
                }
            }
            else
            {
                // Defaults mirror the tabs: Name for console and devices, IP for media gateway and
                // system manager.
                if (strType == "4")
                {
                    hcInfo = HealthCheckInformationModel.CreateDeviceHCInfo(HealthMonInfo, bViewCameraNameOfDevice, "Name", WinForms.SortOrder.Ascending);
                }
                else if (strType == "1")
                {
                    hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, "Name", WinForms.SortOrder.Ascending, nTabIndex);
                }
                else
                {
                    hcInfo = HealthCheckInformationModel.CreateHCInfo(HealthMonInfo, "IP", WinForms.SortOrder.Ascending, nTabIndex);
                }
            }

            // The title row is chosen by request type: "0" system manager, "1" console, "3" media
            // gateway, "4" device; any other type writes an empty row.
            CsvWriter.CsvRow row0 = new CsvWriter.CsvRow();
            if (strType == "0")
            {
                row0.Add(m_strSystemManager);
            }
            else if (strType == "1")
            {
                row0.Add(m_strConsoleCM);
            }
            else if (strType == "3")
            {
                row0.Add(m_strMediaGateway);
            }
            else if (strType == "4")
            {
                row0.Add(m_strDevice);
            }
            m_csvWriter.WriteRow(row0);

            // bAddTab decides whether the User header and the top-level device placeholders get a
            // leading tab; it is false when the model has no top-level nodes.
            bool bAddTab = false;
            if (hcInfo.Root.Children.Count > 0)
            {
                bAddTab = ExistChild(hcInfo.Root);
            }

            CsvWriter.CsvRow row1 = new CsvWriter.CsvRow();

            row1.Add(m_strName);
            if (bAddTab)
            {
                row1.Add(string.Format("\t{0}", m_strUser));
            }
            else
            {
                row1.Add(m_strUser);
            }
            row1.Add(m_strIPAddress);
            row1.Add(m_strStatus);
            row1.Add("Memory[%]");
            row1.Add("BPS[KByte]");
            row1.Add("CPU[%]");
            // Only the device section has an HDD[%] column, matching the extra cell written by
            // WriteDeviceHealthInfo.
            if (strType == "4")
            {
                row1.Add("HDD[%]");
            }
            row1.Add("HDD[MByte]");
            m_csvWriter.WriteRow(row1);

            if (hcInfo != null)
            {
                for (int i = 0; i < hcInfo.Root.Children.Count; i++)
                {
                    HealthCheckInforamtion hcinfo = hcInfo.Root.Children[i];
                    if (strType == "4")
                    {
                        WriteDeviceHealthInfo(hcinfo, bAddTab, false);
                    }
                    else
                    {
                        WriteHealthInfo(hcinfo);
                    }
                }
            }

            // An empty row separates this section from the next one.
            CsvWriter.CsvRow blankrow = new CsvWriter.CsvRow();
            m_csvWriter.WriteRow(blankrow);
        }

        /// <summary>
        /// Writes a flat device list parsed with HealthMonitoringList.Deserialize, sorted by Uid,
        /// one row per item. Each row holds the display name, "-", the address, Running for status
        /// 0 or Stop otherwise, then memory, network bytes per second, processor usage and free
        /// disk percentage with two decimals. It writes only a Device title row, without a column
        /// header.
        /// </summary>
        public void WriteDeviceReportByStreamWriter()
        {
            // 헤더를 먼저 써 준다. 
            String strxmlData = UpdateHCInfo(4, false);
            HealthMonitoringList monitoringInfo = HealthMonitoringList.Deserialize(strxmlData);

            CsvWriter.CsvRow row1 = new CsvWriter.CsvRow();
            row1.Add("Device");
            // Sorting a copy leaves the order of monitoringInfo's list untouched; Uid.CompareTo
            // defines the new order.
            HealthMonitoring[] health = new HealthMonitoring[monitoringInfo.HealthMonitoring.Count];
            monitoringInfo.HealthMonitoring.CopyTo(health, 0);
            Array.Sort(health, delegate (HealthMonitoring h1, HealthMonitoring h2) { return h1.Uid.CompareTo(h2.Uid); });
            m_csvWriter.WriteRow(row1);

            int count = 0;
            foreach (HealthMonitoring item in health)
            {
                CsvWriter.CsvRow row = new CsvWriter.CsvRow();

                bool bViewCameraNameOfDevice = m_strViewCameraNameOfDevice == "1";

                String strName = "";

                // With the camera-name option on, NameExt is preferred and Name is the fallback
                // when NameExt is null.
                if (bViewCameraNameOfDevice)
                {
                    if (item.NameExt != null)
                    {
                        strName = item.NameExt;
                    }
                    else
                    {
                        strName = item.Name;
                    }
                }
                else
                {
                    strName = item.Name;
                }

                row.Add(strName);
                row.Add("-");
                row.Add(item.Address);
                // Status 0 is written as Running and any other value as Stop.
                row.Add(item.Status == 0 ? "Running" : "Stop");
                row.Add(item.MemoryUsage.ToString("N2"));
                row.Add(item.NetworkBytesPerSec.ToString("N2"));
                row.Add(item.ProcessorUsage.ToString("N2"));
                row.Add(item.DiskFreePercentage.ToString("N2"));

                // 보기 편하기 위해 마지막 값에 빈 한줄을 넣어준다. 
                if (count == monitoringInfo.HealthMonitoring.Count - 1)
                {
                    // An extra cell holding a line break follows the last item, which puts a blank
                    // line after the section.
                    row.Add("\r\n");
                }

                m_csvWriter.WriteRow(row);

                count++;
            }

            // An empty list still ends the section with one blank row.
            if (health.Length == 0)
            {
                CsvWriter.CsvRow row3 = new CsvWriter.CsvRow();
                m_csvWriter.WriteRow(row3);
            }
        }

        #endregion

        /// <summary>
        /// Expands every node of the RAID or device tree (tabs 4 and 3); on other tabs nothing
        /// changes. m_bExpand makes OnResponse drop replies and the timer is stopped, so no redraw
        /// replaces the tree during the walk; the loop then waits until m_bTreeNodeCheck is false.
        /// Both are undone at the end, so polling resumes afterwards.
        /// </summary>
        private void NodeOpen_Click(object sender, RoutedEventArgs e)
        {
            m_bExpand = true;
            timerCycle.Stop();
            while (true)
            {
                if (!m_bTreeNodeCheck)
                {
                    break;
                }
            }

            // Only the RAID and device trees are walked; other tabs just pause polling briefly.
            if (nSelectedTabIndex == 4)
            {
                NodeExpand(RAIDTree.Nodes, true);
            }
            else if (nSelectedTabIndex == 3)
            {
                NodeExpand(Devicetree.Nodes, true);
            }
            m_bExpand = false;
            timerCycle.Start();

        }

        /// <summary>
        /// Same sequence as NodeOpen_Click, but collapses every expandable node.
        /// </summary>
        private void NodeClose_Click(object sender, RoutedEventArgs e)
        {
            m_bExpand = true;
            timerCycle.Stop();
            while (true)
            {
                if (!m_bTreeNodeCheck)
                {
                    break;
                }
            }
            if (nSelectedTabIndex == 4)
            {
                NodeExpand(RAIDTree.Nodes, false);
            }
            else if (nSelectedTabIndex == 3)
            {
                NodeExpand(Devicetree.Nodes, false);
            }
            m_bExpand = false;
            timerCycle.Start();
        }

        /// <summary>
        /// Sets IsExpanded on every expandable node and recurses only into expandable nodes that
        /// have children, so the subtree under a node that is not expandable is left untouched.
        /// </summary>
        public void NodeExpand(System.Collections.ObjectModel.ReadOnlyCollection<TreeNode> nodes, bool bOpen)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.IsExpandable)
                {
                    node.IsExpanded = bOpen;

                    if (node.HasChildren)
                    {
                        NodeExpand(node.Nodes, bOpen);
                    }
                }
            }
        }
    }
}
