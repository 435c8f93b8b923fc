/*
 * Runs diagnostics on one Data Net Module over the main form's serial port: it writes the
 * project's network settings, writes a firmware image, or reads or zeroes two statistics records.
 * A timer calls Communications_Tick, a phase machine that waits for the main form's Search_DNM,
 * then either uses a module that answers the version query directly or sets up the stick and joins
 * the project's network, and then sends the mode's queued commands one at a time. DataReceived
 * checks each reply against the phase being waited on. On success it moves Communications_Phase to
 * Next_Phase; otherwise it moves it back to Current_Phase, while Wait_Cnt and Retry_Cnt limit how
 * long and how often a command is tried. A mode starts only after Cancel_Diagnostic_Mode clears
 * Mode_Done, its command list is built when the link reaches Done_Read, and MainForm must be set
 * before the first tick, since the tick dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace VELVETO
{
    /**
     * @class DNSDiagnostics
     * @details Programs, updates and checks one Data Net Module through the DNM stick, or a module
     * connected directly to the USB port.
     * */
    public class DNSDiagnostics : UserControl
    {
        #region Public Properties
        /// <summary>
        /// Write-only; setting it also loads the project's addresses and module list at once, so
        /// the list is ready before the page is first shown.
        /// </summary>
        public DNS_Main MainForm
        {
            set
            {
                Main_Form = value;
                Load_Modules();
            }
        }
        /// <summary>
        /// Idle stops a long mode; a mode stopped before it finished reports where it stopped.
        /// </summary>
        public DNSSupport.DNM_Diagnostic_Mode Diagnostic_Mode
        {
            // Setting a non-Idle mode does not start it: Mode_Done stays as it was, and only
            // Cancel_Diagnostic_Mode clears it so that Done_Read builds and runs the queue.
            set
            {
                if (value == DNSSupport.DNM_Diagnostic_Mode.Idle && Mode != value && !Mode_Done)
                {
                    Mode_Done = true;
                    // For example, 12 confirmed records out of a queue of 40 gives "Cancelled
                    // after 12 of 40 records."; a monitor mode, whose queue holds a single read,
                    // gives "Stopped.".
                    Result_Text = Command_Que.Count > 1 ? String.Format("Cancelled after {0} of {1} records.", Progress, Command_Que.Count) : "Stopped.";
                }
                Mode = value;
            }
        }
        public string Update_File_Name
        {
            set
            {
                // Show_Message reads File_Name only while Mode is Updating, so it must be stored
                // first.
                File_Name = value;
                Show_Message();
                // A file chosen while updating restarts the update with it.
                if (Mode == DNSSupport.DNM_Diagnostic_Mode.Updating)
                    Cancel_Diagnostic_Mode();
            }
        }
        #endregion
        #region Private Class Properties
        /// <summary>
        /// Every serial call and database load goes through this; Load_Modules returns early while
        /// it is null.
        /// </summary>
        private DNS_Main Main_Form;
        private DNSSupport.DNM_Diagnostic_Mode Mode = DNSSupport.DNM_Diagnostic_Mode.Idle;
        private string File_Name = "";

        /// <summary>
        /// Commands of the running mode, built by Build_Command_List and indexed by Data_Index.
        /// </summary>
        private List<string> Command_Que = new List<string>();
        /// <summary>
        /// Position in Command_Que of the command being sent; Done_Read sets it to -1 so that
        /// Read_Next's increment starts at 0.
        /// </summary>
        private int Data_Index;
        /// <summary>
        /// The phase the tick and DataReceived act on; in a wait phase it is the phase waiting for
        /// a reply.
        /// </summary>
        private DNSSupport.Phase Communications_Phase;
        /// <summary>
        /// Where a wait phase returns on timeout or on a reply that does not confirm; entering a
        /// phase that differs from it also reloads that phase's Retry_Cnt.
        /// </summary>
        private DNSSupport.Phase Current_Phase;
        /// <summary>
        /// Where a wait phase goes once its reply has arrived.
        /// </summary>
        private DNSSupport.Phase Next_Phase;
        /// <summary>
        /// Ticks left before Communications_Tick acts again; Send_Command sets it as the reply
        /// timeout, and DataReceived zeroes it so the next tick moves on at once.
        /// </summary>
        private int Wait_Cnt;
        /// <summary>
        /// Sends left for the current handshake command or queued record.
        /// </summary>
        private int Retry_Cnt;
        /// <summary>
        /// Passed by reference to DNSSupport.Search_Response and emptied, together with the port's
        /// input buffer, on each send.
        /// </summary>
        private String Rx_Buff = "";

        /// <summary>
        /// A module that answered the version query is connected directly: it takes the $R- and $W-
        /// commands without the stick's unicast prefix.
        /// </summary>
        private bool Direct;
        /// <summary>
        /// Used only in the Programming message and the configuration records.
        /// </summary>
        private string Project_Name = "";
        /// <summary>
        /// These three come from the first row of the address table and are zero when the table is
        /// empty; Network_Address is also the value the stick's +N= reply must match.
        /// </summary>
        private Int64 Network_Address;
        private int Short_Address;
        private int Channel;
        /// <summary>
        /// Parsed from the module box on each build; only used when sending through the stick.
        /// </summary>
        private Int64 Module_Address;
        /// <summary>
        /// Parallel to comboBoxModule.Items: both are cleared and filled together, so SelectedIndex
        /// indexes the unit of the chosen entry.
        /// </summary>
        private List<int> Module_Units = new List<int>();

        /// <summary>
        /// Set by DataReceived and shown by Communications_Tick.
        /// </summary>
        private bool Mode_Done = true;
        /// <summary>
        /// Number of commands confirmed so far, Data_Index + 1 of the last confirmed one.
        /// </summary>
        private int Progress;
        /// <summary>
        /// Formatted counters of the last statistics reply, shown after Result_Text in labelResult.
        /// </summary>
        private string Statistics = "";
        private string Result_Text = "";
        private string Connection_Text = "Searching for the DNM stick...";

        /// <summary>
        /// Labels for the four counters of the record at 0x3B80; Format_Statistics picks Code_Names
        /// instead only for a reply at 0x3B90.
        /// </summary>
        private static readonly string[] Point_Names = { "Messages received", "Replies sent", "Bad records", "I/O polls" };
        /// <summary>
        /// The fourth code counter is shown as hex rather than as a number.
        /// </summary>
        private static readonly string[] Code_Names = { "Memory writes", "Flash writes", "Resets", "Firmware checksum" };

        private Label labelTitle;
        private Label labelConnection;
        private Label labelModule;
        private ComboBox comboBoxModule;
        private Label labelMessage;
        private ProgressBar progressBarDiagnostic;
        private Label labelResult;
        private Button buttonCancel;
        #endregion
        #region Initialization
        public DNSDiagnostics()
        {
            InitializeComponent();
            // Starts in Search_Module with Current_Phase equal to it, so the first tick looks for
            // the port and later entry checks see a change of phase.
            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Search_Module;
            Show_Message();
            Show_Cancel_Button(false);
        }
        private void DNSDiagnostics_VisibleChanged(object sender, EventArgs e)
        {
            // Reloads each time the page becomes visible; hiding it does nothing.
            if (Visible)
                Load_Modules();
        }
        /// <summary>
        /// Loads the project's network address and the modules that have a radio address; each
        /// showing loads them again, since the project may have changed while the page was hidden.
        /// </summary>
        private void Load_Modules()
        {
            // Nothing can be loaded until both the main form and its database exist.
            if (Main_Form == null || Main_Form.DNS_Db == null)
                return;
            try
            {
                DataTable Addr_Table = new DataTable();
                DataTable Loc_Table = new DataTable();
                DataTable Map_Table = new DataTable();
                Main_Form.DNS_Db.Load_Network_Addresses(ref Addr_Table);
                Main_Form.DNS_Db.Load_Locations(ref Loc_Table);
                Main_Form.DNS_Db.Load_DNM_Map(ref Map_Table);
                Project_Name = Main_Form.DNS_Db.Project_Name;
                Network_Address = 0;
                Short_Address = 0;
                Channel = 0;
                // Only the first address row is used; the zeros above remain when there is none.
                if (Addr_Table.Rows.Count > 0)
                {
                    Network_Address = DataBaseHelper.GetInt64(Addr_Table.Rows[0], "Network_Address");
                    Short_Address = DataBaseHelper.GetInt32(Addr_Table.Rows[0], "Short_Address");
                    Channel = DataBaseHelper.GetInt32(Addr_Table.Rows[0], "Channel");
                }
                // Maps Location_ID to its name; for a duplicate ID the last row wins.
                Dictionary<long, string> Names = new Dictionary<long, string>();
                foreach (DataRow Row in Loc_Table.Rows)
                    Names[DataBaseHelper.GetInt64(Row, "Location_ID")] = DataBaseHelper.GetString(Row, "Location");

                // The list and Module_Units are cleared together to keep their indexes aligned.
                comboBoxModule.Items.Clear();
                Module_Units.Clear();
                foreach (DataRow Row in Map_Table.Rows)
                {
                    long Addr = DataBaseHelper.GetInt64(Row, "Device_Address");
                    // Map rows without a radio address get no entry at all, in either list.
                    if (Addr == 0)
                        continue;
                    string Name;
                    // A location that is missing leaves Name null, which String.Format writes as
                    // empty.
                    Names.TryGetValue(DataBaseHelper.GetInt64(Row, "Location_ID"), out Name);
                    int Unit = DataBaseHelper.GetInt32(Row, "Unit");
                    // E.g. address 0x1F, location "Kitchen" and unit 2 gives "000000000000001F
                    // Kitchen, unit 2"; Build_Command_List takes the text before the first space
                    // as the hex address, so the address must stay first.
                    comboBoxModule.Items.Add(String.Format("{0} {1}, unit {2}", Addr.ToString("X16"), Name, Unit));
                    Module_Units.Add(Unit);
                }
                // The first entry is selected only when the box shows no text.
                if (comboBoxModule.Items.Count > 0 && comboBoxModule.Text.Length == 0)
                    comboBoxModule.SelectedIndex = 0;
                Show_Message();
            }
            catch (Exception E)
            {
                // Failures are only logged, and the list may be left partly filled.
                Console.WriteLine("DNSDiagnostics: " + E.Message);
            }
        }
        #endregion
        #region Public Methods
        public void Show_Message()
        {
            // The text follows Mode at the time of the call; the Diagnostic_Mode setter does not
            // call this.
            switch (Mode)
            {
                case DNSSupport.DNM_Diagnostic_Mode.Programming:
                    labelMessage.Text = "Programming the Data Net Module with the network and the name of project " + Project_Name + ".";
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Updating:
                    labelMessage.Text = "Updating the firmware of the Data Net Module from: " + File_Name;
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Monitor_Point_Statistics:
                    labelMessage.Text = "Monitoring the point statistics of the Data Net Module.";
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Monitor_Code_Statistics:
                    labelMessage.Text = "Monitoring the code statistics of the Data Net Module.";
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Normalize_Point_Statistics:
                    labelMessage.Text = "Resetting the point statistics of the Data Net Module.";
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Normalize_Code_Statistics:
                    labelMessage.Text = "Resetting the code statistics of the Data Net Module.";
                    break;
                default:
                    labelMessage.Text = "Choose the module, then a diagnostic on the ribbon: program the module, update its firmware, or monitor or reset its statistics.";
                    break;
            }
        }
        public void Show_Cancel_Button(bool Show)
        {
            // Restores "Cancel", since Show_Progress changes it to "Done" when a mode ends.
            buttonCancel.Text = "Cancel";
            buttonCancel.Visible = Show;
            // The module can be changed only between modes.
            comboBoxModule.Enabled = !Show;
        }
        /// <summary>
        /// Called as a long mode starts: whatever ran before is dropped, and the mode starts from
        /// its beginning once the link is up.
        /// </summary>
        public void Cancel_Diagnostic_Mode()
        {
            // Clearing Mode_Done is what lets Done_Read start the mode.
            Mode_Done = false;
            Progress = 0;
            Statistics = "";
            Result_Text = "";
            Command_Que.Clear();
            // Only the transfer phases are interrupted: jumping to Done_Read with no wait makes
            // the next tick rebuild the queue and send from the first record. A handshake still in
            // progress keeps going, and the mode starts when it reaches Done_Read.
            if (Communications_Phase == DNSSupport.Phase.Read_Next || Communications_Phase == DNSSupport.Phase.Read_Data ||
                Communications_Phase == DNSSupport.Phase.Wait_Response)
            {
                Wait_Cnt = 0;
                Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
            }
            // Refreshes the page at once with the cleared result and empty bar.
            Show_Progress();
        }
        /// <summary>
        /// Forces a USB Data Net Module to be connected.
        /// </summary>
        public void Connect_Via_USB()
        {
            // Restarts the whole handshake; Direct is found again by the version query.
            // Current_Phase and Next_Phase are left alone, since Search_Module sets them when it
            // succeeds.
            Wait_Cnt = 0;
            Direct = false;
            Connection_Text = "Searching for the DNM stick...";
            Communications_Phase = DNSSupport.Phase.Search_Module;
        }
        /// <summary>
        /// Lays the firmware file into an image of the module's memory as the MC9S08DZ128 maps it,
        /// erased flash reading FF, and returns one S3 record for each 16-byte row the file
        /// touches, in address order.
        /// </summary>
        public static List<string> Build_Firmware_Records(string[] S19_Lines)
        {
            // A 0x20000-byte image with one flag per 16-byte row, 8192 rows.
            byte[] Image = new byte[0x20000];
            bool[] Rows = new bool[Image.Length / 16];
            List<string> Records = new List<string>();

            // Bytes of a touched row that the file does not fill are sent as FF.
            for (int i = 0; i < Image.Length; i++)
                Image[i] = 0xFF;
            foreach (string Line in S19_Lines)
            {
                // Only good S1, S2 and S3 lines for which To_MC9S08DZ128 returns true are used;
                // other record types and bad lines are skipped.
                S19Helpers S19 = new S19Helpers(Line.Trim());
                if (S19.S19_Good && (S19.S19_Type == "S1" || S19.S19_Type == "S2" || S19.S19_Type == "S3") && S19.To_MC9S08DZ128())
                {
                    S19.Fill_Byte_Array(Image);
                    // Flags every row the record's bytes fall in, stopping at the end of the
                    // image. E.g. Address 0x1234 with Length 20 covers 0x1234 to 0x1247, which
                    // flags rows 0x123 and 0x124.
                    for (int A = S19.Address; A < S19.Address + S19.Length && A < Image.Length; A++)
                        Rows[A / 16] = true;
                }
            }
            // Rows come out in ascending order, each as 32 hex digits at address R * 16; e.g. row
            // 0x124 becomes a record at 0x1240. BitConverter's dashes are removed first.
            for (int R = 0; R < Rows.Length; R++)
            {
                if (Rows[R])
                    Records.Add(S19Helpers.Build_S19_Data("S3", BitConverter.ToString(Image, R * 16, 16).Replace("-", ""), R * 16));
            }
            // The list is empty when the file holds no usable data lines.
            return Records;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Fills Command_Que for the mode. A mode that cannot start leaves it empty with the
        /// reason in Result_Text.
        /// </summary>
        private void Build_Command_List()
        {
            // When the method returns early, the queue stays empty, so Done_Read sets Mode_Done
            // and the reason left in Result_Text is what the page shows.
            Command_Que.Clear();
            // Through the stick, each command is wrapped as "AT+UCAST:<address in 16 hex digits>="
            // followed by the command; a direct module gets it bare.
            string Prefix = "";
            int Unit = 1;
            if (!Direct)
            {
                // Text up to the first space, so both a list entry and a typed bare address work;
                // e.g. "000000000000001F Kitchen, unit 2" gives "000000000000001F", parsed as
                // 0x1F.
                string Addr = comboBoxModule.Text.Trim();
                if (Addr.IndexOf(' ') > 0)
                    Addr = Addr.Substring(0, Addr.IndexOf(' '));
                if (!Int64.TryParse(Addr, NumberStyles.HexNumber, null, out Module_Address) || Module_Address == 0)
                {
                    Result_Text = "Enter the radio address of the module (16 hex digits).";
                    return;
                }
                Prefix = "AT+UCAST:" + Module_Address.ToString("X16") + "=";
            }
            // A typed address with no selection keeps unit 1.
            if (comboBoxModule.SelectedIndex >= 0)
                Unit = Module_Units[comboBoxModule.SelectedIndex];

            List<string> Records = new List<string>();
            switch (Mode)
            {
                case DNSSupport.DNM_Diagnostic_Mode.Programming:
                    // The configuration records come from DNSDeploy and are queued as writes
                    // below.
                    Records = DNSDeploy.Build_Config_Records(Project_Name, Network_Address, Short_Address, Channel, Unit);
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Updating:
                    if (!File.Exists(File_Name))
                    {
                        Result_Text = "Choose the firmware file (.s19) on the ribbon.";
                        return;
                    }
                    Records = Build_Firmware_Records(File.ReadAllLines(File_Name));
                    // The queue stays empty, so the mode ends with this text.
                    if (Records.Count == 0)
                        Result_Text = "The firmware file holds no records for this module.";
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Monitor_Point_Statistics:
                    // A monitor mode queues a single read. Reply_Confirms compares the reply's
                    // address with the first four hex digits after "$R-", here 0x3B80.
                    Command_Que.Add(Prefix + "$R-3B8010\r");
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Monitor_Code_Statistics:
                    Command_Que.Add(Prefix + "$R-3B9010\r");
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Normalize_Point_Statistics:
                    // 32 zero digits write 16 zero bytes at the address the matching monitor mode
                    // reads.
                    Records.Add(S19Helpers.Build_S19_Data("S3", new string('0', 32), 0x3B80));
                    break;
                case DNSSupport.DNM_Diagnostic_Mode.Normalize_Code_Statistics:
                    Records.Add(S19Helpers.Build_S19_Data("S3", new string('0', 32), 0x3B90));
                    break;
            }
            // Every record becomes a "$W-" write ending in a carriage return. Monitor modes leave
            // Records empty, since their read is already queued.
            foreach (string Rec in Records)
                Command_Que.Add(Prefix + "$W-" + Rec + "\r");
        }
        private void Send_Command(string Cmd)
        {
            // The default timeout is 5 ticks.
            Send_Command(Cmd, 5);
        }
        private void Send_Command(string Cmd, int Dly)
        {
            try
            {
                // Old input is dropped before sending, so the reply search sees only text that
                // follows this command.
                Main_Form.serialPortDNM.DiscardInBuffer();
                Rx_Buff = "";
                // Set before the send, so a fast reply that zeroes Wait_Cnt is not followed by a
                // reset to the full delay. A Dly of 5 makes the tick skip five ticks and treat the
                // sixth as a timeout.
                Wait_Cnt = Dly;
                Main_Form.Send_String(Cmd);
            }
            catch (Exception E)
            {
                Console.WriteLine("Send_Command: " + E.Message);
                // A send that throws restarts the handshake from the port search.
                Connect_Via_USB();
            }
        }
        /// <summary>
        /// Sends Command_Que[Data_Index], spending one of its retries. With none left the mode
        /// ends with the module's failure.
        /// </summary>
        private void Request_RDNM_Data()
        {
            // Read_Next loads 3 retries per command. For example, a record with no confirmation is
            // sent three times; the fourth time through Read_Data finds none left and ends the
            // mode with "The module did not confirm record 5 of 40.".
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                // On confirmation DataReceived goes to Read_Next for the next command; on timeout
                // or mismatch it goes to Read_Data, which sends the same command again.
                Next_Phase = DNSSupport.Phase.Read_Next;
                Current_Phase = DNSSupport.Phase.Read_Data;
                Communications_Phase = DNSSupport.Phase.Wait_Response;
                Send_Command(Command_Que[Data_Index]);
            }
            else
            {
                Mode_Done = true;
                Result_Text = String.Format("The module did not confirm record {0} of {1}.", Data_Index + 1, Command_Que.Count);
                Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
            }
        }
        /// <summary>
        /// A reply confirms a write when it holds the written bytes at the written address, and a
        /// read when it is for the address read.
        /// </summary>
        private bool Reply_Confirms(S19Helpers Reply, string Cmd)
        {
            // A command with "$W-" is a write: the record after the marker is parsed again and
            // compared with the reply on address and data. Anything else is treated as a read.
            int W = Cmd.IndexOf("$W-");
            // A reply that does not parse never confirms, so the command is sent again.
            if (!Reply.S19_Good)
                return false;
            if (W >= 0)
            {
                S19Helpers Sent = new S19Helpers(Cmd.Substring(W + 3));
                return Reply.Address == Sent.Address && Reply.Data_String == Sent.Data_String;
            }
            return Reply.Address == S19Helpers.Hex_Int32(Cmd.Substring(Cmd.IndexOf("$R-") + 3, 4));
        }
        private void Show_Progress()
        {
            labelConnection.Text = Connection_Text;
            // Keeps the range at least 1 when the queue is empty, for example when idle or when a
            // mode could not start.
            progressBarDiagnostic.Maximum = Math.Max(1, Command_Que.Count);
            // Clamped because ProgressBar throws when Value is above Maximum.
            progressBarDiagnostic.Value = Math.Min(Progress, progressBarDiagnostic.Maximum);
            labelResult.Text = Result_Text + Statistics;
            // Once a mode has ended, the button reads "Done"; it still sets Idle when clicked.
            if (Mode_Done && Mode != DNSSupport.DNM_Diagnostic_Mode.Idle)
                buttonCancel.Text = "Done";
        }
        /// <summary>
        /// The four 32-bit counters of a statistics record, one line each.
        /// </summary>
        private string Format_Statistics(S19Helpers Reply)
        {
            // Only a reply at 0x3B90 uses the code names.
            string[] Names = Reply.Address == 0x3B90 ? Code_Names : Point_Names;
            string Res = "";
            // Each counter is 8 hex digits (32 bits); a shorter data string stops early. E.g. 20
            // digits give two lines, and a first counter of "0000000A" reads "Messages received:
            // 10".
            for (int i = 0; i < 4 && i * 8 + 8 <= Reply.Data_String.Length; i++)
            {
                string Hex = Reply.Data_String.Substring(i * 8, 8);
                Res += "\n" + Names[i] + ": " + (i == 3 && Names == Code_Names ? Hex : ((uint)S19Helpers.Hex_Int32(Hex)).ToString());
            }
            return Res;
        }
        #endregion
        #region Events
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Both Cancel and Done hand Idle to the main form's Set_Diagnostic_Mode.
            Main_Form.Set_Diagnostic_Mode(DNSSupport.DNM_Diagnostic_Mode.Idle);
        }
        /// <summary>
        /// Data Received from the Serial Port; e is null when the main form's timer calls it.
        /// </summary>
        public void DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Only the wait phases read input; in any other phase incoming data waits until the
            // next send discards it.
            switch (Communications_Phase)
            {
                case DNSSupport.Phase.Wait_Response:
                    {
                        // The first four characters of the match are skipped before parsing the
                        // record.
                        String Res = DNSSupport.Search_Response(Main_Form, ref Rx_Buff, "$Y- ");
                        // A reply that arrives after the mode was cancelled is dropped.
                        if (Res.Length > 0 && !Mode_Done && Data_Index >= 0 && Data_Index < Command_Que.Count)
                        {
                            S19Helpers Reply = new S19Helpers(Res.Substring(4));
                            // Zeroed so the next tick acts at once on either outcome.
                            Wait_Cnt = 0;
                            if (Reply_Confirms(Reply, Command_Que[Data_Index]))
                            {
                                Progress = Data_Index + 1;
                                // Write confirmations at these addresses count too. After a reset,
                                // the echoed zeros therefore show every counter as 0 after
                                // "Statistics reset:".
                                if (Reply.Address == 0x3B80 || Reply.Address == 0x3B90)
                                    Statistics = Format_Statistics(Reply);
                                // Next_Phase is Read_Next, so a confirmation advances to the next
                                // command; the else branch returns to Read_Data, which sends the
                                // command again.
                                Communications_Phase = Next_Phase;
                            }
                            else
                                Communications_Phase = Current_Phase;
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_DNM_Local_Version:
                    {
                        String Res = DNSSupport.Search_Response(Main_Form, ref Rx_Buff, "5022-");
                        if (Res.Length > 0)
                        {
                            // Any reply to the version query marks a direct module. Next_Phase is
                            // Done_Read, so the stick's network join is skipped.
                            Direct = true;
                            Connection_Text = "Connected to the Data Net Module " + Res;
                            Wait_Cnt = 0;
                            Communications_Phase = Next_Phase;
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_Network_Info:
                    {
                        String Res = DNSSupport.Search_Response(Main_Form, ref Rx_Buff, "+N=");
                        // The network address is the text after the last comma, read as hex.
                        // "NoPAN", a missing comma or another network is not accepted, so the wait
                        // times out and AT+N is sent again.
                        int Index = Res.LastIndexOf(',');
                        if (!Res.Contains("NoPAN") && Index > 0 && S19Helpers.Hex_Int64(Res.Substring(Index + 1)) == Network_Address)
                        {
                            Connection_Text = "Connected to the DNM stick on network " + Network_Address.ToString("X16");
                            Wait_Cnt = 0;
                            Communications_Phase = Next_Phase;
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_OK:
                    if (DNSSupport.Search_Response(Main_Form, ref Rx_Buff, "OK").Length > 0)
                    {
                        // Advances after a two-tick pause.
                        Wait_Cnt = 2;
                        Communications_Phase = Next_Phase;
                    }
                    break;
                case DNSSupport.Phase.Wait_Delay:
                    // "JPAN:" only shortens the wait: without it the tick still moves to
                    // Next_Phase once the send's delay has run out.
                    if (DNSSupport.Search_Response(Main_Form, ref Rx_Buff, "JPAN:").Length > 0)
                    {
                        Wait_Cnt = 2;
                        Communications_Phase = Next_Phase;
                    }
                    break;
            }
        }
        /// <summary>
        /// Timer tick that drives all the communications: the handshake of DNSGraphic, except
        /// that a module answering the version query is used directly, then the commands of the
        /// mode. Statistics are read again every few ticks until the mode is cancelled.
        /// </summary>
        public void Communications_Tick()
        {
            // Each tick either counts down or acts on the phase, never both.
            if (Wait_Cnt > 0)
                Wait_Cnt--;
            else
                switch (Communications_Phase)
                {
                    case DNSSupport.Phase.Search_Module:
                        if (Main_Form.Search_DNM())
                        {
                            // Recording Search_Module as Current_Phase makes Get_DNM_Local_Version
                            // see a new phase and load its retries.
                            Current_Phase = Communications_Phase;
                            Communications_Phase = Next_Phase = DNSSupport.Phase.Get_DNM_Local_Version;
                        }
                        break;
                    case DNSSupport.Phase.Get_DNM_Local_Version:
                        // First entry into the phase loads its retry count; later passes through
                        // it spend retries.
                        if (Current_Phase != Communications_Phase)
                        {
                            Current_Phase = Communications_Phase;
                            Retry_Cnt = 2;
                        }
                        if (Retry_Cnt > 0)
                        {
                            Retry_Cnt--;
                            Next_Phase = DNSSupport.Phase.Done_Read;
                            Communications_Phase = DNSSupport.Phase.Wait_DNM_Local_Version;
                            // Two sends with a two-tick timeout each; if neither is answered, the
                            // stick path follows.
                            Send_Command("&&PELMENIX-DNM-VERS\r", 2);
                        }
                        else
                            Communications_Phase = DNSSupport.Phase.Get_DNM_Local_Version_Err;
                        break;
                    case DNSSupport.Phase.Get_DNM_Local_Version_Err:
                        // No version reply: a DNM stick, which joins the project's network.
                        if (Current_Phase != Communications_Phase)
                        {
                            Current_Phase = Communications_Phase;
                            Retry_Cnt = 2;
                        }
                        if (Retry_Cnt > 0)
                        {
                            Retry_Cnt--;
                            // The OK goes on to the leave command; if both sends fail, the leave
                            // is sent anyway.
                            Next_Phase = DNSSupport.Phase.Send_Leave_PAN;
                            Communications_Phase = DNSSupport.Phase.Wait_OK;
                            Send_Command(String.Format("ATS03={0}\r", Network_Address.ToString("X16")));
                        }
                        else
                            Communications_Phase = DNSSupport.Phase.Send_Leave_PAN;
                        break;
                    case DNSSupport.Phase.Send_Leave_PAN:
                        // Current_Phase is set to Wait_Delay so that later phases see a change on
                        // entry. Wait_Delay leaves through Next_Phase whether or not its reply
                        // arrives.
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
                        {
                            Current_Phase = Communications_Phase;
                            // Three network queries; if none matches the project's network, the
                            // search starts again.
                            Retry_Cnt = 3;
                        }
                        if (Retry_Cnt > 0)
                        {
                            Retry_Cnt--;
                            Next_Phase = DNSSupport.Phase.Done_Read;
                            Communications_Phase = DNSSupport.Phase.Wait_Network_Info;
                            Send_Command("AT+N\r");
                        }
                        else
                            Communications_Phase = DNSSupport.Phase.Error_Not_Connected;
                        break;
                    case DNSSupport.Phase.Error_Not_Connected:
                        // The text remains while the search runs again.
                        Connection_Text = "Can not connect to the DNS Network " + Network_Address.ToString("X16") + "; trying again.";
                        Communications_Phase = DNSSupport.Phase.Search_Module;
                        break;
                    case DNSSupport.Phase.Done_Read:
                        // The link is up: a long mode that has not finished starts (again).
                        if (!Main_Form.serialPortDNM.IsOpen)
                            Connect_Via_USB();
                        else if (Mode != DNSSupport.DNM_Diagnostic_Mode.Idle && !Mode_Done)
                        {
                            Build_Command_List();
                            // -1 so that Read_Next's increment starts at record 0.
                            Data_Index = -1;
                            // An empty queue means the mode could not start; it ends here with the
                            // reason Build_Command_List left.
                            Mode_Done = Command_Que.Count == 0;
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Read_Next;
                        }
                        break;
                    case DNSSupport.Phase.Read_Next:
                        // Reloaded for each new command.
                        Retry_Cnt = 3;
                        Data_Index++;
                        // A cancelled or finished mode stops here, before anything is sent.
                        if (Mode == DNSSupport.DNM_Diagnostic_Mode.Idle || Mode_Done)
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
                        else if (Data_Index < Command_Que.Count)
                        {
                            if (Mode == DNSSupport.DNM_Diagnostic_Mode.Updating || Mode == DNSSupport.DNM_Diagnostic_Mode.Programming)
                                Result_Text = String.Format("Writing record {0} of {1}.", Data_Index + 1, Command_Que.Count);
                            Request_RDNM_Data();
                        }
                        else
                        {
                            // End of a pass. Monitoring reads again after a pause; the other modes are done.
                            if (Mode == DNSSupport.DNM_Diagnostic_Mode.Monitor_Point_Statistics || Mode == DNSSupport.DNM_Diagnostic_Mode.Monitor_Code_Statistics)
                            {
                                // A monitor mode pauses three ticks, after which Done_Read
                                // rebuilds the queue and reads again, since Mode_Done stays false.
                                Result_Text = "Read at " + DateTime.Now.ToLongTimeString() + ":";
                                Wait_Cnt = 3;
                            }
                            else
                            {
                                Mode_Done = true;
                                // For a reset, "Statistics reset:" is followed by the zeroed
                                // counters from the confirmation.
                                Result_Text = Mode == DNSSupport.DNM_Diagnostic_Mode.Updating ? String.Format("Firmware updated: {0} records written.", Command_Que.Count) :
                                    Mode == DNSSupport.DNM_Diagnostic_Mode.Programming ? "Module programmed." : "Statistics reset:";
                            }
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
                        }
                        break;
                    case DNSSupport.Phase.Read_Data:
                        // A switch to Idle drops the resend.
                        if (Mode == DNSSupport.DNM_Diagnostic_Mode.Idle)
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
                        else
                            Request_RDNM_Data();
                        break;
                    // Timeout: Current_Phase is the phase that sent the command, so it resends
                    // while retries last and otherwise takes its fallback.
                    case DNSSupport.Phase.Wait_DNM_Local_Version:
                    case DNSSupport.Phase.Wait_Network_Info:
                    case DNSSupport.Phase.Wait_Response:
                    case DNSSupport.Phase.Wait_OK:
                        // On timeout, go back to the phase that sent the command.
                        Communications_Phase = Current_Phase;
                        break;
                    case DNSSupport.Phase.Wait_Delay:
                        // The delay phase always moves on when its delay ends.
                        Communications_Phase = Next_Phase;
                        break;
                    default:
                        // Any other phase falls back to Done_Read.
                        Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
                        break;
                }
            // The page is refreshed on every tick, including ticks spent counting down.
            Show_Progress();
        }
        #endregion
        #region Designer
        /// <summary>
        /// Creates and lays out the controls and wires the Click and VisibleChanged handlers that
        /// this class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelConnection = new System.Windows.Forms.Label();
            this.labelModule = new System.Windows.Forms.Label();
            this.comboBoxModule = new System.Windows.Forms.ComboBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBarDiagnostic = new System.Windows.Forms.ProgressBar();
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelTitle.Location = new System.Drawing.Point(20, 16);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(600, 28);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Data Net Module Diagnostics";
            // 
            // labelConnection
            // 
            this.labelConnection.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnection.Location = new System.Drawing.Point(20, 52);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.Size = new System.Drawing.Size(700, 20);
            this.labelConnection.TabIndex = 1;
            // 
            // labelModule
            // 
            this.labelModule.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModule.Location = new System.Drawing.Point(20, 84);
            this.labelModule.Name = "labelModule";
            this.labelModule.Size = new System.Drawing.Size(130, 22);
            this.labelModule.TabIndex = 2;
            this.labelModule.Text = "Module address:";
            this.labelModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxModule
            // 
            this.comboBoxModule.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxModule.Location = new System.Drawing.Point(150, 84);
            this.comboBoxModule.Name = "comboBoxModule";
            this.comboBoxModule.Size = new System.Drawing.Size(400, 24);
            this.comboBoxModule.TabIndex = 3;
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.Location = new System.Drawing.Point(20, 124);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(700, 48);
            this.labelMessage.TabIndex = 4;
            // 
            // progressBarDiagnostic
            // 
            this.progressBarDiagnostic.Location = new System.Drawing.Point(20, 180);
            this.progressBarDiagnostic.Name = "progressBarDiagnostic";
            this.progressBarDiagnostic.Size = new System.Drawing.Size(530, 24);
            this.progressBarDiagnostic.TabIndex = 5;
            // 
            // labelResult
            // 
            this.labelResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResult.Location = new System.Drawing.Point(20, 216);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(530, 110);
            this.labelResult.TabIndex = 6;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(570, 172);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(150, 40);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DNSDiagnostics
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelConnection);
            this.Controls.Add(this.labelModule);
            this.Controls.Add(this.comboBoxModule);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBarDiagnostic);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonCancel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.Name = "DNSDiagnostics";
            this.Size = new System.Drawing.Size(760, 420);
            this.VisibleChanged += new System.EventHandler(this.DNSDiagnostics_VisibleChanged);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
