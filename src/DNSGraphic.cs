/*
 * Hosts the network designer surface: a user control that wraps a DNSGrid, loads the page's
 * locations and the network address from a DNSDatabase, and talks to a locally attached Data Net
 * Module over the main form's serial port. Initialize_Page picks which panels are visible for the
 * design phase, rebuilds the Locations dictionary through Build_Locations and hands it to the
 * grid. Serial traffic is shared through fields: Send_Command clears Rx_Buff and arms Wait_Cnt,
 * the Search_Response overloads assemble incoming characters into carriage-return-terminated
 * lines, and Process_Data routes a matching reply to the module objects of every location that
 * owns the reporting module ID. The phase fields declared here are advanced by the class's tick
 * and receive handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;
using System.Collections.Generic;

namespace VELVETO
{
    /**
     * @class DNSGraphic
     * @details Provides the ability to create, view, and manage Data Net System networks.
     * */
     public partial class DNSGraphic : UserControl
    {
        #region Public Properties
        /// <summary>
        /// Index into DNSSupport.Scaling_Values, clamped to 0..Length-1 before it reaches the grid;
        /// the zoom-in button lowers it and the zoom-out button raises it. Example: with eight
        /// scaling values, setting 10 stores 7 and setting -2 stores 0, and the zoom buttons are
        /// then re-enabled or disabled to match.
        /// </summary>
        public int Zoom_Level
        {
            get { return ZoomLevel; }
            set
            {
                ZoomLevel = value;
                if (ZoomLevel < 0)
                    ZoomLevel = 0;

                if (ZoomLevel >= DNSSupport.Scaling_Values.Length)
                    ZoomLevel = DNSSupport.Scaling_Values.Length - 1;

                dnsGridLocations.Zoom_Level = ZoomLevel;
                Set_Zoom_Buttons();
            }
        }
        /// <summary>
        /// The grid does the drawing, so the tool is set there as well; the local copy only serves
        /// the getter.
        /// </summary>
        public  DNSSupport.Draw_Types   Drawing_Tool
        {
            get { return DrawingTool; }
            set
            {
                DrawingTool = value;
                dnsGridLocations.Drawing_Tool = DrawingTool;
            }
        }
        /// <summary>
        /// The database is shared with the grid; Build_Locations reads it and loads nothing while
        /// it is null.
        /// </summary>
        public  DNSDatabase Db
        { 
            get { return Local_Db; }
            set
            {
                Local_Db = value;
                dnsGridLocations.Db = value;
            }
        }
        /// <summary>
        /// No local copy is kept: the grid's Design_Phase is the only stored value, and
        /// Show_Prompts reads it from there.
        /// </summary>
        public  DNSSupport.Designer_Phase Design_Phase
        { 
            get { return dnsGridLocations.Design_Phase; }
            set
            {
                dnsGridLocations.Design_Phase = value;
            }
        }
        /// <summary>
        /// Main form that owns the serial port, the terminal echo and the module search; the serial
        /// helpers and the View setup dereference it, so it must be set before Initialize_Page runs
        /// in the View phase or any communication starts.
        /// </summary>
        public  DNS_Main Main_Form
        { 
            get { return MainForm; }
            set { MainForm = value; }
        }
        #endregion
        #region Private Class Properties
        /// <summary>
        /// Help prompts; Show_Prompts shows at most one of them, chosen by design phase and port
        /// state. ShowPrompt records whether prompts are on, so Initialize_Page can show the right
        /// one again after a phase change.
        /// </summary>
        private DNSPromptDraw       Prompt_Drawing;
        private DNSPromptGraphic    Prompt_Locations;
        private DNSPromptView       Prompt_View;
        private DNSPromptConnect    Prompt_Connect;
        private bool                ShowPrompt;

        private DNS_Main MainForm;
        private int ZoomLevel;
        /// <summary>
        /// Keyed by the location name in upper case, so two names that differ only in case collide
        /// and the second Add throws inside Build_Locations.
        /// </summary>
        public Dictionary<string, DNSLocation> Locations = new Dictionary<string, DNSLocation>();
        /// <summary>
        /// Mirror of Locations.Values rebuilt by Set_Forward_Reverse; Find_Next_Location indexes it
        /// with Location_Index while comparing against Locations.Count, so both must hold the same
        /// number of entries.
        /// </summary>
        public List<DNSLocation> Location_List = new List<DNSLocation>();
        /// <summary>
        /// Commands for the location being polled, filled by Build_Command_List and sent one per
        /// Read_Next step at position Data_Index.
        /// </summary>
        public List<string> Command_Que = new List<string>();

        private DNSSupport.Draw_Types   DrawingTool = DNSSupport.Draw_Types.Location;
        /// <summary>
        /// Pan offset of the view; Select_Location and buttonExtents_Click push it to the grid, and
        /// Zoom_Page rescales this stored copy when the level changes.
        /// </summary>
        private Rectangle               ZoomLocation;

        /// <summary>
        /// Position in Location_List used by the back and forward buttons; it is separate from
        /// Location_Index, which the polling loop uses.
        /// </summary>
        private int                     Find_Location_Index = 0;
        public DNSLocation              Current_Location;


        private DNSDatabase             Local_Db;

        /// <summary>
        /// Toggle used by Check_Connection so that the first call after switching between
        /// connecting and polling only records the switch and skips the port check.
        /// </summary>
        private bool                    Wait_For_Connection = false;
        private bool                    No_PAN = false;

        public bool                     Using_USB;
        public bool                     Read_Only;
        /// <summary>
        /// Index of the location being polled; -1 means before the first, so the next
        /// Find_Next_Location starts at 0.
        /// </summary>
        public int                      Location_Index;
        /// <summary>
        /// Index into Command_Que; set to -1 when a location is chosen so that the increment in
        /// Read_Next sends entry 0 first.
        /// </summary>
        public int                      Data_Index;
        public int                      Module_Index;
        /// <summary>
        /// Live state of the communication state machine, read and written by both
        /// Communications_Tick and DataReceived.
        /// </summary>
        public DNSSupport.Phase         Communications_Phase;
        public String                   Cmd_Sent;

        public String DNM_Model_Number;
        public String DNM_Version_Number;
        public String DNM_Project_Name;
        public String DNM_Location_Name;
        public int    DNM_UnitNumber;
        public String DNM_Security_Key;
        public int    DNM_Revision;
        public int    DNM_Deployed;
        /// <summary>
        /// Network address of the project, read from the first row of the network address table;
        /// written to the radio as 16 hex digits and compared with the address the radio reports.
        /// </summary>
        public Int64  DNM_Address;
        public int    DNM_Short_Address;
        public int    DNM_Channel;
        public Int64  DNM_Module_ID_radio;

        public Int64  ZB_Module_ID_Radio;
        public String ZB_Module_ID;
        public String ZB_Project_Name;
        /// <summary>
        /// Address parsed from the radio's network reply; zero until a reply has been parsed.
        /// </summary>
        private Int64 ZB_Address;

        /// <summary>
        /// Current_Phase is where a timed-out Wait_ phase falls back to so the request is retried;
        /// Next_Phase is where a matching reply moves on to. A tick that finds Communications_Phase
        /// different from Current_Phase treats it as a first entry and resets its retry counter.
        /// </summary>
        private DNSSupport.Phase    Current_Phase;
        private DNSSupport.Phase    Next_Phase;
        /// <summary>
        /// Ticks left before Communications_Tick acts again; Send_Command arms it with the reply
        /// timeout, and some matched replies set it to 0 or 2.
        /// </summary>
        private int                 Wait_Cnt;
        /// <summary>
        /// Attempts left for the current request; each Request_ helper spends one per send and
        /// switches to its error phase at zero.
        /// </summary>
        private int                 Retry_Cnt;
        /// <summary>
        /// Partial line of received characters, kept between calls so a reply split over several
        /// receive events is rebuilt; cleared on each carriage return and by Send_Command.
        /// </summary>
        private String              Rx_Buff;
        private String              Res_Buff;
        /// <summary>
        /// Last_Update marks the start of the current polling pass and Last_Cycle holds the length
        /// of the previous one; Process_Data passes Last_Cycle in minutes to each module's
        /// Update_Data.
        /// </summary>
        private DateTime            Last_Update;
        private TimeSpan            Last_Cycle;

        private DNSSupport.Designer_Phase Working_Phase;
        #endregion
        #region Initialization
        public DNSGraphic()
        {
            InitializeComponent();
            // The message label is laid over the grid's area so that, when shown, it takes the
            // grid's place.
            labelMessage.Location = dnsGridLocations.Location;
            labelMessage.Size = dnsGridLocations.Size;
            Working_Phase = DNSSupport.Designer_Phase.Draw;
            No_PAN = false;
        }
        /// <summary>
        /// Loads the form and the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DNSGraphic_Load(object sender, EventArgs e)
        {
            // Restores the saved zoom level through the clamping property, which also updates the
            // grid and the zoom buttons.
            Zoom_Level = DNSSupport.Get_Zoom_Level();
            // Registry flags are strings and any non-empty value means on; ShowRanges defaults to
            // off and ShowGridlines to on, and ShowRange and ShowGridlines write "1" or "" back.
            string Temp = (string)Application.UserAppDataRegistry.GetValue("ShowRanges", "");
            dnsGridLocations.Show_Ranges = (Temp.Length > 0);

            Temp = (string)Application.UserAppDataRegistry.GetValue("ShowGridlines", "1");
            dnsGridLocations.Show_Gridlines = (Temp.Length > 0);
            Set_Grid_Button(dnsGridLocations.Show_Gridlines);

            Set_Range_Button(dnsGridLocations.Show_Ranges);

            // No drawing tool is active until Initialize_Page selects Location.
            Drawing_Tool = DNSSupport.Draw_Types.None;
            Rx_Buff = "";
            // All three phase fields start at Search_Module, so the first Communications_Tick
            // looks for a module.
            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Search_Module;
            Using_USB = false;
            // Start of the first interval measured into Last_Cycle.
            Last_Update = DateTime.Now;
            Set_Zoom_Buttons();
        }
        /// <summary>
        /// Enables and Disables the Zoom Buttons on the bottom right.
        /// </summary>
        public void Set_Zoom_Buttons()
        {
            // Zoom-in is disabled at the lowest index and zoom-out at the highest, matching the
            // clamp in Zoom_Level.
            if (ZoomLevel <= 0) { buttonZoomIn.Enabled = false; }
            else { buttonZoomIn.Enabled = true; }

            if (ZoomLevel >= DNSSupport.Scaling_Values.Length - 1) { buttonZoomOut.Enabled = false; }
            else { buttonZoomOut.Enabled = true; }

            // The range warning shows at the top three levels; with eight scaling values that is
            // levels 5, 6 and 7.
            if ((ZoomLevel >= DNSSupport.Scaling_Values.Length - 3))
                labelWarnZoom.Visible = true;
            else
                labelWarnZoom.Visible = false;
        }
        /// <summary>
        /// Initializes the form and does pre-work that will be needed.
        /// </summary>
        /// <param name="Grap_Ph"></param>
        public void Initialize_Page(DNSSupport.Designer_Phase Grap_Ph)
        {
            DNM_Manager.Add_Module(DNM_Manager.ShortDescription, Local_Db);
            Working_Phase = Grap_Ph;
            dnsGridLocations.Design_Phase = Grap_Ph;

            // Each branch sets the visibility of the trash, the manager panels, the range button
            // and the grid for the phase; Draw uses the DNSManager panel, while View shows the
            // manager location button only when the grid has a manager location.
            switch (Grap_Ph)
            {
                case DNSSupport.Designer_Phase.Draw:
                    {
                        labelMessage.Visible = false;
                        pictureBoxTrash.Visible = true;
                        labelTrash.Visible = true;
                        dnsLocationManager.Visible = false;
                        dnsManager.Visible = true;
                        labelManager.Visible = false;
                        buttonShowRange.Visible = false;
                        labelWarnZoom.Visible = false;
                        dnsGridLocations.Visible = true;

                        if(ShowPrompt)
                            Show_Prompts();
                    }
                    break;
                case DNSSupport.Designer_Phase.View:
                    pictureBoxTrash.Visible = false;
                    labelTrash.Visible = false;
                    // View needs deployed modules; when Update_Deployed reports false the grid is
                    // hidden and the message label fills the control instead.
                    if (MainForm.DNS_Db.Update_Deployed())
                    {
                        labelMessage.Visible = false;
                        if (dnsGridLocations.Manager_Location != null)
                        {
                            dnsLocationManager.Visible = true;
                            dnsManager.Visible = false;
                            labelManager.Visible = true;
                        }
                        buttonShowRange.Visible = true;
                        labelWarnZoom.Visible = ZoomLevel < DNSSupport.Scaling_Values.Length - 1 ? false : true;
                        dnsGridLocations.Visible = true;

                        if(ShowPrompt)
                            Show_Prompts();

                        // With the serial port closed, Connect_Via_USB resets the communication
                        // phase to Search_Module so the tick starts looking for a module.
                        if(!MainForm.serialPortDNM.IsOpen)
                            Connect_Via_USB();
                    }
                    else
                    {
                        labelMessage.Text = "Data Net Modules Not Deployed!";
                        labelMessage.Visible = true;
                        labelMessage.Dock = DockStyle.Fill;
                        dnsLocationManager.Visible = false;
                        dnsManager.Visible = false;
                        labelManager.Visible = false;
                        buttonShowRange.Visible = false;
                        labelWarnZoom.Visible = false;
                        dnsGridLocations.Visible = false;
                    }
                    break;
                default:
                    labelMessage.Visible = false;
                    pictureBoxTrash.Visible = true;
                    labelTrash.Visible = true;
                    dnsLocationManager.Visible = false;
                    dnsManager.Visible = true;
                    labelManager.Visible = false;
                    buttonShowRange.Visible = true;
                    labelWarnZoom.Visible = ZoomLevel < DNSSupport.Scaling_Values.Length - 1 ? false : true;
                    dnsGridLocations.Visible = true;

                    if(ShowPrompt)
                        Show_Prompts();

                    break;
            }

            // Runs on the Locations loaded by an earlier call; Build_Locations repeats it once the
            // dictionary has been reloaded.
            Set_Forward_Reverse();

            // Recomputes the zoom buttons and the zoom warning from ZoomLevel after the branch
            // settings above.
            Set_Zoom_Buttons();
            dnsGridLocations.Read_Only = Read_Only;
            Drawing_Tool = DNSSupport.Draw_Types.Location;
            // Locations must be rebuilt before the grid is given them; the grid also gets a
            // back-reference to this control.
            Build_Locations();
            dnsGridLocations.Initialize_DNSLocations(Locations);
            dnsGridLocations.DNS_Graphic = this;
            // Resets polling so the next Find_Next_Location starts with the first location, and
            // clears the radio data of any earlier connection.
            Location_Index = -1;
            Data_Index = 0;
            ZB_Address = 0;
            ZB_Project_Name = "";
            Wait_For_Connection = false;
            // Redraws the grid, which happens only when the branch above left it visible.
            Zoom_Window_Changed();
        }
        #endregion
        #region Private Utility Functions
        /// <summary>
        /// Finds the currently checked button on the grid.
        /// </summary>
        /// <param name="Pt"></param>
        /// <returns></returns>
        private Rectangle Find_Checked_Button(Rectangle Pt)
        {
            DNSLocation Loc;

            // Returns a zero-size rectangle at the first checked location found in dictionary
            // enumeration order; when none is checked, Pt comes back unchanged.
            foreach (string Key in Locations.Keys)
            {
                if (Locations.TryGetValue(Key, out Loc))
                {
                    if (Loc.Checked)
                    {
                        Pt = new Rectangle(Loc.Loc_X, Loc.Loc_Y, 0, 0);
                        return Pt;
                    }
                }
            }

            return Pt;
        }
        /// <summary>
        /// Finds the currently checked button on the grid.
        /// </summary>
        /// <returns></returns>
        private Rectangle Find_Checked_Button()
        {
            // With no checked location this overload returns an empty rectangle at 0,0.
            Rectangle Pt = new Rectangle();
            return Find_Checked_Button(Pt);
        }
        /// <summary>
        /// Builds all the data required for all locations on the current page.
        /// </summary>
        private void Build_Locations()
        {
            string Tag;
            DataTable Loc_Table = new DataTable();
            DataTable Addr_Table = new DataTable();
            DNSLocation Loc;

            bool First = false;

            try
            {
                // With no database nothing is cleared or loaded, so Locations keeps its earlier
                // contents.
                if (Local_Db != null)
                {
                    Local_Db.Load_Locations(ref Loc_Table);
                    Local_Db.Load_Network_Addresses(ref Addr_Table);
                    Locations.Clear();

                    // Needed for the serial communications...
                    DNM_Address = 0;
                    DNM_Short_Address = 0;
                    DNM_Channel = 0;
                    // Only the first row of the address table is used; with no rows the address,
                    // short address and channel stay 0.
                    if (Addr_Table.Rows.Count > 0)
                    {
                        DNM_Address = DataBaseHelper.GetInt64(Addr_Table.Rows[0], "Network_Address");
                        DNM_Short_Address = DataBaseHelper.GetInt32(Addr_Table.Rows[0], "Short_Address");
                        DNM_Channel = DataBaseHelper.GetInt32(Addr_Table.Rows[0], "Channel");
                    }

                    // One DNSLocation per row; the first row that is not the manager is checked
                    // when the page is editable, and all others are cleared. Example: rows
                    // Manager, A, B give A checked; with Read_Only set none is checked.
                    foreach (DataRow Row in Loc_Table.Rows)
                    {
                        Tag = DataBaseHelper.GetString(Row, "Location");
                        Loc = new DNSLocation(Tag);

                        Loc.Location_Name = Tag;
                        Loc.Id = DataBaseHelper.GetInt64(Row, "Location_ID");
                        Loc.Loc_X = DataBaseHelper.GetInt32(Row, "XPos");
                        Loc.Loc_Y = DataBaseHelper.GetInt32(Row, "YPos");
                        Loc.Is_Manager = DataBaseHelper.GetBoolean(Row, "IsManager");
                        Loc.Is_Input = DataBaseHelper.GetBoolean(Row, "IsInput");
                        Loc.Is_Long_Range = DataBaseHelper.GetBoolean(Row, "IsLongRange");
                        Loc.Is_Low_Powered = DataBaseHelper.GetBoolean(Row, "IsLowPowered");
                        Loc.Is_Output = DataBaseHelper.GetBoolean(Row, "IsOutput");
                        Loc.Is_Node = DataBaseHelper.GetBoolean(Row, "IsNode");
                        Loc.Location_Number = 0;
                        if (First == false && Loc.Is_Manager == false && Read_Only == false)
                        {
                            Loc.Checked = true;
                            First = true;
                        }
                        else
                            Loc.Checked = false;

                        // Builds the location's module objects from the database before the
                        // location is stored.
                        Loc.Build_DNM(Local_Db);
                        // A name that matches an earlier one when case is ignored makes Add throw;
                        // the catch below reports it and the remaining rows are not loaded.
                        Locations.Add(Tag.ToUpper(), Loc);
                    }
                    // Rebuilds Location_List and the back and forward buttons from the new
                    // dictionary.
                    Set_Forward_Reverse();
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Building Locations: " + E.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sends a command to the Data Net Module.
        /// </summary>
        /// <param name="Cmd"></param>
        private void Send_Command(string Cmd)
        {
            // Default reply timeout of five ticks.
            Send_Command(Cmd, 5);
        }
        /// <summary>
        /// Sends a command to the Data Net Module
        /// </summary>
        /// <param name="Cmd"></param>
        private void Send_Command(string Cmd, int Dly)
        {
            try
            {
                // Pending input is dropped and the partial line cleared so a late reply to an
                // earlier command cannot be matched to this one; Wait_Cnt makes
                // Communications_Tick wait Dly ticks before treating the wait phase as timed out.
                Cmd_Sent = Cmd;
                MainForm.serialPortDNM.DiscardInBuffer();
                Rx_Buff = "";
                Wait_Cnt = Dly;
                MainForm.Send_String(Cmd);
            }
            catch (Exception E)
            {
                // A failed write resets the connection state through Connect_Via_USB, so the next
                // tick searches for a module again.
                Console.WriteLine("Send_Command: " + E.Message);
                Connect_Via_USB();
            }
        }
        /// <summary>
        /// Initializes the request for reading Data Net Module Data.
        /// </summary>
        private void Request_RDNM_Data(DNSSupport.Phase NxPhase, DNSSupport.Phase CurPhase, DNSSupport.Phase ErrPhase)
        {
            // One attempt per call. Trace with Retry_Cnt 3 from Read_Next: the send leaves 2 and
            // enters Wait_Response; a timeout returns to Read_Data, which calls this again, and
            // after the third unanswered send the count is 0 and ErrPhase (Done_Read) moves on to
            // the next location.
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = NxPhase;
                Current_Phase = CurPhase;
                Communications_Phase = DNSSupport.Phase.Wait_Response;
                // Sends the entry Data_Index points to, so Data_Index must lie inside Command_Que.
                Send_Command(Command_Que[Data_Index]);
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Checks to make sure connections to the device did not break.
        /// </summary>
        /// <param name="IsConnecting"></param>
        private void Check_Connection(bool IsConnecting)
        {
            try
            {
                // Three cases: entering connecting mode sets the flag, entering polling mode
                // clears it, and only a repeated call in the same mode checks the port and
                // restarts the search if it is closed. Any exception is swallowed so the tick
                // continues.
                if (IsConnecting && !Wait_For_Connection)
                    Wait_For_Connection = true;
                else
                    if (!IsConnecting && Wait_For_Connection)
                        Wait_For_Connection = false;
                    else
                        if (!MainForm.serialPortDNM.IsOpen)
                            Connect_Via_USB();
            }
            catch { }
        }
        /// <summary>
        /// Forces a USB Data Net Module to be connected.
        /// </summary>
        public void Connect_Via_USB()
        {
            // Does not open the port itself: it zeroes the wait so the next tick acts at once in
            // Search_Module, where the main form searches for a module.
            Wait_Cnt = 0;
            Communications_Phase = DNSSupport.Phase.Search_Module;

            // Status boxes of the old session are disposed and detached so Process_Data does not
            // pass them on.
            foreach (DNSLocation D in Locations.Values)
            {
                if (D.Status_Box != null && !D.Status_Box.IsDisposed)
                {
                    D.Status_Box.Dispose();
                    D.Status_Box = null;
                }
            }
        }
        /// <summary>
        /// Sets the try counter to 3.
        /// </summary>
        private void Set_Retry_Counter()
        {
            Retry_Cnt = 3;
        }
        /// <summary>
        /// Finds the next location to request data from.
        /// </summary>
        /// <returns>true if no more locations are left.</returns>
        private bool Find_Next_Location()
        {
            // Returns true when the caller should stop looping: either the pass wrapped or a
            // location was chosen. Example with three locations where only the second can
            // communicate: index -1 becomes 0 (false), then 1 (chosen, true).
            Location_Index++;
            // Past the end the pass is complete: the index goes back to -1 and the time since the
            // previous pass becomes Last_Cycle. An empty Locations wraps on the first call.
            if (Location_Index >= Locations.Count)
            {
                Location_Index = -1;
                Last_Cycle = DateTime.Now - Last_Update;
                Last_Update = DateTime.Now;
                return true;
            }

            DNSLocation Loc = Location_List[Location_Index];
            // Only locations that can communicate are polled; a false return makes the Done_Read
            // loop try the next index.
            if (Loc.Can_Communicate())
            {
                Loc.Build_Command_List(Command_Que);
                // -1 because Read_Next increments before sending, so entry 0 goes first.
                Data_Index = -1;
                Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Read_Next;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Checks to see if a response from the Data Net Module has arrived.
        /// </summary>
        /// <returns></returns>
        private string Search_Response()
        {
            try
            {
                // Reads only what has already arrived and returns "" when the input runs out
                // before a matching line ends; the partial line stays in Rx_Buff for the next
                // call.
                while (MainForm.serialPortDNM.BytesToRead > 0)
                {
                    char Ch = (char)MainForm.serialPortDNM.ReadChar();
                    // A carriage return ends a line; every non-empty line is echoed to the main
                    // form's terminal, and only lines that start with "UCAST:" and contain "S3"
                    // are returned, the rest being dropped.
                    if (Ch == '\r')
                    {
                        if (Rx_Buff.Length > 0)
                        {
                            Main_Form.Set_Term_Message("Rx: " + Rx_Buff);
                            // On a match Rx_Buff is left holding the line; Send_Command clears it
                            // before the next request.
                            if (Rx_Buff.StartsWith("UCAST:") && Rx_Buff.Contains("S3"))
                                return Rx_Buff;
                        }

                        Rx_Buff = "";
                    }
                    else
                    {
                        // Other control characters, such as a line feed after the carriage return,
                        // are dropped; a line longer than 1024 characters is discarded to bound
                        // the buffer.
                        if (!char.IsControl(Ch))
                        {
                            Rx_Buff += Ch;
                            if (Rx_Buff.Length > 1024)
                                Rx_Buff = "";
                        }
                    }
                }
            }
            catch (Exception E)
            {
                Console.WriteLine("Search_Response: " + E.Message);
            }
            return "";
        }
        /// <summary>
        /// Checks for a specific repsonse.
        /// </summary>
        /// <param name="Resp"></param>
        /// <returns></returns>
        private string Search_Response(string Resp)
        {
            // Returns the matched line from Resp onward.
            return Search_Response(Resp, false);
        }
        /// <summary>
        /// Checks for a specific response that starts with the Resp string and ignores anything before it.
        /// And optionally returning the entire response.
        /// </summary>
        /// <param name="Resp"></param>
        /// <param name="RetFull"></param>
        /// <returns></returns>
        private string Search_Response(string Resp, bool RetFull)
        {
            try
            {
                while (MainForm.serialPortDNM.BytesToRead > 0)
                {
                    char Ch = (char)MainForm.serialPortDNM.ReadChar();
                    if (Ch == '\r')
                    {
                        if (Rx_Buff.Length > 0)
                        {
                            Main_Form.Set_Term_Message("Rx: " + Rx_Buff);
                            // Resp may appear anywhere in the line; text before it is dropped
                            // unless RetFull is set. Example: with Resp "OK", the line "xOK"
                            // yields "OK", or "xOK" with RetFull.
                            int Loc = Rx_Buff.IndexOf(Resp);
                            if (Loc >= 0)
                            {
                                if (RetFull) return Rx_Buff;
                                return Rx_Buff.Substring(Loc);
                            }
                        }

                        Rx_Buff = "";
                    }
                    else
                    {
                        if (!char.IsControl(Ch))
                        {
                            Rx_Buff += Ch;
                            if (Rx_Buff.Length > 1024)
                                Rx_Buff = "";
                        }
                    }
                }
            }
            catch (Exception E)
            {
                Console.WriteLine("Search_Response: " + E.Message);
            }
            return "";
        }
        /// <summary>
        /// Processes the data from a Data Net Module and updates the 
        /// associated DNSLocation
        /// </summary>
        /// <param name="RxStr"></param>
        private void Process_Data(string RxStr)
        {
            S19Helpers S19;
            // Lines of 43 characters or fewer are ignored; longer lines must carry "=$Y- " at
            // offset 25.
            if (RxStr.Length > 43)
            {
                if (RxStr.Substring(25, 5) == "=$Y- ")
                {
                    // Since accepted lines start with "UCAST:", the 16 characters at offset 6 are
                    // the text just after that prefix, read as a hexadecimal module ID; the S19
                    // record starts at offset 30, right after the marker.
                    Int64 ModuleID = Convert.ToInt64(RxStr.Substring(6, 16), 16);
                    S19 = new S19Helpers(RxStr.Substring(30));

                    // Every location whose module map holds this ID is updated, not just the
                    // first; the module's model number selects the subclass whose Update_Data gets
                    // the record, the last cycle length in minutes and the location's status box.
                    // Modules of any other model are left unchanged.
                    foreach (DNSLocation L in Locations.Values)
                    {
                        if (L.DNMs.ContainsKey(ModuleID))
                        {
                            DNM_Module D = L.DNMs[ModuleID];

                            if (D.DNM_Model == DNM_2A4D.Module_Number)
                                (D as DNM_2A4D).Update_Data(S19, Last_Cycle.TotalMinutes, L.Status_Box);
                            else if (D.DNM_Model == DNM_2A4D_EP.Module_Number)
                                (D as DNM_2A4D_EP).Update_Data(S19, Last_Cycle.TotalMinutes, L.Status_Box);
                            else if (D.DNM_Model == DNM_Display.Module_Number)
                                (D as DNM_Display).Update_Data(S19, Last_Cycle.TotalMinutes, L.Status_Box);
                            else if (D.DNM_Model == DNM_GateWay.Module_Number)
                                (D as DNM_GateWay).Update_Data(S19, Last_Cycle.TotalMinutes, L.Status_Box);
                            else if (D.DNM_Model == DNM_Manager.Module_Number)
                                (D as DNM_Manager).Update_Data(S19, Last_Cycle.TotalMinutes, L.Status_Box);
                            else if (D.DNM_Model == DNM_Node.Module_Number)
                                (D as DNM_Node).Update_Data(S19, Last_Cycle.TotalMinutes, L.Status_Box);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
