/*
 * Checks deployment at two levels. The first test calls DNSDeploy.Assign_Modules and Build_Records
 * directly and compares the S19 records against hex built by hand. The second runs the deploy page
 * against the dnm_stick.py script on a serial device path. It drives the page's Start button,
 * receive handler and timer tick from the test thread and reads the status column. Data and
 * Records_Of are shared helpers: one joins record data into a hex string, the other picks a
 * module's records by device address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VELVETO.Tests
{
    public class DeployTests
    {
        /// <summary>
        /// Joins the data of the records from index First onward into one hex string. It checks
        /// that each record is a valid S19 record of at most 16 bytes and that the addresses follow
        /// on from Address with no gaps. Result holds two hex characters per byte, so after one
        /// full 16-byte record the next must start at Address + 16.
        /// </summary>
        private static string Data(List<string> Records, int First, int Address)
        {
            string Result = "";
            for (int i = First; i < Records.Count; i++)
            {
                S19Helpers S19 = new S19Helpers(Records[i]);
                Assert.True(S19.S19_Good);
                Assert.True(S19.Length <= 16);
                Assert.Equal(Address + Result.Length / 2, S19.Address);
                Result += S19.Data_String;
            }
            return Result;
        }

        private static List<string> Records_Of(DNSDatabase Db, long Address)
        {
            DataTable Maps = new DataTable();
            Db.Load_DNM_Map(ref Maps);
            // Picks the first map row with that device address and throws IndexOutOfRangeException
            // if no row has it.
            return DNSDeploy.Build_Records(Db, Maps.Select("Device_Address = " + Address)[0]);
        }

        [Fact]
        public void Found_Modules_Get_Their_Rows_And_Records_Of_Name_Network_And_Transfer_Table()
        {
            using (Test_Project P = new Test_Project("Plant A"))
            {
                DNSDatabase Db = P.Db;
                long Pump = Db.Insert_Location("Pump", 0, 0, false, true, true, false, false, false);
                long Panel = Db.Insert_Location("Panel", 100, 0, false, false, true, false, false, false);
                long Meter = Db.Insert_Location("Meter", 200, 0, false, true, false, false, false, false);
                long Level = Db.Insert_Input(Pump, "Level", 'A', DNM_2A4D.Module_Number);
                long Run = Db.Insert_Input(Pump, "Run", 'D', DNM_2A4D.Module_Number);
                long Count = Db.Insert_Input(Meter, "Count", 'C', DNM_2A4D.Module_Number);
                Db.Insert_Output(Panel, Level, DNM_2A4D.Module_Number);
                Db.Insert_Output(Panel, Run, DNM_2A4D.Module_Number);
                Db.Insert_Output(Pump, Count, DNM_2A4D.Module_Number);

                DataTable Maps = new DataTable();
                Db.Load_DNM_Map(ref Maps);
                Db.Set_Device_Address(DataBaseHelper.GetInt64(Maps.Select("Location_ID = " + Meter)[0], "DNMMap_ID"), 0x3333);
                Db.Load_DNM_Map(ref Maps);
                // The module already assigned comes first and must keep its row.
                Dictionary<long, string> Found = new Dictionary<long, string>();
                Found.Add(0x3333, "5022-2");
                Found.Add(0x1111, "5022-2");
                Found.Add(0x2222, "5022-2");
                Found.Add(0x4444, "5022-4");
                // 0x1111 and 0x2222 go to the unassigned Pump and Panel rows in that order.
                // 0x4444, reported as 5022-4, ends up on no row.
                DNSDeploy.Assign_Modules(Db, Maps, Found);

                Db.Load_DNM_Map(ref Maps);
                Assert.Equal(0x1111L, DataBaseHelper.GetInt64(Maps.Select("Location_ID = " + Pump)[0], "Device_Address"));
                Assert.Equal(0x2222L, DataBaseHelper.GetInt64(Maps.Select("Location_ID = " + Panel)[0], "Device_Address"));
                Assert.Equal(0x3333L, DataBaseHelper.GetInt64(Maps.Select("Location_ID = " + Meter)[0], "Device_Address"));
                Assert.Empty(Maps.Select("Device_Address = " + 0x4444));

                DataTable Addr = new DataTable();
                Db.Load_Network_Addresses(ref Addr);
                string Net = DataBaseHelper.GetInt64(Addr.Rows[0], "Network_Address").ToString("X16");
                // Each expected entry pairs a four-digit field with a 16-digit address, twice
                // over. The analog and digital rows link 0x1111 and 0x2222, and the counter row
                // links 0x3333 and 0x1111.
                string Analog = "1001" + "0000000000001111" + "5001" + "0000000000002222";
                string Digital = "0002" + "0000000000001111" + "4002" + "0000000000002222";
                string Counter = "2001" + "0000000000003333" + "6003" + "0000000000001111";

                List<string> Records = Records_Of(Db, 0x1111);
                // The project name fills the two records from 0x3C00 and is turned from hex back
                // into text. The next records sit at 0x3C20 and 0x3C30, so each holds 16 bytes.
                Assert.Equal("Plant A", S19Helpers.Hex_String(Data(Records.GetRange(0, 2), 0, 0x3C00)));
                Assert.Equal(Net + "0000" + "00" + "01" + "00000000", Data(Records.GetRange(2, 1), 0, 0x3C20));
                // This record starts with 0003 for Pump, whose address is in all three entries,
                // and with 0002 for Panel below, whose address is in two.
                Assert.Equal("0003" + new string('0', 28), Data(Records.GetRange(3, 1), 0, 0x3C30));
                // From record 4 onward comes the transfer table at 0x3C40. It holds only the
                // entries that mention the module's own address: all three for Pump, analog and
                // digital for Panel, and counter for Meter.
                Assert.Equal(Analog + Digital + Counter, Data(Records, 4, 0x3C40));

                Records = Records_Of(Db, 0x2222);
                Assert.Equal("0002" + new string('0', 28), Data(Records.GetRange(3, 1), 0, 0x3C30));
                Assert.Equal(Analog + Digital, Data(Records, 4, 0x3C40));

                Records = Records_Of(Db, 0x3333);
                Assert.Equal(Counter, Data(Records, 4, 0x3C40));
            }
        }

        /// <summary>
        /// Clicks Start, then for up to 400 passes of 20 ms, about 8 seconds, passes any received
        /// bytes to DataReceived and calls Communications_Tick until Stop is disabled. Returns
        /// column 4 of each module row, which holds the status text.
        /// </summary>
        private static string[] Deploy(DNSDeploy Page, DNS_Main Main)
        {
            ((Button)Page.Controls["buttonStart"]).PerformClick();
            for (int i = 0; i < 400 && ((Button)Page.Controls["buttonStop"]).Enabled; i++)
            {
                Thread.Sleep(20);
                if (Main.serialPortDNM.BytesToRead > 0)
                    Page.DataReceived(Main.serialPortDNM, null);
                Page.Communications_Tick();
            }
            List<string> Status = new List<string>();
            foreach (DataGridViewRow Row in ((DataGridView)Page.Controls["dataGridModules"]).Rows)
                Status.Add((string)Row.Cells[4].Value);
            return Status.ToArray();
        }

        [Fact]
        public void The_Page_Deploys_Through_The_Stand_In_Only_When_Every_Module_Is_Configured()
        {
            string Stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "dnm_stick.py"));
            // Picks a device number from 100 to 899 from the process ID, so runs in different
            // processes use different paths. For example, ID 1234 gives 1634 % 800 + 100 = 134.
            // Substring(11) strips /dev/ttyUSB and passes only the number.
            string Port = "/dev/ttyUSB" + (100 + (Process.GetCurrentProcess().Id + 400) % 800);
            using (Test_Project P = new Test_Project("Plant A"))
            {
                long Pump = P.Db.Insert_Location("Pump", 0, 0, false, true, false, false, false, false);
                long Panel = P.Db.Insert_Location("Panel", 100, 0, false, false, true, false, false, false);
                P.Db.Insert_Output(Panel, P.Db.Insert_Input(Pump, "Level", 'A', DNM_2A4D.Module_Number), DNM_Display.Module_Number);
                DataTable Addr = new DataTable();
                P.Db.Load_Network_Addresses(ref Addr);
                string State = Path.Combine(P.Folder, "modules.txt");
                // One 16-digit hex address and a model per line. At first only Pump's 0x1111 is
                // listed.
                File.WriteAllText(State, "0000000000001111 5022-2\n");
                Process Stick = Process.Start(new ProcessStartInfo("python3", "\"" + Stub + "\" " + Port.Substring(11) + " \"" + State + "\" " +
                        DataBaseHelper.GetInt64(Addr.Rows[0], "Network_Address").ToString("X16")) { UseShellExecute = false, RedirectStandardOutput = true });
                try
                {
                    // Waits up to 5 seconds for the device path to appear, stopping early if the
                    // script exits.
                    for (int i = 0; i < 50 && !File.Exists(Port) && !Stick.HasExited; i++)
                        Thread.Sleep(100);
                    Assert.True(File.Exists(Port));
                    // Only serialPortDNM and DNS_Db of the main form are used on this path.
                    DNS_Main Main = (DNS_Main)FormatterServices.GetUninitializedObject(typeof(DNS_Main));
                    GC.SuppressFinalize(Main);
                    Main.DNS_Db = P.Db;
                    Main.serialPortDNM = new SerialPort(Port, 19200);
                    Main.serialPortDNM.Open();
                    DNSDeploy Page = new DNSDeploy();
                    Page.Main_Form = Main;
                    Page.Initialize_Deploy();

                    // A stick that joins no network of the project stays open, so Start tries it again.
                    long Network = DataBaseHelper.GetInt64(Addr.Rows[0], "Network_Address");
                    // Saving the project's network address plus one makes it differ from the
                    // stick's network.
                    P.Db.Save_Network_Address(Network + 1, 0, 0);
                    Deploy(Page, Main);
                    Assert.True(Main.serialPortDNM.IsOpen);
                    P.Db.Save_Network_Address(Network, 0, 0);

                    // Only 0x1111 is in the state file, so Pump is configured, Panel is not found
                    // and the project is not marked deployed.
                    Assert.Equal(new[] { "Configured", "Not Found" }, Deploy(Page, Main));
                    Assert.False(P.Db.Update_Deployed());

                    File.AppendAllText(State, "0000000000002222 5022-4\n");
                    // Gives the script time to pick up the appended line before Start runs again.
                    Thread.Sleep(500);
                    Assert.Equal(new[] { "Configured", "Configured" }, Deploy(Page, Main));
                    Assert.True(P.Db.Update_Deployed());
                }
                finally
                {
                    // Stops the script if it is still running and removes the device path, so a
                    // failed run leaves nothing in the way of the next one.
                    if (!Stick.HasExited)
                        Stick.Kill();
                    Stick.WaitForExit();
                    File.Delete(Port);
                }
            }
        }
    }
}
