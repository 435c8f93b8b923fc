using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VELVETO.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// A location with one module of the model at the radio address, its points as Build_DNM
        /// loads them. Analog, digital and counter inputs; the display gets outputs.
        /// </summary>
        static DNSLocation Location_With(Test_Project P, string Name, long Model, long Address, int Points)
        {
            DNSLocation Loc = new DNSLocation(Name);
            Loc.Location_Name = Name;
            Loc.Id = P.Db.Insert_Location(Name, 0, 0, false, true, true, false, false, false);
            string Types = "ADC";
            for (int i = 0; i < Points; i++)
            {
                if (Model == DNM_Display.Module_Number)
                    P.Db.Insert_Output(Loc.Id, P.Db.Insert_Input(Loc.Id, "Source " + i, Types[i % 3], DNM_2A4D.Module_Number), Model);
                else
                    P.Db.Insert_Input(Loc.Id, Name + " " + i, Types[i % 3], Model);
            }
            if (Model == DNM_Manager.Module_Number || Model == DNM_Node.Module_Number)
                P.Db.Insert_DNM_Map(Loc.Id, Model);
            System.Data.DataTable Dt = new System.Data.DataTable();
            P.Db.Load_DNM_Map(ref Dt, Loc.Id, Model);
            P.Db.Set_Device_Address(DataBaseHelper.GetInt64(Dt.Rows[0], "DNMMap_ID"), Address);
            Loc.Build_DNM(P.Db);
            return Loc;
        }

        /// <summary>
        /// The module's reply to a read command, built as stubs/dnm_stick.py builds it from the
        /// module's memory (4-byte words by address, missing words zero).
        /// </summary>
        static string Reply(string Cmd, Dictionary<int, string> Memory)
        {
            int Addr = Convert.ToInt32(Cmd.Substring(29, 4), 16);
            int Len = Convert.ToInt32(Cmd.Substring(33, 2), 16);
            string Data = "";
            for (int i = 0; i < Len; i += 4)
                Data += Memory.ContainsKey(Addr + i) ? Memory[Addr + i] : "00000000";
            string Payload = "$Y- " + S19Helpers.Build_S19_Data("S3", Data, Addr);
            return "UCAST:" + Cmd.Substring(9, 16) + "," + Payload.Length.ToString("X2") + "=" + Payload;
        }

        static void Poll(DNM_Module M, Dictionary<int, string> Memory, double Minutes)
        {
            List<string> Cmds = new List<string>();
            M.Build_Command_List(Cmds);
            foreach (string Cmd in Cmds)
                M.Update_Data(new S19Helpers(Reply(Cmd, Memory).Substring(30)), Minutes, null);
        }

        [Fact]
        public void Each_Model_Polls_Its_Points_And_Decodes_The_Replies()
        {
            using (Test_Project P = new Test_Project())
            {
                long[] Models = { DNM_2A4D.Module_Number, DNM_2A4D_EP.Module_Number, DNM_Display.Module_Number, DNM_GateWay.Module_Number, DNM_Manager.Module_Number, DNM_Node.Module_Number };
                int[] Points = { 3, 3, 3, 6, 0, 0 };
                for (int m = 0; m < Models.Length; m++)
                {
                    long Address = 0x000D6F0000000010 + m;
                    DNSLocation Loc = Location_With(P, "Site " + m, Models[m], Address, Points[m]);
                    DNM_Module M = Loc.DNMs[Address];
                    List<string> Cmds = new List<string>();
                    Loc.Build_Command_List(Cmds);
                    string Head = "AT+UCAST:" + Address.ToString("X16") + "=$R-";
                    int Base = Models[m] == DNM_Display.Module_Number ? 0x2200 : Points[m] > 0 ? 0x2180 : 0x3B80;
                    List<string> Expected = new List<string> { Head + Base.ToString("X4") + "10\r" };
                    if (Points[m] > 4)
                        Expected.Add(Head + (Base + 16).ToString("X4") + "10\r");
                    Assert.Equal(Expected, Cmds);

                    Dictionary<int, string> Memory = new Dictionary<int, string>();
                    for (int i = 0; i < Math.Max(Points[m], 4); i++)
                        Memory[Base + 4 * i] = i % 3 == 0 && Points[m] > 0 ? S19Helpers.Float_Hex(20.5f + i) : (10 * i).ToString("X8");
                    Poll(M, Memory, 2.0);
                    Memory[Base + 8] = (10 * 2 + 60).ToString("X8");
                    Poll(M, Memory, 2.0);

                    List<string> Values = new List<string>();
                    foreach (IO_Data IO in M.Points.Values)
                        Values.Add(IO.Value);
                    string[] Want = Points[m] == 0 ? new[] { "0 (0/min)", "10 (0/min)", "80 (30/min)", "30 (0/min)" }
                        : Points[m] == 3 ? new[] { "20.5", "10", "80 (30/min)" }
                        : new[] { "20.5", "10", "80 (30/min)", "23.5", "40", "50 (0/min)" };
                    Assert.Equal(Want, Values);
                }
            }
        }

        [Fact]
        public void Update_Data_Ignores_Bad_Records_And_Words_Outside_The_Record()
        {
            using (Test_Project P = new Test_Project())
            {
                DNM_Module M = Location_With(P, "Well", DNM_2A4D.Module_Number, 0x1234, 3).DNMs[0x1234];
                string Good = S19Helpers.Build_S19_Data("S3", "0000000100000002", 0x2184);
                M.Update_Data(new S19Helpers(Good), 1, null);
                M.Update_Data(new S19Helpers(Good.Substring(0, Good.Length - 2) + "00"), 1, null);
                M.Update_Data(new S19Helpers(S19Helpers.Build_S19_Data("S1", "00000009", 0x2184)), 1, null);
                List<string> Values = new List<string>();
                foreach (IO_Data IO in M.Points.Values)
                    Values.Add(IO.Value);
                Assert.Equal(new[] { "", "1", "2" }, Values);
            }
        }

        /// <summary>
        /// With the stand-in stick (stubs/dnm_stick.py) on a port: DNSGraphic's handshake and a
        /// polling pass, ticked as DNS_Main's timer ticks it, fill the status values from the
        /// stand-in's state; a stick on another network brings up the wrong-network dialog. Skipped
        /// when the stand-in cannot start (no python3, no stubs folder, /dev not writable) or the port
        /// cannot open (stubs/modem_lines.c not preloaded, see README.md).
        /// </summary>
        [Fact]
        public void The_View_Link_Completes_The_Handshake_And_Polls_The_Stand_In()
        {
            string Stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "dnm_stick.py"));
            string Port = "/dev/ttyUSB" + (100 + Process.GetCurrentProcess().Id % 800);
            using (Test_Project P = new Test_Project())
            {
                string State = Path.Combine(P.Folder, "modules.txt");
                File.WriteAllText(State, "000D6F0000000021 5022-2 I1=12.25 I2=1 I3=77\n");
                Process Stick;
                try
                {
                    Stick = Process.Start(new ProcessStartInfo("python3", "\"" + Stub + "\" " + Port.Substring(11) + " \"" + State + "\" 00124B0000ABCDEF") { UseShellExecute = false, RedirectStandardOutput = true });
                }
                catch (Exception) { return; }
                try
                {
                    for (int i = 0; i < 50 && !File.Exists(Port) && !Stick.HasExited; i++)
                        Thread.Sleep(100);
                    if (!File.Exists(Port))
                        return;
                    DNSLocation Loc = Location_With(P, "Well", DNM_2A4D.Module_Number, 0x000D6F0000000021, 3);
                    Loc.Status_Box = new DNSViewIOStatus(Loc);
                    // Only serialPortDNM and the monitor of the main form are used on this path.
                    DNS_Main Main = (DNS_Main)FormatterServices.GetUninitializedObject(typeof(DNS_Main));
                    GC.SuppressFinalize(Main);
                    Main.serialPortDNM = new SerialPort(Port, 19200);
                    try { Main.serialPortDNM.Open(); }
                    catch (IOException) { return; }
                    DNSGraphic G = new DNSGraphic();
                    G.Main_Form = Main;
                    G.Locations.Add("WELL", Loc);
                    G.Set_Forward_Reverse();
                    G.Location_Index = -1;
                    G.DNM_Address = 0x00124B0000ABCDEF;
                    G.Communications_Phase = DNSSupport.Phase.Get_DNM_Local_Version;
                    List<DNSSupport.Phase> Seen = new List<DNSSupport.Phase>();
                    for (int i = 0; i < 80 && Loc.DNMs[0x000D6F0000000021].Points[0x2188].Value.Length == 0; i++)
                    {
                        Thread.Sleep(60);
                        if (Main.serialPortDNM.BytesToRead > 0)
                            G.DataReceived(Main.serialPortDNM, null);
                        G.Communications_Tick();
                        Seen.Add(G.Communications_Phase);
                    }
                    Assert.Contains(DNSSupport.Phase.Done_Read, Seen);
                    List<string> Values = new List<string>();
                    foreach (IO_Data IO in Loc.DNMs[0x000D6F0000000021].Points.Values)
                        Values.Add(IO.Value);
                    Assert.Equal(new[] { "12.25", "1", "77" }, Values);

                    // Network address 0 joins any network: the stand-in's differs.
                    bool Asked = false;
                    System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer { Interval = 100 };
                    Closer.Tick += delegate
                    {
                        foreach (Form F in Application.OpenForms)
                            if (F is DNSWrongNetwork) { Asked = true; F.DialogResult = DialogResult.Cancel; break; }
                    };
                    Closer.Start();
                    G.DNM_Address = 0;
                    G.Communications_Phase = DNSSupport.Phase.Get_DNM_Local_Version;
                    for (int i = 0; i < 80 && !Asked; i++)
                    {
                        Thread.Sleep(60);
                        if (Main.serialPortDNM.IsOpen && Main.serialPortDNM.BytesToRead > 0)
                            G.DataReceived(Main.serialPortDNM, null);
                        G.Communications_Tick();
                    }
                    Closer.Dispose();
                    Assert.True(Asked);
                    Assert.Equal(DNSSupport.Phase.Search_Module, G.Communications_Phase);
                }
                finally
                {
                    if (!Stick.HasExited)
                        Stick.Kill();
                    Stick.WaitForExit();
                    File.Delete(Port);
                }
            }
        }
    }
}
