/*
 * Builds tree-shaped health rows for a monitoring view from health and RAID status lists, and
 * hands them to a tree control through HasChildren and GetChildren. Each static factory copies or
 * sorts the incoming records, turns each record into a HealthCheckInforamtion node with localized
 * text and two-decimal numbers, and hangs the nodes under one Root node. Device and system lists
 * share the comparer in ElementSort, and device rows are built by MakeDevHealthCheckInfomation.
 * The paged variants fill at most MAX_DISPLAY_COUNT top-level rows, starting at the page number
 * times that count, and then reorder only that page. The localized labels are static fields, read
 * once when the class is first used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using Newtonsoft.Json;
using HealthCheckJson;
using CommonLib;

namespace HealthCheck
{
    /// <summary>
    /// Tree model whose only state is Root; the factories fill Root.Children, and the tree control
    /// walks the nodes through the two ITreeModel methods, which treat a null parent as the top
    /// level.
    /// </summary>
    class HealthCheckInformationModel : ITreeModel
    {
        /// <summary>
        /// Created empty in the constructor, so every factory can add to Root.Children at once. The
        /// sorting steps replace Root.Children with a new collection, so a caller must read
        /// Children from Root after a factory returns and not keep an earlier reference.
        /// </summary>
        public HealthCheckInforamtion Root { get; private set; }

        /// <summary>
        /// These labels are looked up once, when the class is first used, so a language change made
        /// later in the session does not reach them. Rows store the looked-up text and not the key.
        /// </summary>
        public static string m_strConnected = Language.GetInstance().GetText("IDS_CMS_CONNECTED");
        public static string m_strDisConnected = Language.GetInstance().GetText("IDS_CMS_DISCONNECTED");
        public static string m_strSNMPOff = Language.GetInstance().GetText("IDS_CMS_SNMP_OFF");
        /// <summary>
        /// The physical and logical disk labels serve both as names of the fixed grouping nodes in
        /// the RAID tree and as prefixes of the numbered disk rows under them.
        /// </summary>
        public static string m_strPhysicalDisk = Language.GetInstance().GetText("IDS_CMS_PHYSICAL_DISK");
        public static string m_strLogicalDisk = Language.GetInstance().GetText("IDS_CMS_LOGICAL_DISK");
        /// <summary>
        /// The disk label and the group label are joined with a space to name each drive group node
        /// in the RAID tree.
        /// </summary>
        public static string m_strDisk = Language.GetInstance().GetText("IDS_CMS_DISK");
        public static string m_strGroup = Language.GetInstance().GetText("IDS_CMS_PTZ_GROUP");
        public static string m_strConsole = Language.GetInstance().GetText("IDS_CMS_CONSOLE");
        /// <summary>
        /// The configuration, media gateway and system manager labels are used as row names in
        /// CreateHCInfo, chosen by the record's process type.
        /// </summary>
        public static string m_strConfig = Language.GetInstance().GetText("IDS_CMS_CM_HEALTHCHECK_TABTEXT");
        public static string m_strMediaGateway = Language.GetInstance().GetText("IDS_CMS_MG_HEALTHCHECK_TABTEXT");
        public static string m_strSystemManager = Language.GetInstance().GetText("IDS_CMS_SM_HEALTHCHECK_TABTEXT");

        //약 300개 메시지 처리선에서 .Net에서 Exception 발생함.
        //그래서 많은 아이템 표시를 위해서 메시지 만큼 잘라서 중첩 호출함.
        //그리고 정렬 기능은 Device, RAID 만 있으므로 다른 항목은 그대로 둠.
        private static readonly int MAX_DISPLAY_COUNT = 50;

        /////////////////////////////////////////////////////////////////////////////////
        public static HealthCheckInformationModel CreateHealthCheckTestModel()
        {
            // Fixed sample tree with one server row holding five camera rows and no input data. It
            // shows the nesting the tree control expects: top-level rows go into Root.Children and
            // sub-rows into a row's own Children.
            HealthCheckInformationModel model = new HealthCheckInformationModel();
            //Server most top
            HealthCheckInforamtion mediaserver = new HealthCheckInforamtion
            { Name = "SHR-6160", Kind = "Running", Data = "33%" };

            model.Root.Children.Add(mediaserver);
            // Adds rows Camera0 to Camera4 under the server row, each with the same sample kind
            // and data text.
            for (int i = 0; i < 5; i++)
            {
                HealthCheckInforamtion item = new HealthCheckInforamtion
                { Name = "Camera" + i.ToString(), Kind = "Running", Data = "33%" };

                mediaserver.Children.Add(item);
            }
 
            return model;
        }

        /// <summary>
        /// Turns one device health record into a row. bViewCameraNameOfDevice picks the display
        /// name, and bOff replaces every measured value with "0.00" while keeping the name,
        /// address, status and UID. Both CreateDeviceHCInfo overloads call it, for top-level rows
        /// and for child rows.
        /// </summary>
        private static HealthCheckInforamtion MakeDevHealthCheckInfomation(HealthMonitoringInfo monitoring
                                                                         , bool bViewCameraNameOfDevice
                                                                         , bool bOff)
        {
            // These start empty. A status code outside 0 to 2 leaves the status text empty, and a
            // record of any type other than the AXIS process type gets an empty name and an empty
            // kind.
            string strConnectedStatus = "";
            string nameExt = "";
            string strKind = "";
            if (monitoring.Status == 0)
            {
                strConnectedStatus = m_strConnected;
            }
            else if(monitoring.Status == 1)
            {
                strConnectedStatus = m_strDisConnected;
            }
            else if (monitoring.Status == 2)
            {
                strConnectedStatus = m_strSNMPOff;
            }

            // Only the AXIS process type fills the name and sets the kind to "-". With camera
            // names enabled, NameExt is preferred and Name is the fallback when NameExt is null.
            if (monitoring.Type == (int)EventProcType.PROC_TYPE_AXIS)
            {
                if (bViewCameraNameOfDevice)
                {
                    if (monitoring.NameExt != null)
                        nameExt = monitoring.NameExt;
                    else
                        nameExt = monitoring.Name;
                }
                else
                {
                    nameExt = monitoring.Name;
                }
                strKind = "-";
            }

            /////////////////////////////////////////////////////////////////
            /// HDD 용량 표시 규격 개정 2011/05/23
            /////////////////////////////////////////////////////////////////
            String strHddMByte = "";
            // A free percentage of exactly zero switches the HDD columns: the free and total sizes
            // go in HDDMByte and HDDPercent shows "-". Any other value shows the percentage and
            // puts "-" in HDDMByte. The same switch applies when bOff is set, only with "0.00" as
            // the shown value.
            if (monitoring.DiskFreePercentage == 0)
            {
                // For example, a free size of 120.5 and a total of 500 give "120.50/500.00". The
                // slash is what the HDDMegaByte sort key in CreateDeviceHCInfo splits on; "0.00"
                // has no slash and sorts as zero there.
                strHddMByte = (!bOff) ? string.Format("{0}/{1}", monitoring.DiskFreeSize.ToString("N2"), monitoring.DiskTotalSize.ToString("N2")) : "0.00";

                HealthCheckInforamtion module = new HealthCheckInforamtion
                {
                    Name = nameExt,
                    Kind = strKind,
                    Data = monitoring.Address,
                    Status = strConnectedStatus,
                    Memory = (!bOff) ? monitoring.MemoryUsage.ToString("N2") : "0.00",
                    BPS = (!bOff) ? monitoring.NetworkBytesPerSec.ToString("N2") : "0.00",
                    CPU = (!bOff) ? monitoring.ProcessorUsage.ToString("N2") : "0.00",
                    HDDPercent = "-", 
                    HDDMByte = strHddMByte,
                    UID = monitoring.Uid
                };

                return module;
            }
            else
            {
                // The percentage is written with two decimals, so 37.456 becomes "37.46"; the
                // HDDPercent sort key parses it back to a number.
                strHddMByte = (!bOff) ? monitoring.DiskFreePercentage.ToString("N2") : "0.00";

                HealthCheckInforamtion module = new HealthCheckInforamtion
                {
                    Name = nameExt,
                    Kind = strKind,
                    Data = monitoring.Address,
                    Status = strConnectedStatus,
                    Memory = (!bOff) ? monitoring.MemoryUsage.ToString("N2") : "0.00",
                    BPS = (!bOff) ? monitoring.NetworkBytesPerSec.ToString("N2") : "0.00",
                    CPU = (!bOff) ? monitoring.ProcessorUsage.ToString("N2") : "0.00",
                    HDDPercent = strHddMByte,    
                    HDDMByte = "-",
                    UID = monitoring.Uid
                };

                return module;
            }

        }

        /// <summary>
        /// Paged device tree. It takes the records sorted by name in ascending order, fills up to
        /// MAX_DISPLAY_COUNT top-level rows starting at the sorted index nPage times
        /// MAX_DISPLAY_COUNT, and then reorders only those rows by strSortType and order. For
        /// example, nPage 1 starts the scan at sorted index 50.
        /// </summary>
        public static HealthCheckInformationModel CreateDeviceHCInfo(HealthMonitoringInfoList healthinfo
                                                                   , bool bViewCameraNameOfDevice
                                                                   , string strSortType
                                                                   , System.Windows.Forms.SortOrder order
                                                                   , int nPage)
        {
            //최대 메시지를 [nPage*MAX_DISPLAY_COUNT]으로 Skip. 
            //안전하게 50 개만 뿌리기로 함.
            int nStartIndex = nPage * MAX_DISPLAY_COUNT;
            // The records are copied into a new array, so ElementSort reorders the copy and the
            // caller's list keeps its order.
            HealthMonitoringInfo[] tempHealthInfo = new HealthMonitoringInfo[healthinfo.HealthMonitoring.Count];
            healthinfo.HealthMonitoring.CopyTo(tempHealthInfo, 0);
            // This pass always sorts by name in ascending order, whatever column was asked for.
            // The column the caller chose is applied later, to the finished page only.
            ElementSort(ref tempHealthInfo, "Name", System.Windows.Forms.SortOrder.Ascending, (int)GroupType.DEVICE, bViewCameraNameOfDevice);

            HealthCheckInformationModel model = new HealthCheckInformationModel();

            // idx moves through the sorted array while only top-level rows count toward the page
            // limit. Records that are skipped or nested under a parent still use up indexes, so
            // one page may scan more than MAX_DISPLAY_COUNT records.
            int idx = nStartIndex;
            while(MAX_DISPLAY_COUNT > model.Root.Children.Count)
            {
                
                string currentPuid = "";

                // The loop stops early when the array runs out, so the last page may hold fewer
                // than MAX_DISPLAY_COUNT rows, and a page that starts past the end is empty.
                if (tempHealthInfo.Length <= idx)
                    break;

                currentPuid = tempHealthInfo[idx].ParentUid;
                // Finds every record whose ParentUid equals the current record's Uid. The search
                // runs over the whole array and not just the current page, so a parent on this
                // page gets all of its children.
                List<HealthMonitoringInfo> childenitems = (from x in tempHealthInfo where x.ParentUid == tempHealthInfo[idx].Uid select x).ToList();

                if (childenitems.Count != 0)
                {
                    // A record with children becomes a top-level row, and its children are added
                    // to the row just appended, which is why Last() in the loop below refers to
                    // this parent.
                    model.Root.Children.Add(MakeDevHealthCheckInfomation(tempHealthInfo[idx], bViewCameraNameOfDevice, false));

                    // Child rows are ordered by CreateTime, oldest first, whatever sort column was
                    // chosen.
                    childenitems.Sort((h1, h2) => h1.CreateTime.CompareTo(h2.CreateTime));

                    foreach (HealthMonitoringInfo childinfo in childenitems)
                    {
                        model.Root.Children.Last().Children.Add(MakeDevHealthCheckInfomation(childinfo, bViewCameraNameOfDevice, false));
                    }
                }
                else
                {
                    // A record with no children is added as a top-level row only when no record in
                    // the array has its ParentUid as Uid. When such a parent exists, the record is
                    // left out here and appears only under that parent, once the scan reaches the
                    // parent.
                    HealthMonitoringInfo parentinfo = (from x in tempHealthInfo where x.Uid == currentPuid select x).FirstOrDefault();
                    //detail 표시 상황에서 부모가 없다면 부모로 추가합니다.
                    if (parentinfo == null)
                    {
                        model.Root.Children.Add(MakeDevHealthCheckInfomation(tempHealthInfo[idx], bViewCameraNameOfDevice, false));
                    }
                }
                
                idx++;
            }

            //정렬 조건 재배치 start, 2011/05/23.
            Func<HealthCheckInforamtion, object> sortKey = x =>
            {
                // The sort key returns an object. For a fixed strSortType every row yields the
                // same type, string or double, so orderby can compare the boxed values. Unknown
                // column names fall back to Name.
                if (strSortType == "Name")
                    return x.Name;
                if (strSortType == "User")
                    return x.Kind;
                if (strSortType == "IP")
                    return x.Data;
                if (strSortType == "Status")
                    return x.Status;
                if (strSortType == "Memory")
                    return Convert.ToDouble(x.Memory);
                if (strSortType == "BPS")
                    return Convert.ToDouble(x.BPS);
                if (strSortType == "CPU")
                    return Convert.ToDouble(x.CPU);
                // A row whose HDD percentage shows "-", because its free percentage was zero,
                // sorts as 0.0 instead of failing to parse.
                if (strSortType == "HDDPercent")
                    return x.HDDPercent.Equals("-") ? 0.0 : Convert.ToDouble(x.HDDPercent);
                if (strSortType == "HDDMegaByte")
                {
                    // Sorts by the free size before the slash. For example, "120.50/500.00" gives
                    // 120.5, and text with no slash, such as "-" or "0.00", gives 0.0.
                    String strMByte = (String)(x.HDDMByte);
                    int nSlash = strMByte.IndexOf("/");
                    return nSlash < 0 ? 0.0 : Convert.ToDouble(strMByte.Substring(0, nSlash));
                }
                return x.Name;
            };

            // Only the top-level rows are reordered. Child rows keep their CreateTime order under
            // their parent, since the parent node objects are moved as they are.
            if (order == System.Windows.Forms.SortOrder.Ascending)
                model.Root.Children = new System.Collections.ObjectModel.ObservableCollection<HealthCheckInforamtion>(from x in model.Root.Children
                                                                                                                             orderby sortKey(x)
                                                                                                select x);
            else
                model.Root.Children = new System.Collections.ObjectModel.ObservableCollection<HealthCheckInforamtion>(from x in model.Root.Children
                                                                                                                             orderby sortKey(x) descending
                                                                                                 select x);
            //정렬 조건 재배치 end, 2011/05/23.

            return model;
        }

        /// <summary>
        /// Holds a built child row together with its parent's UID and its own UID, so that children
        /// can be attached after all top-level rows exist and can be sorted by their own UID first.
        /// </summary>
        public struct HealthCheckDeivceInfo
        {
            public string nPID;
            public String nUID;
            public HealthCheckInforamtion HealthInfo;
        }
        
        /// <summary>
        /// Unpaged device tree. It sorts a copy of the records by the chosen column, makes a
        /// top-level row for each record without a parent in the array, and then attaches the other
        /// rows one level down, under the top-level row whose UID matches their parent UID.
        /// </summary>
        public static HealthCheckInformationModel CreateDeviceHCInfo(HealthMonitoringInfoList healthinfo
                                                                   , bool bViewCameraNameOfDevice
                                                                   , string strSortType
                                                                   , System.Windows.Forms.SortOrder order)
        {
            HealthMonitoringInfo[] tempHealthInfo = new HealthMonitoringInfo[healthinfo.HealthMonitoring.Count];
            healthinfo.HealthMonitoring.CopyTo(tempHealthInfo, 0);
            // Unlike the paged overload, this pass sorts by the column and order the caller chose,
            // and the top-level rows keep that order.
            ElementSort(ref tempHealthInfo, strSortType, order, (int)GroupType.DEVICE, bViewCameraNameOfDevice);

            HealthCheckInformationModel model = new HealthCheckInformationModel();

            List<HealthCheckDeivceInfo> childitem = new List<HealthCheckDeivceInfo>();

            for(int i = 0; i < tempHealthInfo.Length; i++)
            {
                string currentPuid = "";
                

                currentPuid = tempHealthInfo[i].ParentUid;
                // An empty ParentUid marks a record as top level. A record whose ParentUid names
                // no record in the array is also made top level.
                if (currentPuid != "")
                {
                    HealthMonitoringInfo parentitem = (from x in tempHealthInfo where x.Uid == currentPuid select x).FirstOrDefault();
                  
                    //부모가 존재할때
                    if (parentitem != null)
                    {
                        HealthCheckDeivceInfo nHealthinfo = new HealthCheckDeivceInfo();

                        // The child's values depend on its parent's status. A connected parent
                        // gives the child's real measurements. A parent with status 1 or 2 gives a
                        // child row whose measurements are all "0.00", through the bOff flag.
                        if (parentitem.Status == 0)
                        {
                            nHealthinfo.HealthInfo = MakeDevHealthCheckInfomation(tempHealthInfo[i], bViewCameraNameOfDevice, false); 
                        }
                        else if (parentitem.Status == 1 || parentitem.Status == 2)
                        {
                            nHealthinfo.HealthInfo = MakeDevHealthCheckInfomation(tempHealthInfo[i], bViewCameraNameOfDevice, true);
                        }
                            
                        nHealthinfo.nPID = currentPuid;
                        nHealthinfo.nUID = tempHealthInfo[i].Uid;
                        // Children are only collected here, because their parent's row may come
                        // later in the sorted array and would not exist yet.
                        childitem.Add(nHealthinfo);
                        
                    }
                    //부모를 찾을 수 없는 경우일때 (handle 값을 받지 못할때 발생)
                    else
                    {
                        model.Root.Children.Add(MakeDevHealthCheckInfomation(tempHealthInfo[i], bViewCameraNameOfDevice, false));
                    }
                }
                //부모 도 없을때
                else
                {
                    model.Root.Children.Add(MakeDevHealthCheckInfomation(tempHealthInfo[i], bViewCameraNameOfDevice, false));
                }
            }

            // Child rows are ordered by their UID string, so within each parent they appear in UID
            // order and not in the chosen sort order.
            childitem.Sort((h1, h2) => h1.nUID.CompareTo(h2.nUID));

            foreach (HealthCheckDeivceInfo info in childitem)
            {
                string currentPuid = info.nPID;
                // Only top-level rows are searched. A child whose parent row is not at the top
                // level finds no match and is not added, so the tree is at most two levels deep.
                HealthCheckInforamtion parentModel = (from x in model.Root.Children where currentPuid.Equals(x.UID) select x).FirstOrDefault();
                if (parentModel != null)
                    parentModel.Children.Add(info.HealthInfo);
            }
            
            childitem.Clear();

            return model;

        }




        /// <summary>
        /// Sorts the array in place with one comparer. strSortType picks the field and order picks
        /// the direction. nSelectedIndex changes the Name and User columns for the system group.
        /// Column names not listed here, and the "User" column outside the system group, sort by
        /// Name in ascending order.
        /// </summary>
        private static void ElementSort(ref HealthMonitoringInfo[] tempHealthInfo, string strSortType, System.Windows.Forms.SortOrder order, int nSelectedIndex, bool bViewCameraNameOfDevice)
        {

            Array.Sort(tempHealthInfo, (h1, h2) =>
                {
                    if (strSortType == "Name")
                    {
                        // For the system group, Name compares a label derived from the process
                        // type and not the record's name. Every type other than console gets the
                        // same label, so all non-console records compare equal to each other.
                        if (nSelectedIndex == (int)GroupType.SYSTEM)
                        {
                            //타입에 따른 문자열 표시를 통한 정렬
                            int ntype1 = h1.Type;
                            int ntype2 = h2.Type;
                            String type1 = "";
                            String type2 = "";

                            if (ntype1 == (int)EventProcType.PROC_TYPE_CONSOLE)
                                type1 = "Console";
                            else
                                type1 = "Configration Manager";

                            if (ntype2 == (int)EventProcType.PROC_TYPE_CONSOLE)
                                type2 = "Console";
                            else
                                type2 = "Configration Manager";


                            // Descending order is made by swapping the operands, not by negating
                            // the result; the other columns below do the same.
                            if (order == System.Windows.Forms.SortOrder.Ascending)
                                return type1.CompareTo(type2);
                            else
                                return type2.CompareTo(type1);

                        }
                        else
                        {
                            // The name used for the comparison matches the name
                            // MakeDevHealthCheckInfomation shows: NameExt with a fallback to Name
                            // when camera names are enabled, plain Name otherwise.
                            if(!bViewCameraNameOfDevice)
                            {
                                if (order == System.Windows.Forms.SortOrder.Ascending)
                                    return h1.Name.CompareTo(h2.Name);
                                else
                                    return h2.Name.CompareTo(h1.Name);
                            }
                            else
                            {
                                if (order == System.Windows.Forms.SortOrder.Ascending)
                                    return (h1.NameExt ?? h1.Name).CompareTo(h2.NameExt ?? h2.Name);
                                else
                                    return (h2.NameExt ?? h2.Name).CompareTo(h1.NameExt ?? h1.Name);
                            }
                        }
                    }
                    else if (strSortType == "User")
                    {

                        // For the system group the User column sorts by Name, since CreateHCInfo
                        // shows the record's Name in the Kind column for console and configuration
                        // rows.
                        if (nSelectedIndex == (int)GroupType.SYSTEM)
                        {

                            if (order == System.Windows.Forms.SortOrder.Ascending)
                                return h1.Name.CompareTo(h2.Name);
                            else
                                return h2.Name.CompareTo(h1.Name);

                        }
                        else
                        {
                            return h1.Name.CompareTo(h2.Name);
                        }
                    }
                    else if (strSortType == "IP")
                    {
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.Address.CompareTo(h2.Address);
                        else
                            return h2.Address.CompareTo(h1.Address);
                    }
                    else if (strSortType == "Status")
                    {
                        // Status is compared as the raw numeric code, so the order follows the
                        // codes and not the localized text.
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.Status.CompareTo(h2.Status);
                        else
                            return h2.Status.CompareTo(h1.Status);
                    }
                    else if (strSortType == "Memory")
                    {
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.MemoryUsage.CompareTo(h2.MemoryUsage);
                        else
                            return h2.MemoryUsage.CompareTo(h1.MemoryUsage);
                    }
                    else if (strSortType == "BPS")
                    {
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.NetworkBytesPerSec.CompareTo(h2.NetworkBytesPerSec);
                        else
                            return h2.NetworkBytesPerSec.CompareTo(h1.NetworkBytesPerSec);
                    }
                    else if (strSortType == "CPU")
                    {
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.ProcessorUsage.CompareTo(h2.ProcessorUsage);
                        else
                            return h2.ProcessorUsage.CompareTo(h1.ProcessorUsage);
                    }
                    else if (strSortType == "HDD")
                    {
                        // The HDD column compares the free size alone; the total size plays no
                        // part in the order.
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.DiskFreeSize.CompareTo(h2.DiskFreeSize);
                        else
                            return h2.DiskFreeSize.CompareTo(h1.DiskFreeSize);
                    }

                    return h1.Name.CompareTo(h2.Name);
                });

        }

        /// <summary>
        /// Flat list for the system and health groups, with no paging and no nesting. The health
        /// check group keeps the incoming order, and the other groups are sorted by ElementSort.
        /// Each row's name and kind come from the record's process type.
        /// </summary>
        public static HealthCheckInformationModel CreateHCInfo(HealthMonitoringInfoList healthinfo, string strSortType, System.Windows.Forms.SortOrder order, int nSelectedIndex)
        {

            HealthCheckInformationModel model = new HealthCheckInformationModel();
            long Grouptype = 0;
            String strName = "";
            String strKind = "";
            String strConnectedStatus = "";
           
            // Works on a copied array, so sorting does not change the caller's list.
            HealthMonitoringInfo[] tempHealthInfo = new HealthMonitoringInfo[healthinfo.HealthMonitoring.Count];
            healthinfo.HealthMonitoring.CopyTo(tempHealthInfo, 0);

            //System Health 의 경우만 제외하고 정렬기능 수행함.
            if (nSelectedIndex != (int)GroupType.HEALTHCHECK)
                ElementSort(ref tempHealthInfo, strSortType, order, nSelectedIndex,  false);
            

            if (tempHealthInfo.Length != 0)
            {
                for (int i = 0; i < tempHealthInfo.Length; i++)
                {
                    Grouptype = tempHealthInfo[i].Type;

                    // System manager and configuration rows are named with fixed localized labels,
                    // and console rows with the console label. Console and configuration rows show
                    // the record's own Name in the Kind column instead. Media gateway and AXIS
                    // rows use the record name with kind "-".
                    if (Grouptype == (int)EventProcType.PROC_TYPE_SYSTEM)
                    {
                        strName = m_strSystemManager;
                        strKind = "-";
                    }
                    else if (Grouptype == (int)EventProcType.PROC_TYPE_CONSOLE)
                    {
                        strName = m_strConsole;
                        strKind = tempHealthInfo[i].Name;
                    }
                    else if (Grouptype == (int)EventProcType.PROC_TYPE_CONFSVR)
                    {
                        strName = m_strConfig;
                        strKind = tempHealthInfo[i].Name;
                    }
                    else if (Grouptype == (int)EventProcType.PROC_TYPE_MEDIAGATEWAY)
                    {
                        strName = tempHealthInfo[i].Name;
                        strKind = "-";
                    }
                    else if (Grouptype == (int)EventProcType.PROC_TYPE_AXIS)
                    {
                        strName = tempHealthInfo[i].Name;
                        strKind = "-";
                    }

                    // Only status 0 reads as connected. Every other code, including 2, shows as
                    // disconnected here, unlike device rows, which have a separate SNMP-off text.
                    if (tempHealthInfo[i].Status == 0)
                    {
                        strConnectedStatus = m_strConnected;
                    }
                    else
                    {
                        strConnectedStatus = m_strDisConnected;
                    }

                    // Unlike device rows, this row fills the single HDD field with free and total
                    // size together, for example "80.00/250.00", and does not use the HDDPercent
                    // or HDDMByte columns.
                    HealthCheckInforamtion module = new HealthCheckInforamtion
                    {
                        Name = strName,
                        Kind = strKind,
                        Data = tempHealthInfo[i].Address,
                        Status = strConnectedStatus,
                        Memory = tempHealthInfo[i].MemoryUsage.ToString("N2"),
                        BPS = tempHealthInfo[i].NetworkBytesPerSec.ToString("N2"),
                        CPU = tempHealthInfo[i].ProcessorUsage.ToString("N2"),
                        HDD = string.Format("{0}/{1}", tempHealthInfo[i].DiskFreeSize.ToString("N2"), tempHealthInfo[i].DiskTotalSize.ToString("N2")),
                        UID = tempHealthInfo[i].Uid
                    };
                    model.Root.Children.Add(module);
                }
            }

            return model;
        }

        public HealthCheckInformationModel()
        {
            this.Root = new HealthCheckInforamtion();
        }

        /// <summary>
        /// Tells the tree control whether to draw an expander. An object that is not a
        /// HealthCheckInforamtion, including null, is reported as having no children.
        /// </summary>
        public bool HasChildren(object parent)
        {
            var node = parent as HealthCheckInforamtion;
            if (node == null)
            {
                return false;
            }
            else
            {
                if (node.Children.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }

        }

        public IEnumerable GetChildren(object parent)
        {

            // A null parent stands for the top level, so the control gets Root's children and Root
            // itself is never shown as a row.
            if (parent == null)
            {
                parent = this.Root;
            }

            var node = parent as HealthCheckInforamtion;
            if (node == null)
            {
                // Returns null, not an empty sequence, for an object of another type, so the
                // caller must check for null.
                return null;
            }

            return node.Children;

        }

        /// <summary>
        /// Unpaged RAID tree. Each server becomes a top-level row, with a RAID controller node for
        /// each controller, a disk group node for each drive group, and under each group two fixed
        /// nodes, logical disk and physical disk, that hold the numbered disk rows. The server list
        /// is sorted in place first, so the caller's list keeps the new order.
        /// </summary>
        public static HealthCheckInformationModel CreateRAIDInfo(MediaServerRaidInfoList raidInfoList
                                                                    , bool bViewCameraNameOfDevice
                                                                    , string strSortType
                                                                    , System.Windows.Forms.SortOrder order) 
        {

            HealthCheckInformationModel model = new HealthCheckInformationModel();
            String strName = "";
            String strConnectedStatus = "";

            //String Type       
            ///paa_ps_raid 에서 설정됨.
            raidInfoList.MediaServerRaidInfo.Sort((h1, h2) =>
                {
                    //paa_s_healthcheck_raid 1, Network Address,
                    if (strSortType == "IP")
                    {
                        // IP and Status are compared directly. Every other column compares
                        // ModelName, or Name when camera names are enabled, matching the name the
                        // server row shows.
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.Address.CompareTo(h2.Address);
                        else
                            return h2.Address.CompareTo(h1.Address);
                    }
                    else if (strSortType == "Status")
                    {
                        if (order == System.Windows.Forms.SortOrder.Ascending)
                            return h1.Status.CompareTo(h2.Status);
                        else
                            return h2.Status.CompareTo(h1.Status);
                    }
                    else
                    {
                        if (!bViewCameraNameOfDevice)
                        {
                            if (order == System.Windows.Forms.SortOrder.Ascending)
                                return h1.ModelName.CompareTo(h2.ModelName);
                            else
                                return h2.ModelName.CompareTo(h1.ModelName);
                        }
                        else
                        {
                            if (order == System.Windows.Forms.SortOrder.Ascending)
                                return h1.Name.CompareTo(h2.Name);
                            else
                                return h2.Name.CompareTo(h1.Name);
                        }
                    }
                       
                });

            //raidInfoList의 Count는 ServerCount 이며, Status 역시 ServerStatus임.

            for (int serverloop = 0; serverloop < raidInfoList.MediaServerRaidInfo.Count; serverloop++)
            {
               

                // Status 0 shows as connected, and any other code as disconnected. The same
                // variable is reused for the disk rows below, which reset it to empty before
                // mapping their own codes.
                if(raidInfoList.MediaServerRaidInfo[serverloop].Status == 0)
                {
                    strConnectedStatus = m_strConnected;
                }
                else
                {
                    strConnectedStatus = m_strDisConnected;
                }

                if (bViewCameraNameOfDevice)
                {
                    strName = raidInfoList.MediaServerRaidInfo[serverloop].Name;

                }
                else
                {
                    strName = raidInfoList.MediaServerRaidInfo[serverloop].ModelName;
                }

                // Server rows are created with Checked set, and every node below a server carries
                // the server's UID, so a lookup by UID cannot tell a disk from its server.
                HealthCheckInforamtion parentmodel = new HealthCheckInforamtion
                {
                    Name = strName,
                    Data = raidInfoList.MediaServerRaidInfo[serverloop].Address,
                    Status = strConnectedStatus,
                    UID = raidInfoList.MediaServerRaidInfo[serverloop].UID,
                    Checked = true
                };

                model.Root.Children.Add(parentmodel);




                // Each controller adds a node named with fixed English text, not a localized
                // label, so servers with several controllers show several nodes of the same name.
                for (int raidloop = 0; raidloop < raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController.Count; raidloop++)
                {
                    HealthCheckInforamtion controllermodel = new HealthCheckInforamtion
                    {
                        //RAID Controller
                        Name = "RAID Controller",
                       UID = raidInfoList.MediaServerRaidInfo[serverloop].UID
                    };
                    parentmodel.Children.Add(controllermodel);
                    for (int driveloop = 0; driveloop < raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo.Count; driveloop++)
                    {
                        
                        HealthCheckInforamtion drivemodel = new HealthCheckInforamtion
                        {
                            //disk group
                            Name = string.Format("{0} {1}",m_strDisk,m_strGroup),
                            UID = raidInfoList.MediaServerRaidInfo[serverloop].UID
                        };
                        controllermodel.Children.Add(drivemodel);

                        // The logical disk and physical disk nodes are added in this order under
                        // every drive group, even when the group has no disks of that kind.
                        HealthCheckInforamtion logicalmodel = new HealthCheckInforamtion
                        {
                            //logical disk
                            Name = m_strLogicalDisk,
                            UID = raidInfoList.MediaServerRaidInfo[serverloop].UID
                        };
                        drivemodel.Children.Add(logicalmodel);

                        HealthCheckInforamtion physicalmodel = new HealthCheckInforamtion
                        {
                            //physical disk
                            Name = m_strPhysicalDisk,
                            UID = raidInfoList.MediaServerRaidInfo[serverloop].UID
                        };
                        drivemodel.Children.Add(physicalmodel);



                        // Logical disk rows are named with the label plus their zero-based index
                        // within the drive group, so the first one ends in 0, and the numbering
                        // starts again in each group.
                        for (int virtualloop = 0; virtualloop < raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo.Count; virtualloop++)
                        {
                           //MediaServerRaid + Raid + Drive+ vitual
                           String strNewLogical = string.Format("{0}{1}", m_strLogicalDisk, virtualloop);
                           //paa_s_raid 1,2,3 //status
                           strConnectedStatus = "";
                           // Virtual disk codes 0 to 3 map to fixed English texts. Any other code
                           // leaves the status empty, because it was cleared just above.
                           if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "0")
                               {
                                   strConnectedStatus = "OffLine";
                               }
                               else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "1")
                               {
                                   strConnectedStatus = "Optimal";
                               }
                               else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "2")
                               {
                                   strConnectedStatus = "Partially Degraded";
                               }
                               else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "3")
                               {
                                   strConnectedStatus = "Degraded";
                               }
                           


                      
                        
                        
                            // TotalSpace is divided by 1024 and shown with two decimals, so 2048
                            // becomes "2.00". Logical disks have no slot, so SLOTNUM shows "-".
                            HealthCheckInforamtion logicaldiskmodel = new HealthCheckInforamtion
                            {
                                //MediaServerRaid + Raid + Drive+ vitual
                                Name = strNewLogical,
                                Data = "-",                                
                                //paa_s_raid 1,2,3
                                Status = strConnectedStatus,
                                SLOTNUM = "-",
                                TotalAvailable = (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].TotalSpace / 1024.0).ToString("N2"),
                                UID = raidInfoList.MediaServerRaidInfo[serverloop].UID
                            };
                            logicalmodel.Children.Add(logicaldiskmodel);
                        }
                        // Physical disks are numbered from zero within their drive group, like the
                        // logical disks, and show their slot number in place of a capacity.
                        for (int physicalloop = 0; physicalloop < raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo.Count; physicalloop++)
                        {
                            //MediaServerRaid + Raid + Drive+ vitual
                            String strNewPhysical = string.Format("{0}{1}", m_strPhysicalDisk, physicalloop);
                            //paa_s_raid 1,2,3 //status
                            strConnectedStatus = "";
                            // Physical disk codes 0 to 7 map to fixed English texts, and any other
                            // code leaves the status empty.
                            if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "0")
                            {
                                strConnectedStatus = "OffLine";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "1")
                            {
                                strConnectedStatus = "Online";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "2")
                            {
                                strConnectedStatus = "Unconfigured Good";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "3")
                            {
                                strConnectedStatus = "Unconfigured Bad";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "4")
                            {
                                strConnectedStatus = "Failed";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "5")
                            {
                                strConnectedStatus = "Rebuild";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "6")
                            {
                                strConnectedStatus = "Foreign";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "7")
                            {
                                strConnectedStatus = "Hot Spare";
                            }

                            HealthCheckInforamtion physicaldiskmodel = new HealthCheckInforamtion
                            {
                                Name = strNewPhysical,
                                Data = "-",
                                //paa_s_raid 1,2,3,4
                                Status = strConnectedStatus,
                                SLOTNUM = raidInfoList.MediaServerRaidInfo[serverloop].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].SlotNumber,
                                TotalAvailable = "-",
                                UID = raidInfoList.MediaServerRaidInfo[serverloop].UID
                            };
                            physicalmodel.Children.Add(physicaldiskmodel);
                        }

                    }
                }
            }

            return model;
        }

        //raid 및 paging 처리
        public static HealthCheckInformationModel CreateRAIDInfo(MediaServerRaidInfoList raidInfoList
                                                                                   , bool bViewCameraNameOfDevice
                                                                                   , string strSortType
                                                                                   , System.Windows.Forms.SortOrder order
                                                                                   , int nPage)
        {

            //최대 메시지를 [nPage*MAX_DISPLAY_COUNT]으로 Skip. 
            //안전하게 50 개만 뿌리기로 함.
            HealthCheckInformationModel model = new HealthCheckInformationModel();
            // Page nPage covers the sorted servers from nPage times MAX_DISPLAY_COUNT on. Each
            // server is one top-level row, so nPage 2 shows servers 100 to 149, or fewer at the
            // end of the list.
            int nStartIndex = nPage * MAX_DISPLAY_COUNT;


            String strName = "";
            String strConnectedStatus = "";

            //raid array가 정렬되지 않으므로 ip로 정렬하기로 합니다.
            raidInfoList.MediaServerRaidInfo.Sort((h1, h2) =>
            {
                if (order == System.Windows.Forms.SortOrder.Ascending)
                    return h1.Address.CompareTo(h2.Address);
                else
                    return h2.Address.CompareTo(h1.Address);
            });


            //raidInfoList의 Count는 ServerCount 이며, Status 역시 ServerStatus임.
            int nServerIndex = nStartIndex;
            // Only server rows count toward the limit; the controller and disk rows beneath a
            // server are never counted, however many there are.
            while (MAX_DISPLAY_COUNT > model.Root.Children.Count)
            {
                // The loop stops when the list runs out, so a page past the end returns an empty
                // model.
                if (raidInfoList.MediaServerRaidInfo.Count <= nServerIndex)
                    break;

                if (raidInfoList.MediaServerRaidInfo[nServerIndex].Status == 0)
                {
                    strConnectedStatus = m_strConnected;
                }
                else
                {
                    strConnectedStatus = m_strDisConnected;
                }

                if (bViewCameraNameOfDevice)
                {
                    strName = raidInfoList.MediaServerRaidInfo[nServerIndex].Name;

                }
                else
                {
                    strName = raidInfoList.MediaServerRaidInfo[nServerIndex].ModelName;
                }

                // Builds the same server, controller, disk group and disk nodes as the unpaged
                // overload, with the same status texts, names and UID on every node.
                HealthCheckInforamtion parentmodel = new HealthCheckInforamtion
                {
                    Name = strName,
                    Data = raidInfoList.MediaServerRaidInfo[nServerIndex].Address,
                    Status = strConnectedStatus,
                    UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID,
                    Checked = true
                };

                model.Root.Children.Add(parentmodel);

                for (int raidloop = 0; raidloop < raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController.Count; raidloop++)
                {
                    HealthCheckInforamtion controllermodel = new HealthCheckInforamtion
                    {
                        //RAID Controller
                        Name = "RAID Controller",
                        UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID
                    };
                    parentmodel.Children.Add(controllermodel);
                    for (int driveloop = 0; driveloop < raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo.Count; driveloop++)
                    {

                        HealthCheckInforamtion drivemodel = new HealthCheckInforamtion
                        {
                            //disk group
                            Name = string.Format("{0} {1}", m_strDisk, m_strGroup),                            
                            UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID
                        };
                        controllermodel.Children.Add(drivemodel);

                        HealthCheckInforamtion logicalmodel = new HealthCheckInforamtion
                        {
                            //logical disk
                            Name = m_strLogicalDisk,
                            UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID
                        };
                        drivemodel.Children.Add(logicalmodel);

                        HealthCheckInforamtion physicalmodel = new HealthCheckInforamtion
                        {
                            //physical disk
                            Name = m_strPhysicalDisk,
                            UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID
                        };
                        drivemodel.Children.Add(physicalmodel);



                        for (int virtualloop = 0; virtualloop < raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo.Count; virtualloop++)
                        {
                            //MediaServerRaid + Raid + Drive+ vitual
                            String strNewLogical = string.Format("{0}{1}", m_strLogicalDisk, virtualloop);
                            //paa_s_raid 1,2,3 //status
                            strConnectedStatus = "";
                            // Virtual disk codes 0 to 3 map to fixed English texts, and any other
                            // code leaves the status empty, the same as in the unpaged overload.
                            if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "0")
                            {
                                strConnectedStatus = "OffLine";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "1")
                            {
                                strConnectedStatus = "Optimal";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "2")
                            {
                                strConnectedStatus = "Partially Degraded";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].Status.ToString() == "3")
                            {
                                strConnectedStatus = "Degraded";
                            }




                            HealthCheckInforamtion logicaldiskmodel = new HealthCheckInforamtion
                            {
                                //MediaServerRaid + Raid + Drive+ vitual
                                Name = strNewLogical,
                                Data = "-",
                                //paa_s_raid 1,2,3
                                Status = strConnectedStatus,
                                SLOTNUM = "-",
                                TotalAvailable = (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].VirtualDiskList.VirtualDiskInfo[virtualloop].TotalSpace / 1024.0).ToString("N2"),
                                UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID
                            };
                            logicalmodel.Children.Add(logicaldiskmodel);
                        }
                        for (int physicalloop = 0; physicalloop < raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo.Count; physicalloop++)
                        {
                            //MediaServerRaid + Raid + Drive+ vitual
                            String strNewPhysical = string.Format("{0}{1}", m_strPhysicalDisk, physicalloop);
                            //paa_s_raid 1,2,3 //status
                            strConnectedStatus = "";
                            // Physical disk codes 0 to 7 map to fixed English texts, and any other
                            // code leaves the status empty, the same as in the unpaged overload.
                            if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "0")
                            {
                                strConnectedStatus = "OffLine";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "1")
                            {
                                strConnectedStatus = "Online";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "2")
                            {
                                strConnectedStatus = "Unconfigured Good";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "3")
                            {
                                strConnectedStatus = "Unconfigured Bad";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "4")
                            {
                                strConnectedStatus = "Failed";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "5")
                            {
                                strConnectedStatus = "Rebuild";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "6")
                            {
                                strConnectedStatus = "Foreign";
                            }
                            else if (raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].Status.ToString() == "7")
                            {
                                strConnectedStatus = "Hot Spare";
                            }

                            HealthCheckInforamtion physicaldiskmodel = new HealthCheckInforamtion
                            {
                                Name = strNewPhysical,
                                Data = "-",
                                //paa_s_raid 1,2,3,4
                                Status = strConnectedStatus,
                                SLOTNUM = raidInfoList.MediaServerRaidInfo[nServerIndex].RaidControllerList.RaidController[raidloop].DriveGroupInfoList.DriveGroupInfo[driveloop].PhysicalDiskList.PhysicalDiskInfo[physicalloop].SlotNumber,
                                TotalAvailable = "-",
                            
                                UID = raidInfoList.MediaServerRaidInfo[nServerIndex].UID
                            };

                            physicalmodel.Children.Add(physicaldiskmodel);
                        }

                    }
                }

                // The index moves one server at a time, so each server on the page is taken whole,
                // with all its controllers and disks.
                nServerIndex++;
            }

            // Reorders only this page's server rows, by name, IP text or status text. Any other
            // column falls back to Name. The keys are all strings, so IP addresses sort as text,
            // not by number.
            if (order == System.Windows.Forms.SortOrder.Ascending)
                model.Root.Children = new System.Collections.ObjectModel.ObservableCollection<HealthCheckInforamtion>(from x in model.Root.Children
                                                                                                                        orderby
                                                                                                                         (strSortType == "Name") ? x.Name :
                                                                                                                         (strSortType == "IP") ? x.Data :
                                                                                                                         (strSortType == "Status") ? x.Status : x.Name
                                                                                                                        select x);
            else
                model.Root.Children = new System.Collections.ObjectModel.ObservableCollection<HealthCheckInforamtion>(from x in model.Root.Children
                                                                                                                        orderby
                                                                                                                         (strSortType == "Name") ? x.Name :
                                                                                                                         (strSortType == "IP") ? x.Data :
                                                                                                                         (strSortType == "Status") ? x.Status : x.Name
                                                                                                                        descending
                                                                                                                         select x);
            return model;
        }


        


    }
}
