/*
 * Runs a deploy that writes each of the project's modules its configuration through the DNM stick
 * on the main form's serial port. Initialize_Deploy and Start load the DNMMap rows into Maps,
 * Nodes and the grid in one shared order. Each Communications_Tick call then takes one step: it
 * sends a command, sets a Wait_* phase and a tick count, and records where to go on success
 * (Next_Phase) and on timeout (Current_Phase). DataReceived parses replies and moves to Next_Phase
 * only when the expected text arrives. After the stick handshake, AT+NTABLE lists the modules,
 * Assign_Modules binds them to free map rows, and Build_Records produces S3 records that are
 * written one by one, each confirmed by its echo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Configure page: through the DNM stick it finds the project's Data Net Modules and writes
    /// each one the project name, the network settings and its transfer table.
    /// </summary>
    public class DNSDeploy : UserControl
    {
        #region Public Properties
        /// <summary>
        /// Must be set before Initialize_Deploy, which reads DNS_Db from it; Show_Message,
        /// Send_Command and the stick search also go through it.
        /// </summary>
        public DNS_Main Main_Form
        {
            set { MainForm = value; }
        }
        #endregion
        #region Private Class Properties
        private DNS_Main MainForm;
        /// <summary>
        /// Taken from the main form in Initialize_Deploy; each database read and write of the page
        /// uses it.
        /// </summary>
        private DNSDatabase Db;

        /// <summary>
        /// The project's DNMMap rows; Nodes and the grid rows follow the same order.
        /// </summary>
        private DataTable Maps = new DataTable();
        /// <summary>
        /// One node per Maps row, at the same index as its grid row. Find_Modules sets
        /// Device_Number to the row's address when AT+NTABLE listed it, else to 0, and
        /// Configure_Next skips nodes left at 0.
        /// </summary>
        private List<ZB_Node> Nodes = new List<ZB_Node>();
        /// <summary>
        /// Modules listed by AT+NTABLE: radio address and model string.
        /// </summary>
        private Dictionary<long, string> Module_Table = new Dictionary<long, string>();
        /// <summary>
        /// S3 records for the module being configured, indexed by Data_Index.
        /// </summary>
        private List<string> Command_Que = new List<string>();
        /// <summary>
        /// Index into Nodes, Maps rows and grid rows of the module being configured; -1 before
        /// Find_Modules has run in this deploy.
        /// </summary>
        private int Module_Index;
        /// <summary>
        /// Index into Command_Que of the record being written; -1 so the first Write_Next moves it
        /// to 0.
        /// </summary>
        private int Data_Index;

        /// <summary>
        /// Project network address from the database: ATS03 writes it to the stick, and the AT+N
        /// reply must carry it.
        /// </summary>
        private Int64 DNM_Address;
        /// <summary>
        /// Short address and channel come from the AT+N reply and are saved to the database before
        /// the module table is read.
        /// </summary>
        private int DNM_Short_Address;
        private int DNM_Channel;

        /// <summary>
        /// Wait_Input holds the page idle until Start is clicked.
        /// </summary>
        private DNSSupport.Phase Communications_Phase = DNSSupport.Phase.Wait_Input;
        /// <summary>
        /// The phase a Wait_* phase returns to on timeout. Phases also compare it with
        /// Communications_Phase to detect their first entry and reset Retry_Cnt only then.
        /// </summary>
        private DNSSupport.Phase Current_Phase;
        /// <summary>
        /// Where a Wait_* phase goes when the expected reply arrives.
        /// </summary>
        private DNSSupport.Phase Next_Phase;
        /// <summary>
        /// Ticks left before Communications_Tick acts again; a matching reply sets it to 0 or 2 so
        /// the next step comes sooner than the full delay.
        /// </summary>
        private int Wait_Cnt;
        /// <summary>
        /// Tries left for the current command; Request and Request_Write spend one per send.
        /// </summary>
        private int Retry_Cnt;
        /// <summary>
        /// Ticks one deploy may spend in Search_Module, so a missing or dead stick ends the deploy.
        /// </summary>
        private int Search_Cnt;
        /// <summary>
        /// Received text not yet consumed; Send_Command clears it so a reply is never matched
        /// against older text.
        /// </summary>
        private String Rx_Buff = "";


        private IContainer components;
        private Label labelTitle;
        private Label labelMessage;
        private DataGridView dataGridModules;
        private DataGridViewTextBoxColumn LocationName;
        private DataGridViewTextBoxColumn Unit;
        private DataGridViewTextBoxColumn ModelNumber;
        private DataGridViewTextBoxColumn Address;
        private DataGridViewTextBoxColumn Status;
        private Button buttonStart;
        private Button buttonStop;
        #endregion
        #region Initialization
        public DNSDeploy()
        {
            // The page starts in Wait_Input from the field initializer, so ticks do nothing until
            // Start.
            InitializeComponent();
        }
        /// <summary>
        /// Loads the project's modules into the list; the page stays idle until Start.
        /// </summary>
        public void Initialize_Deploy()
        {
            // Needs Main_Form to have been set first.
            Db = MainForm.DNS_Db;
            // All three phases are set to Wait_Input so no pending wait or timeout resumes an
            // earlier deploy.
            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Wait_Input;
            Wait_Cnt = 0;
            Load_Modules();
            Set_Buttons(false);
            // The message only reflects whether Update_Deployed reports the project as deployed;
            // nothing is sent to the stick here.
            if (Db.Update_Deployed())
                labelMessage.Text = "Data Net Modules Deployed. Click Start to configure them again.";
            else
                labelMessage.Text = "Connect the DNM Stick and click Start.";
        }
        #endregion
        #region Records
        /// <summary>
        /// The model number of a model string such as "5022-2", or 0 when unknown.
        /// </summary>
        private static long Model_Number(string Model)
        {
            // Model_Number_Strings and Module_Numbers are parallel arrays: a string at index k
            // maps to Module_Numbers[k]. An unlisted string gives 0, so it can only match rows
            // whose ModelNumber is 0.
            int Index = Array.IndexOf(DNM_Module.Model_Number_Strings, Model);
            return Index < 0 ? 0 : DNM_Module.Module_Numbers[Index];
        }
        /// <summary>
        /// Gives each found module not yet in Maps the first row of its model without an address.
        /// Modules of a model with no free row are left out.
        /// </summary>
        public static void Assign_Modules(DNSDatabase Db, DataTable Maps, Dictionary<long, string> Found)
        {
            // Each module listed by AT+NTABLE is considered once; its key is the radio address and
            // its value the model string.
            foreach (KeyValuePair<long, string> M in Found)
            {
                // A module already bound to a row keeps that row, so a repeated deploy does not
                // move addresses.
                if (Maps.Select("Device_Address = " + M.Key).Length > 0)
                    continue;
                // Example: two listed modules of one model and one free row of that model: the
                // first one reached takes the row, and the second is left out.
                DataRow[] Free = Maps.Select("Device_Address = 0 AND ModelNumber = " + Model_Number(M.Value));
                if (Free.Length > 0)
                {
                    // The database is written first and then the in-memory row, so the next Select
                    // in this loop sees the row as taken and cannot give it to a second module.
                    Db.Set_Device_Address(DataBaseHelper.GetInt64(Free[0], "DNMMap_ID"), M.Key);
                    Free[0]["Device_Address"] = M.Key;
                }
            }
        }
        /// <summary>
        /// One row per output whose input or output module has the address Device_Address. Point
        /// numbers follow DNSXFerTable's ranges: analog 30001 in / 40001 out, counter 20001 /
        /// 50001, digital 10001 / 1, plus the terminal less one.
        /// </summary>
        public static List<DNSXFerTable> Build_XFer_Table(DNSDatabase Db, long Device_Address)
        {
            List<DNSXFerTable> Table = new List<DNSXFerTable>();
            DataTable Ins = new DataTable();
            DataTable Outs = new DataTable();
            DataTable Map_Table = new DataTable();
            // The whole inputs, outputs and map tables are loaded on every call, which happens
            // once per module configured.
            Db.Load_Inputs(ref Ins);
            Db.Load_Outputs(ref Outs);
            Db.Load_DNM_Map(ref Map_Table);

            foreach (DataRow Out in Outs.Rows)
            {
                // An output is paired with the input that has the same Data_ID; an output without
                // one gets no entry.
                DataRow[] In = Ins.Select("Data_ID = " + DataBaseHelper.GetInt64(Out, "Data_ID"));
                if (In.Length == 0)
                    continue;
                // Map_Address gives 0 for a point whose DNMMap row is missing.
                long In_Address = Map_Address(Map_Table, In[0]);
                long Out_Address = Map_Address(Map_Table, Out);
                // An entry is kept when the module is either the source or the destination, so
                // both ends of a transfer carry it.
                if (In_Address != Device_Address && Out_Address != Device_Address)
                    continue;

                // Example: an analog point on terminal 1 gives input 30001 and output 40001; a
                // digital point on terminal 5 gives input 10005 and output 5.
                char Type = DataBaseHelper.GetChar(In[0], "Data_Type");
                int In_Idx = DataBaseHelper.GetInt32(In[0], "Terminal");
                int Out_Idx = DataBaseHelper.GetInt32(Out, "Terminal");
                switch (Type)
                {
                    case 'A':
                        In_Idx += 30000;
                        Out_Idx += 40000;
                        break;
                    case 'C':
                        In_Idx += 20000;
                        Out_Idx += 50000;
                        break;
                    // Any type other than 'A' or 'C' is handled as digital, and its output point
                    // stays equal to the terminal.
                    default:
                        In_Idx += 10000;
                        break;
                }
                Table.Add(new DNSXFerTable(Type, In_Idx, In_Address, Out_Idx, Out_Address, DataBaseHelper.GetString(Out, "Data_Name"),
                    DataBaseHelper.GetInt64(In[0], "Input_ID"), DataBaseHelper.GetInt64(Out, "Output_ID")));
            }
            return Table;
        }
        private static long Map_Address(DataTable Map_Table, DataRow Point)
        {
            // Looks up the point's DNMMap row by DNMMap_ID; 0 when none, which never equals an
            // address of a found module.
            DataRow[] Map = Map_Table.Select("DNMMap_ID = " + DataBaseHelper.GetInt64(Point, "DNMMap_ID"));
            return Map.Length > 0 ? DataBaseHelper.GetInt64(Map[0], "Device_Address") : 0;
        }
        /// <summary>
        /// The project name (0x3C00, 32 bytes, zero padded) and the network configuration
        /// (0x3C20: network address, short address, channel, unit, 4 zero bytes).
        /// </summary>
        public static List<string> Build_Config_Records(string Project_Name, Int64 Net_Address, int Short_Addr, int Chan, int Unit)
        {
            List<string> Records = new List<string>();
            // 64 hex digits are 32 bytes; this assumes String_Hex returns at least that many. They
            // are split into two 16-byte records at 0x3C00 and 0x3C10.
            string Name = S19Helpers.String_Hex(Project_Name, 32).Substring(0, 64);
            Records.Add(S19Helpers.Build_S19_Data("S3", Name.Substring(0, 32), 0x3C00));
            Records.Add(S19Helpers.Build_S19_Data("S3", Name.Substring(32), 0x3C10));
            // 16 + 4 + 2 + 2 + 8 hex digits make exactly one 16-byte record: 8 bytes of network
            // address, 2 of short address, 1 of channel, 1 of unit and 4 zero bytes.
            Records.Add(S19Helpers.Build_S19_Data("S3", Net_Address.ToString("X16") + Short_Addr.ToString("X4") + Chan.ToString("X2") + Unit.ToString("X2") + "00000000", 0x3C20));
            return Records;
        }
        /// <summary>
        /// The S3 records that configure the module of a DNMMap row, in the module's memory map:
        /// project name at 0x3C00 (32 bytes), network address, short address, channel and unit at
        /// 0x3C20, transfer entry count at 0x3C30 and the 20-byte entries from 0x3C40, at most 16
        /// bytes per record.
        /// </summary>
        public static List<string> Build_Records(DNSDatabase Db, DataRow Map)
        {
            List<string> Records = new List<string>();
            DataTable Addr_Table = new DataTable();
            long Network_Address = 0;
            int Short_Address = 0;
            int Channel = 0;

            // Only the first network address row is used; with none, zeros are written.
            Db.Load_Network_Addresses(ref Addr_Table);
            if (Addr_Table.Rows.Count > 0)
            {
                Network_Address = DataBaseHelper.GetInt64(Addr_Table.Rows[0], "Network_Address");
                Short_Address = DataBaseHelper.GetInt32(Addr_Table.Rows[0], "Short_Address");
                Channel = DataBaseHelper.GetInt32(Addr_Table.Rows[0], "Channel");
            }

            // The unit comes from this module's own DNMMap row; the other settings are shared by
            // every module.
            Records.AddRange(Build_Config_Records(Db.Project_Name, Network_Address, Short_Address, Channel, DataBaseHelper.GetInt32(Map, "Unit")));

            List<DNSXFerTable> Table = Build_XFer_Table(Db, DataBaseHelper.GetInt64(Map, "Device_Address"));
            // Entry count as 2 bytes followed by 14 zero bytes, filling one 16-byte record.
            Records.Add(S19Helpers.Build_S19_Data("S3", Table.Count.ToString("X4") + new String('0', 28), 0x3C30));
            // Entries are concatenated as hex text, 40 digits (20 bytes) each per the memory map
            // above.
            string Entries = "";
            foreach (DNSXFerTable X in Table)
                Entries += X.Get_XFer_String();
            // Chunks of 32 hex digits (16 bytes); the address advances i/2 bytes. Example: 3
            // entries are 120 digits, giving records at 0x3C40, 0x3C50, 0x3C60 and 0x3C70, the
            // last with 12 bytes. An empty table adds no entry records.
            for (int i = 0; i < Entries.Length; i += 32)
                Records.Add(S19Helpers.Build_S19_Data("S3", Entries.Substring(i, Math.Min(32, Entries.Length - i)), 0x3C40 + i / 2));
            return Records;
        }
        #endregion
        #region Private Utility Functions
        /// <summary>
        /// Fills Maps, Nodes and the grid from the database.
        /// </summary>
        private void Load_Modules()
        {
            DataTable Loc_Table = new DataTable();
            DataTable Addr_Table = new DataTable();

            Db.Load_Locations(ref Loc_Table);
            // Maps is reloaded here so its row order is the order of the nodes and grid rows built
            // below.
            Db.Load_DNM_Map(ref Maps);
            Db.Load_Network_Addresses(ref Addr_Table);
            // Reset so a project without a network address row compares against 0.
            DNM_Address = 0;
            if (Addr_Table.Rows.Count > 0)
                DNM_Address = DataBaseHelper.GetInt64(Addr_Table.Rows[0], "Network_Address");

            // Both are cleared before filling so Nodes, Maps rows and grid rows stay matched by
            // index; Find_Modules and Configure_Next rely on this.
            Nodes.Clear();
            dataGridModules.Rows.Clear();
            foreach (DataRow Row in Maps.Rows)
            {
                ZB_Node N = new ZB_Node(DataBaseHelper.GetInt64(Row, "Device_Address"));
                N.Unit_Number = DataBaseHelper.GetInt32(Row, "Unit");
                // A row whose location is missing keeps ZB_Node's default location name.
                DataRow[] Loc = Loc_Table.Select("Location_ID = " + DataBaseHelper.GetInt64(Row, "Location_ID"));
                if (Loc.Length > 0)
                    N.Location_Name = DataBaseHelper.GetString(Loc[0], "Location");
                Nodes.Add(N);

                // Columns are location, unit, model string, address as 16 hex digits (blank when
                // 0) and an empty status.
                dataGridModules.Rows.Add(N.Location_Name, N.Unit_Number, DNM_Module.Model_String(DataBaseHelper.GetInt64(Row, "ModelNumber")),
                    N.Device_Number == 0 ? "" : N.Device_Number.ToString("X16"), "");
            }
        }
        /// <summary>
        /// Assigns the modules listed by AT+NTABLE and marks each project module found or not.
        /// </summary>
        private void Find_Modules()
        {
            // Assigning first lets the loop below read newly bound addresses from Maps.
            Assign_Modules(Db, Maps, Module_Table);
            for (int i = 0; i < Nodes.Count; i++)
            {
                // Reads Maps by the node's index, relying on both having the same row count.
                long Addr = DataBaseHelper.GetInt64(Maps.Rows[i], "Device_Address");
                // A row with a stored address that AT+NTABLE did not list gets 0 and is skipped;
                // Is_Configured is reset so Finish_Deploy counts only this deploy.
                Nodes[i].Device_Number = Module_Table.ContainsKey(Addr) ? Addr : 0;
                Nodes[i].Is_Configured = false;
                // The address is shown from the row even when the module was not found.
                dataGridModules.Rows[i].Cells[3].Value = Addr == 0 ? "" : Addr.ToString("X16");
                Set_Status(i, Nodes[i].Device_Number != 0 ? "Found" : "Not Found");
            }
        }
        private void Set_Status(int Index, string Text)
        {
            // Cells[4] is the Status column in the grid's column order.
            dataGridModules.Rows[Index].Cells[4].Value = Text;
        }
        private void Set_Buttons(bool Running)
        {
            buttonStart.Enabled = !Running;
            buttonStop.Enabled = Running;
        }
        /// <summary>
        /// Shows the message on the page and the monitor.
        /// </summary>
        private void Show_Message(string Msg)
        {
            labelMessage.Text = Msg;
            MainForm.Set_Term_Message(Msg);
        }
        /// <summary>
        /// Ends the deploy with a message; the page idles until Start.
        /// </summary>
        private void Stop_Deploy(string Msg)
        {
            // Only a row left mid-write becomes Failed; Found, Not Found and Configured rows keep
            // their text.
            foreach (DataGridViewRow Row in dataGridModules.Rows)
                if ((string)Row.Cells[4].Value == "Configuring")
                    Row.Cells[4].Value = "Failed";
            // With every phase at Wait_Input, ticks do nothing and DataReceived only discards
            // lines.
            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Wait_Input;
            Set_Buttons(false);
            Show_Message(Msg);
        }
        /// <summary>
        /// Records the deploy when every module of the project was configured.
        /// </summary>
        private void Finish_Deploy()
        {
            // Nodes includes modules that were not found, so any missing module keeps the deploy
            // from being recorded.
            int Configured = 0;
            foreach (ZB_Node N in Nodes)
                if (N.Is_Configured)
                    Configured++;

            // Example: 3 of 4 configured gives "3 of 4 Data Net Modules configured..."; a project
            // with no modules counts 0 of 0 and is recorded as deployed.
            if (Configured == Nodes.Count)
            {
                Db.Insert_Deploy();
                Stop_Deploy("Data Net Modules Deployed!");
            }
            else
                Stop_Deploy(String.Format("{0} of {1} Data Net Modules configured. The project is not deployed.", Configured, Nodes.Count));
        }
        /// <summary>
        /// Sends a command to the DNM stick; Communications_Tick waits Dly ticks for the reply.
        /// </summary>
        private void Send_Command(string Cmd, int Dly)
        {
            try
            {
                // Old input is dropped so the reply search sees only text that arrives after this
                // command.
                MainForm.serialPortDNM.DiscardInBuffer();
                Rx_Buff = "";
                // The reply wait lasts Dly ticks; a matching reply usually ends it sooner by
                // resetting Wait_Cnt.
                Wait_Cnt = Dly;
                MainForm.Send_String(Cmd);
            }
            catch (Exception E)
            {
                Console.WriteLine("Send_Command: " + E.Message);
                // A stick that fails a write is gone: the port is closed so that plugging it in
                // again finds it.
                MainForm.Disconnect_USB();
                // A running deploy goes back to Search_Module while its Search_Cnt keeps counting
                // down; an idle page stays idle.
                Connect_Via_USB();
            }
        }
        /// <summary>
        /// Each call spends one retry and waits in Wait_Phase; a timeout comes back to the calling
        /// phase. Once the retries are spent it moves to ErrPhase.
        /// </summary>
        private void Request(string Cmd, int Dly, DNSSupport.Phase Wait_Phase, DNSSupport.Phase NxPhase, DNSSupport.Phase ErrPhase)
        {
            // Current_Phase becomes the calling phase, so a timeout in Wait_Phase returns there
            // and calls Request again, spending another try. Because Current_Phase now equals that
            // phase, its first-entry check does not reset the retries. Example: Get_Network_Info
            // with 3 tries sends AT+N at most three times before Error_Not_Connected.
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Current_Phase = Communications_Phase;
                Next_Phase = NxPhase;
                Communications_Phase = Wait_Phase;
                Send_Command(Cmd, Dly);
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Sends the next try of record Data_Index; with the retries spent the module has failed.
        /// </summary>
        private void Request_Write()
        {
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = DNSSupport.Phase.Write_Next;
                // A timeout returns to Write_Data, which resends the same record without resetting
                // Retry_Cnt.
                Current_Phase = DNSSupport.Phase.Write_Data;
                Communications_Phase = DNSSupport.Phase.Wait_Response;
                // The record is sent unicast to the module's 16-digit address with a 5-tick wait
                // for its echo.
                Send_Command("AT+UCAST:" + Nodes[Module_Index].Device_Number.ToString("X16") + "=$W-" + Command_Que[Data_Index] + "\r", 5);
            }
            else
            {
                // The module is given up and the next one started; its Is_Configured stays false,
                // so Finish_Deploy reports the project as not deployed.
                Set_Status(Module_Index, "Failed");
                Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Configure_Next;
            }
        }
        /// <summary>
        /// True when the UCAST reply comes from the module being configured and holds, at the same
        /// address, the bytes of the record just written.
        /// </summary>
        private bool Write_Confirmed(string Res)
        {
            // The reply carries the sender's 16 hex address from position 6, "=$Y- " at 25 and the
            // echoed record from 30; the length check keeps these substrings in range.
            if (Res.Length > 43 && Res.Substring(25, 5) == "=$Y- " && S19Helpers.Hex_Int64(Res.Substring(6, 16)) == Nodes[Module_Index].Device_Number)
            {
                S19Helpers Sent = new S19Helpers(Command_Que[Data_Index]);
                S19Helpers Echo = new S19Helpers(Res.Substring(30));
                // The echo must parse as a valid record at the same address with the same data,
                // ignoring hex letter case; otherwise the reply is ignored and the timeout
                // resends.
                return Echo.S19_Good && Echo.Address == Sent.Address && String.Compare(Echo.Data_String, Sent.Data_String, true) == 0;
            }
            return false;
        }
        #endregion
        #region Events
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Reloading picks up database changes since the page opened and blanks the status
            // column.
            Load_Modules();
            Set_Buttons(true);
            // Allows 30 calls of Search_DNM before the deploy stops.
            Search_Cnt = 30;
            Show_Message("Searching for the DNM Stick...");
            Wait_Cnt = 0;
            // Wait_Cnt 0 makes the next tick start the search at once.
            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Search_Module;
        }
        private void buttonStop_Click(object sender, EventArgs e)
        {
            Stop_Deploy("Stopped.");
        }
        /// <summary>
        /// Forces the DNM stick to be searched again while a deploy runs; an idle page stays idle.
        /// </summary>
        public void Connect_Via_USB()
        {
            // Wait_Cnt 0 so the search runs on the next tick.
            if (Communications_Phase != DNSSupport.Phase.Wait_Input)
            {
                Wait_Cnt = 0;
                Communications_Phase = DNSSupport.Phase.Search_Module;
            }
        }
        /// <summary>
        /// Data received from the serial port, handed over on the main form's thread (e is null
        /// when its timer calls it). Each Wait_* phase consumes the waiting lines and moves on only
        /// when the expected reply arrives; otherwise the tick timeout takes over.
        /// </summary>
        public void DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            String Res;
            // Only Wait_* phases act on the reply; every other phase discards what has arrived.
            switch (Communications_Phase)
            {
                case DNSSupport.Phase.Wait_DNM_Local_Version:
                    // Only a module connected directly answers the version query.
                    if (DNSSupport.Search_Response(MainForm, ref Rx_Buff, "5022-").Length > 0)
                        Communications_Phase = Next_Phase;
                    break;
                case DNSSupport.Phase.Wait_OK:
                    if (DNSSupport.Search_Response(MainForm, ref Rx_Buff, "OK").Length > 0)
                    {
                        // A 2-tick pause before the next phase acts.
                        Wait_Cnt = 2;
                        Communications_Phase = Next_Phase;
                    }
                    break;
                case DNSSupport.Phase.Wait_Delay:
                    // JPAN: only ends the 10-tick wait early; without it the Wait_Delay timeout
                    // moves on to the same next phase.
                    if (DNSSupport.Search_Response(MainForm, ref Rx_Buff, "JPAN:").Length > 0)
                    {
                        Wait_Cnt = 2;
                        Communications_Phase = Next_Phase;
                    }
                    break;
                case DNSSupport.Phase.Wait_Network_Info:
                    Res = DNSSupport.Search_Response(MainForm, ref Rx_Buff, "+N=");
                    if (Res.Length > 0)
                    {
                        // The stick must have joined the project's network: "+N=COO,<channel>,
                        // <power>,<PAN id>,<network address>".
                        string[] Fields = Res.Split(',');
                        // A reply with fewer than 5 fields or another network address ends in
                        // Error_Not_Connected at once, without a retry; channel is parsed as
                        // decimal and the short address as hex.
                        if (Fields.Length >= 5 && S19Helpers.Hex_Int64(Fields[4]) == DNM_Address)
                        {
                            DNM_Channel = Convert.ToInt32(Fields[1]);
                            DNM_Short_Address = S19Helpers.Hex_Int32(Fields[3]);
                            Communications_Phase = Next_Phase;
                        }
                        else
                            Communications_Phase = DNSSupport.Phase.Error_Not_Connected;
                        Wait_Cnt = 0;
                    }
                    break;
                case DNSSupport.Phase.Wait_Module_Table:
                    // Every complete line is read; a listed address seen twice keeps the later
                    // model string.
                    while ((Res = DNSSupport.Read_Line(MainForm, ref Rx_Buff)).Length > 0)
                    {
                        if (Res.StartsWith("NTABLE:"))
                        {
                            int Index = Res.IndexOf(',');
                            // "NTABLE:" is 7 characters, so the address is the hex text between it
                            // and the first comma, and the model string is the trimmed remainder.
                            if (Index > 7)
                                Module_Table[S19Helpers.Hex_Int64(Res.Substring(7, Index - 7))] = Res.Substring(Index + 1).Trim();
                        }
                        else if (Res.Contains("OK"))
                        {
                            Wait_Cnt = 0;
                            Communications_Phase = Next_Phase;
                            // OK ends the list; any lines after it stay in Rx_Buff. Without OK,
                            // the timeout repeats AT+NTABLE with an emptied table.
                            break;
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_Response:
                    Res = DNSSupport.Search_Response(MainForm, ref Rx_Buff, "UCAST:");
                    // Only a confirmed echo moves on to Write_Next; other UCAST lines are consumed
                    // and ignored.
                    if (Res.Length > 0 && Write_Confirmed(Res))
                    {
                        Wait_Cnt = 0;
                        Communications_Phase = Next_Phase;
                    }
                    break;
                default:
                    while (DNSSupport.Read_Line(MainForm, ref Rx_Buff).Length > 0) ;
                    break;
            }
        }
        /// <summary>
        /// Timer tick that drives the deploy, one step per tick and nothing while Wait_Cnt counts
        /// down. The stick handshake is DNSGraphic's: search, version query (a reply means a
        /// module, not the stick, is attached), network address, leave and join the PAN, network
        /// info. Then AT+NTABLE lists the modules, and each found module of the project gets its
        /// records written, every write confirmed by its UCAST echo.
        /// </summary>
        public void Communications_Tick()
        {
            // While a wait counts down, a call only decrements it.
            if (Wait_Cnt > 0)
                Wait_Cnt--;
            else
                switch (Communications_Phase)
                {
                    case DNSSupport.Phase.Search_Module:
                        // The count is checked before it is decremented: 30 calls try Search_DNM
                        // and the next one stops the deploy.
                        if (Search_Cnt-- <= 0)
                            Stop_Deploy("DNM Stick not found!");
                        else if (MainForm.Search_DNM())
                        {
                            // Current_Phase stays Search_Module, so Get_DNM_Local_Version sees its
                            // first entry and sets 2 tries.
                            Current_Phase = Communications_Phase;
                            Communications_Phase = Next_Phase = DNSSupport.Phase.Get_DNM_Local_Version;
                            Show_Message("Joining the DNS Network...");
                        }
                        break;
                    case DNSSupport.Phase.Get_DNM_Local_Version:
                        if (Current_Phase != Communications_Phase)
                            Retry_Cnt = 2;
                        Request("&&PELMENIX-DNM-VERS\r", 2, DNSSupport.Phase.Wait_DNM_Local_Version, DNSSupport.Phase.Error_Not_DNS_Stick, DNSSupport.Phase.Get_DNM_Local_Version_Err);
                        break;
                    case DNSSupport.Phase.Get_DNM_Local_Version_Err:
                        if (Current_Phase != Communications_Phase)
                            Retry_Cnt = 2;
                        // Both OK and spent retries go on to Send_Leave_PAN, so the handshake
                        // continues even if ATS03 is not acknowledged.
                        Request(String.Format("ATS03={0}\r", DNM_Address.ToString("X16")), 5, DNSSupport.Phase.Wait_OK, DNSSupport.Phase.Send_Leave_PAN, DNSSupport.Phase.Send_Leave_PAN);
                        break;
                    case DNSSupport.Phase.Send_Leave_PAN:
                        // Current_Phase is also Wait_Delay, so its timeout moves to Next_Phase
                        // rather than resending.
                        Communications_Phase = Current_Phase = DNSSupport.Phase.Wait_Delay;
                        Next_Phase = DNSSupport.Phase.Send_Join_PAN;
                        Send_Command("AT+DASSL\r", 10);
                        break;
                    case DNSSupport.Phase.Send_Join_PAN:
                        Communications_Phase = Current_Phase = DNSSupport.Phase.Wait_Delay;
                        Next_Phase = DNSSupport.Phase.Get_Network_Info;
                        Send_Command("AT+JN\r", 10);
                        break;
                    case DNSSupport.Phase.Get_Network_Info:
                        if (Current_Phase != Communications_Phase)
                            Retry_Cnt = 3;
                        Request("AT+N\r", 5, DNSSupport.Phase.Wait_Network_Info, DNSSupport.Phase.Get_Module_Table, DNSSupport.Phase.Error_Not_Connected);
                        break;
                    case DNSSupport.Phase.Get_Module_Table:
                        // Only on first entry: the network info is saved once and retries do not
                        // save it again.
                        if (Current_Phase != Communications_Phase)
                        {
                            // The modules get the PAN id and channel the stick joined.
                            Db.Save_Network_Address(DNM_Address, DNM_Short_Address, DNM_Channel);
                            Retry_Cnt = 3;
                            Show_Message("Searching for Data Net Modules...");
                        }
                        Module_Table.Clear();
                        Request("AT+NTABLE\r", 5, DNSSupport.Phase.Wait_Module_Table, DNSSupport.Phase.Configure_Next, DNSSupport.Phase.Error_Not_Connected);
                        // -1 makes Configure_Next assign the modules before the first one.
                        Module_Index = -1;
                        break;
                    case DNSSupport.Phase.Configure_Next:
                        if (Module_Index < 0)
                        {
                            // Modules are assigned and marked once per deploy, on the first pass.
                            Find_Modules();
                            Show_Message("Configuring Data Net Modules...");
                        }
                        // Modules not found are skipped.
                        do
                            Module_Index++;
                        while (Module_Index < Nodes.Count && Nodes[Module_Index].Device_Number == 0);

                        if (Module_Index >= Nodes.Count)
                            Finish_Deploy();
                        else
                        {
                            // Records are built fresh from the database for each module as it
                            // comes up.
                            Command_Que = Build_Records(Db, Maps.Rows[Module_Index]);
                            Data_Index = -1;
                            Set_Status(Module_Index, "Configuring");
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Write_Next;
                        }
                        break;
                    case DNSSupport.Phase.Write_Next:
                        // Each record gets its own 3 tries.
                        Retry_Cnt = 3;
                        Data_Index++;
                        // Once every record has been confirmed, the module counts as configured
                        // and the next one starts.
                        if (Data_Index < Command_Que.Count)
                            Request_Write();
                        else
                        {
                            Nodes[Module_Index].Is_Configured = true;
                            Set_Status(Module_Index, "Configured");
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Configure_Next;
                        }
                        break;
                    case DNSSupport.Phase.Write_Data:
                        // Reached only through the Wait_Response timeout; it resends the current
                        // record.
                        Request_Write();
                        break;
                    case DNSSupport.Phase.Error_Not_Connected:
                        Stop_Deploy("Can not connect to a DNS Network!");
                        break;
                    case DNSSupport.Phase.Error_Not_DNS_Stick:
                        Stop_Deploy("Connected to Data Net Module. Only DNM Stick is Supported for this Feature!");
                        break;
                    case DNSSupport.Phase.Wait_DNM_Local_Version:
                    case DNSSupport.Phase.Wait_Network_Info:
                    case DNSSupport.Phase.Wait_Module_Table:
                    case DNSSupport.Phase.Wait_Response:
                    case DNSSupport.Phase.Wait_OK:
                        // Timeout: control returns to the phase that sent the command, which
                        // retries or moves to its error phase.
                        Communications_Phase = Current_Phase;
                        break;
                    case DNSSupport.Phase.Wait_Delay:
                        // A delay phase moves on whether or not a reply came.
                        Communications_Phase = Next_Phase;
                        break;
                }
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Designer
        /// <summary>
        /// The grid's column order fixes the cell indexes used elsewhere: Cells[3] is Address and
        /// Cells[4] is Status. Stop starts out disabled until Set_Buttons enables it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.labelTitle = new Label();
            this.labelMessage = new Label();
            this.dataGridModules = new DataGridView();
            this.LocationName = new DataGridViewTextBoxColumn();
            this.Unit = new DataGridViewTextBoxColumn();
            this.ModelNumber = new DataGridViewTextBoxColumn();
            this.Address = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.buttonStart = new Button();
            this.buttonStop = new Button();
            ((ISupportInitialize)this.dataGridModules).BeginInit();
            base.SuspendLayout();
            this.labelTitle.BackColor = Color.FromArgb(0xdd, 0xdd, 200);
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelTitle.ForeColor = Color.FromArgb(0xb1, 0, 0);
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(0x251, 0x23);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Configure Data Net Modules";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMessage.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelMessage.Location = new Point(4, 0x26);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(0x24a, 0x2e);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.dataGridModules.AllowUserToAddRows = false;
            this.dataGridModules.AllowUserToDeleteRows = false;
            this.dataGridModules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridModules.BackgroundColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style.SelectionBackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style.SelectionForeColor = Color.FromArgb(0xb1, 0, 0);
            this.dataGridModules.ColumnHeadersDefaultCellStyle = style;
            this.dataGridModules.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridModules.Columns.AddRange(new DataGridViewColumn[] { this.LocationName, this.Unit, this.ModelNumber, this.Address, this.Status });
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style2.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style2.SelectionBackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style2.SelectionForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.dataGridModules.DefaultCellStyle = style2;
            this.dataGridModules.GridColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            this.dataGridModules.Location = new Point(4, 0x58);
            this.dataGridModules.Name = "dataGridModules";
            this.dataGridModules.ReadOnly = true;
            this.dataGridModules.RowHeadersVisible = false;
            this.dataGridModules.Size = new Size(0x24a, 0x14e);
            this.dataGridModules.TabIndex = 2;
            this.LocationName.HeaderText = "Location";
            this.LocationName.Name = "LocationName";
            this.LocationName.ReadOnly = true;
            this.LocationName.Width = 150;
            this.Unit.HeaderText = "Unit";
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.Width = 50;
            this.ModelNumber.HeaderText = "Model #";
            this.ModelNumber.Name = "ModelNumber";
            this.ModelNumber.ReadOnly = true;
            this.ModelNumber.Width = 90;
            this.Address.HeaderText = "Address";
            this.Address.Name = "Address";
            this.Address.ReadOnly = true;
            this.Address.Width = 170;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.buttonStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonStart.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonStart.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonStart.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonStart.Location = new Point(4, 0x1ad);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(140, 0x2e);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "&Start";
            this.buttonStart.UseVisualStyleBackColor = false;
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            this.buttonStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonStop.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonStop.Enabled = false;
            this.buttonStop.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonStop.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonStop.Location = new Point(0x9f, 0x1ad);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new Size(140, 0x2e);
            this.buttonStop.TabIndex = 4;
            this.buttonStop.Text = "S&top";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new EventHandler(this.buttonStop_Click);
            base.AutoScaleDimensions = new SizeF(11f, 23f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            base.Controls.Add(this.buttonStop);
            base.Controls.Add(this.buttonStart);
            base.Controls.Add(this.dataGridModules);
            base.Controls.Add(this.labelMessage);
            base.Controls.Add(this.labelTitle);
            this.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.Name = "DNSDeploy";
            base.Size = new Size(0x251, 490);
            ((ISupportInitialize)this.dataGridModules).EndInit();
            base.ResumeLayout(false);
        }
        #endregion
    }
}
