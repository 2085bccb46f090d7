/*
 * Builds tree models from small answers made by the Json helpers and asserts what the tabs and the
 * report would show: which items become top rows, how cameras nest under servers, column text,
 * sort order and paging. Each call passes the parsed answer, a sort column name and order, and,
 * for tab views, a tab number or page index. The report overloads leave that last argument out.
 * Expected texts come from the model's own static strings.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static HealthCheck.Tests.Json;
using SortOrder = System.Windows.Forms.SortOrder;
using M = HealthCheck.HealthCheckInformationModel;

namespace HealthCheck.Tests
{
    /// <summary>
    /// The tabs' trees and the report's models, as MainWindow builds them from the System Manager's answers.
    /// </summary>
    public class HealthCheckInformationModelTests
    {
        /// <summary>
        /// Projects each top-level row through one column getter, giving that column's values in
        /// display order.
        /// </summary>
        private static List<object> Column(M model, System.Func<HealthCheckInforamtion, object> column)
        {
            return model.Root.Children.Select(column).ToList();
        }

        [Fact]
        public void Console_tab_names_rows_by_type_with_login_status_and_usage()
        {
            // Two console rows (type 1) and one configuration row (type 2) are sorted by name
            // under tab number 0.
            M model = M.CreateHCInfo(Monitoring(
                Item(1, 1, "Name:'admin',Status:0,MemoryUsage:35.2,NetworkBytesPerSec:310.5,ProcessorUsage:8.75,DiskFreeSize:1024,DiskTotalSize:2048") + "," +
                Item(2, 1, "Name:'operator',Status:1") + "," +
                Item(3, 2, "Name:'config',Status:0")), "Name", SortOrder.Ascending, 0);

            // The configuration row comes first, and its Kind holds the item's Name.
            HealthCheckInforamtion config = model.Root.Children[0];
            Assert.Equal(new object[] { M.m_strConfig, "config", M.m_strConnected }, new[] { config.Name, config.Kind, config.Status });
            HealthCheckInforamtion admin = model.Root.Children.Single(x => (string)x.Kind == "admin");
            HealthCheckInforamtion user = model.Root.Children.Single(x => (string)x.Kind == "operator");
            Assert.Equal(M.m_strConsole, admin.Name);
            Assert.Equal(M.m_strConsole, user.Name);
            Assert.Equal(M.m_strDisConnected, user.Status);
            // Figures get two decimals and thousands separators under the invariant culture that
            // Json.Monitoring sets: 35.2 gives "35.20", and free 1024 of total 2048 gives
            // "1,024.00/2,048.00".
            Assert.Equal(new object[] { M.m_strConnected, "35.20", "310.50", "8.75", "1,024.00/2,048.00", Uid(1) },
                new[] { admin.Status, admin.Memory, admin.BPS, admin.CPU, admin.HDD, admin.UID });
        }

        [Fact]
        public void Media_gateway_tab_orders_by_address_both_ways()
        {
            // The gateways arrive out of order (2, 3, 1), so the sort has to move rows; with
            // one-digit address endings, text order and numeric order agree.
            string strAnswer = Item(2, 3, "Status:0") + "," + Item(3, 3, "Status:1") + "," + Item(1, 3, "Status:0");

            M ascending = M.CreateHCInfo(Monitoring(strAnswer), "IP", SortOrder.Ascending, 1);
            M descending = M.CreateHCInfo(Monitoring(strAnswer), "IP", SortOrder.Descending, 1);

            Assert.Equal(new object[] { "192.0.2.1", "192.0.2.2", "192.0.2.3" }, Column(ascending, x => x.Data));
            // The Name column moves with its rows, so the names line up with the sorted addresses.
            Assert.Equal(new object[] { "N1", "N2", "N3" }, Column(ascending, x => x.Name));
            Assert.Equal(new object[] { "192.0.2.3", "192.0.2.2", "192.0.2.1" }, Column(descending, x => x.Data));
        }

        [Fact]
        public void System_manager_tab_keeps_the_answers_order()
        {
            // Tab 2 is passed with an ascending IP sort, yet the rows stay in the answer's order
            // 3, 1, 2.
            M model = M.CreateHCInfo(Monitoring(Item(3, 0, "Status:0") + "," + Item(1, 0, "Status:1") + "," + Item(2, 0, "Status:0")),
                "IP", SortOrder.Ascending, (int)CommonLib.GroupType.HEALTHCHECK);

            Assert.Equal(new object[] { "192.0.2.3", "192.0.2.1", "192.0.2.2" }, Column(model, x => x.Data));
            Assert.Equal(new object[] { M.m_strSystemManager, "-" }, new[] { model.Root.Children[0].Name, model.Root.Children[0].Kind });
        }

        [Fact]
        public void Device_tab_nests_cameras_in_creation_order_and_fills_the_columns()
        {
            // Cameras 11 and 12 hang under server 1 through ParentUid. Camera 13 points to a Uid
            // that isn't in the answer and stays a top row. Server 2 has status 2.
            M model = M.CreateDeviceHCInfo(Monitoring(
                Item(1, 4, "Status:0,DiskFreePercentage:62.5,MemoryUsage:40") + "," +
                Item(11, 4, "Status:0,SubType:4,ParentUid:'" + Uid(1) + "',CreateTime:'2026-01-02T00:00:00'") + "," +
                Item(12, 4, "Status:1,SubType:27,ParentUid:'" + Uid(1) + "',CreateTime:'2026-01-01T00:00:00'") + "," +
                Item(13, 4, "Status:0,SubType:4,ParentUid:'" + Uid(99) + "'") + "," +
                Item(2, 4, "Status:2,DiskFreeSize:512,DiskTotalSize:1024")), false, "Name", SortOrder.Ascending, 0);

            // N13 sorts between N1 and N2, so names are compared as text.
            Assert.Equal(new object[] { "N1", "N13", "N2" }, Column(model, x => x.Name));
            HealthCheckInforamtion server = model.Root.Children[0];
            // Camera 12 was created before camera 11 and comes first, despite the name sort.
            Assert.Equal(new[] { "N12", "N11" }, server.Children.Select(x => x.Name));
            // Figures the answer leaves out are zero: server 1 has no disk sizes, so HDDMByte
            // shows "-", and the SNMP-off server shows "-" for its missing percentage.
            Assert.Equal(new object[] { "-", "192.0.2.1", M.m_strConnected, "40.00", "62.50", "-" },
                new[] { server.Kind, server.Data, server.Status, server.Memory, server.HDDPercent, server.HDDMByte });
            Assert.Equal(M.m_strDisConnected, server.Children[0].Status);
            HealthCheckInforamtion snmpOff = model.Root.Children[2];
            Assert.Equal(new object[] { M.m_strSNMPOff, "-", "512.00/1,024.00" }, new[] { snmpOff.Status, snmpOff.HDDPercent, snmpOff.HDDMByte });
        }

        [Fact]
        public void Device_tab_shows_fifty_top_rows_a_page()
        {
            // This gives 51 devices, N100 to N150.
            HealthCheckJson.HealthMonitoringInfoList answer = Monitoring(string.Join(",", Enumerable.Range(100, 51).Select(n => Item(n, 4, "Status:0"))));

            Assert.Equal(50, M.CreateDeviceHCInfo(answer, false, "Name", SortOrder.Ascending, 0).Root.Children.Count);
            // Page 1 holds just the 51st row, N150.
            Assert.Equal(new object[] { "N150" }, Column(M.CreateDeviceHCInfo(answer, false, "Name", SortOrder.Ascending, 1), x => x.Name));
        }

        [Fact]
        public void Device_tab_with_camera_names_shows_the_name_of_a_device_without_one()
        {
            // With the flag true, a device's NameExt replaces its Name, and a device without one
            // keeps its Name.
            M model = M.CreateDeviceHCInfo(Monitoring(Item(2, 4, "") + "," + Item(1, 4, "NameExt:'Lobby'")), true, "Name", SortOrder.Ascending, 0);

            Assert.Equal(new object[] { "Lobby", "N2" }, Column(model, x => x.Name));
        }

        [Fact]
        public void Device_report_zeroes_the_cameras_of_a_disconnected_server()
        {
            // The overload without a page number builds the report's model.
            M model = M.CreateDeviceHCInfo(Monitoring(
                Item(1, 4, "Status:1") + "," +
                Item(11, 4, "Status:0,ParentUid:'" + Uid(1) + "',MemoryUsage:12.5,NetworkBytesPerSec:3,ProcessorUsage:4,DiskFreeSize:5,DiskTotalSize:6")),
                false, "Name", SortOrder.Ascending);

            HealthCheckInforamtion camera = model.Root.Children.Single().Children.Single();
            // The camera sends real usage, yet under a disconnected server each figure shows
            // "0.00", and HDDMByte loses its free/total form.
            Assert.Equal(new object[] { "N11", "0.00", "0.00", "0.00", "0.00" },
                new[] { camera.Name, camera.Memory, camera.BPS, camera.CPU, camera.HDDMByte });
        }

        private static string RaidServer(int n, int nStatus, string strDisks)
        {
            // Doubled braces are literal braces in string.Format. Each server gets one controller
            // with one drive group holding strDisks, which may be empty.
            return string.Format("{{UID:'{0}',Name:'S{1}',ModelName:'M{1}',Address:'192.0.2.{1}',Status:{2},RaidControllerList:{{RaidController:[{{DriveGroupInfoList:{{DriveGroupInfo:[{3}]}}}}]}}}}",
                Uid(n), n, nStatus, strDisks);
        }

        [Fact]
        public void Raid_tab_builds_controller_group_and_disk_rows_ordered_by_address()
        {
            string strDisks = "{VirtualDiskList:{VirtualDiskInfo:[{Status:1,TotalSpace:2048},{Status:3,TotalSpace:512}]}," +
                "PhysicalDiskList:{PhysicalDiskInfo:[{Status:1,SlotNumber:4},{Status:5,SlotNumber:5},{Status:7,SlotNumber:6}]}}";
            // Server 2 has no disks, while server 1, with status 0, holds two logical disks and
            // three physical disks.
            M model = M.CreateRAIDInfo(Raid(RaidServer(2, 1, "") + "," + RaidServer(1, 0, strDisks)), false, "IP", SortOrder.Ascending, 0);

            // With the flag false, the name column shows ModelName (M1, not S1).
            Assert.Equal(new object[] { "M1", "M2" }, Column(model, x => x.Name));
            Assert.Equal(M.m_strConnected, model.Root.Children[0].Status);
            HealthCheckInforamtion controller = model.Root.Children[0].Children.Single();
            HealthCheckInforamtion group = controller.Children.Single();
            Assert.Equal(new[] { "RAID Controller", M.m_strDisk + " " + M.m_strGroup }, new[] { controller.Name, group.Name });
            Assert.Equal(new[] { M.m_strLogicalDisk, M.m_strPhysicalDisk }, group.Children.Select(x => x.Name));

            HealthCheckInforamtion[] logical = group.Children[0].Children.ToArray();
            // A logical disk's name is the label plus its index. TotalSpace 2048 shows as "2.00"
            // and 512 as "0.50", and the slot shows "-".
            Assert.Equal(new object[] { M.m_strLogicalDisk + "0", "Optimal", "2.00", "-" },
                new[] { logical[0].Name, logical[0].Status, logical[0].TotalAvailable, logical[0].SLOTNUM });
            Assert.Equal(new object[] { M.m_strLogicalDisk + "1", "Degraded", "0.50" }, new[] { logical[1].Name, logical[1].Status, logical[1].TotalAvailable });
            // A physical disk shows its SlotNumber as an int and "-" for space; statuses 1, 5 and
            // 7 read Online, Rebuild and Hot Spare.
            Assert.Equal(new object[] { M.m_strPhysicalDisk + "2", "Hot Spare", 6, "-" },
                new[] { group.Children[1].Children[2].Name, group.Children[1].Children[2].Status, group.Children[1].Children[2].SLOTNUM, group.Children[1].Children[2].TotalAvailable });
            Assert.Equal(new[] { "Online", "Rebuild", "Hot Spare" }, group.Children[1].Children.Select(x => x.Status));
        }

        [Fact]
        public void Raid_report_sorts_the_servers_by_status()
        {
            // Server 1 has status 1 (disconnected) and server 2 has status 0.
            string strAnswer = RaidServer(1, 1, "") + "," + RaidServer(2, 0, "");

            // An ascending status sort puts the connected server, status 0, first.
            Assert.Equal(new object[] { M.m_strConnected, M.m_strDisConnected },
                Column(M.CreateRAIDInfo(Raid(strAnswer), false, "Status", SortOrder.Ascending), x => x.Status));
            // A descending sort puts S1 first, and with the flag true the name column shows Name
            // instead of ModelName.
            Assert.Equal(new object[] { "S1", "S2" }, Column(M.CreateRAIDInfo(Raid(strAnswer), true, "Status", SortOrder.Descending), x => x.Name));
        }

        [Fact]
        public void Clicked_columns_sort_the_device_page_and_the_console_tab()
        {
            // Device 3 gives a disk percentage but no sizes.
            string strDevices = Item(1, 4, "MemoryUsage:10,DiskFreeSize:300,DiskTotalSize:900") + "," +
                Item(2, 4, "MemoryUsage:30,DiskFreeSize:1200,DiskTotalSize:2000") + "," +
                Item(3, 4, "MemoryUsage:20,DiskFreePercentage:50");

            // Sorting memory descending (30, 20, 10) gives N2, N3, N1.
            Assert.Equal(new object[] { "N2", "N3", "N1" },
                Column(M.CreateDeviceHCInfo(Monitoring(strDevices), false, "Memory", SortOrder.Descending, 0), x => x.Name));
            // In the size sort, N3, which has no sizes, comes first, then 300/900 before
            // 1200/2000.
            Assert.Equal(new object[] { "N3", "N1", "N2" },
                Column(M.CreateDeviceHCInfo(Monitoring(strDevices), false, "HDDMegaByte", SortOrder.Ascending, 0), x => x.Name));
            // The User column sorts the console and configuration rows together by the names in
            // Kind, here in reverse alphabetical order.
            Assert.Equal(new object[] { "carol", "bob", "alice" },
                Column(M.CreateHCInfo(Monitoring(Item(1, 1, "Name:'bob'") + "," + Item(2, 1, "Name:'carol'") + "," + Item(3, 2, "Name:'alice'")),
                    "User", SortOrder.Descending, 0), x => x.Kind));
        }

        [Fact]
        public void Tree_model_gives_top_rows_and_tells_servers_with_cameras()
        {
            M model = M.CreateDeviceHCInfo(Monitoring(Item(1, 4, "") + "," + Item(2, 4, "") + "," + Item(11, 4, "ParentUid:'" + Uid(1) + "'")),
                false, "Name", SortOrder.Ascending, 0);

            // GetChildren(null) returns exactly the model's top rows.
            List<object> top = model.GetChildren(null).Cast<object>().ToList();
            Assert.Equal(model.Root.Children.Cast<object>(), top);
            // Server 1 has camera 11 under it, so HasChildren is true for it, and false for server
            // 2, which has none.
            Assert.Equal(new[] { true, false }, top.Select(model.HasChildren));
        }
    }
}
