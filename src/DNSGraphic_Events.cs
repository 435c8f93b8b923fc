/*
 * Runs the serial session with a locally attached Data Net Module and handles the designer's
 * buttons. Communications_Tick, called once per timer tick, counts down Wait_Cnt and then acts on
 * Communications_Phase: it finds a module, asks for its version, configures and rejoins the radio,
 * checks that the network address matches DNM_Address, and then polls each location's command
 * queue. The Request_ helpers send a command, spend a retry and park in a Wait_ phase;
 * DataReceived consumes the reply and moves to Next_Phase, while a timeout sends a Wait_ phase
 * back to Current_Phase to retry. The rest handles zoom, panning, prompts and stepping between
 * locations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    public partial class DNSGraphic
    {
        #region Private UI Utility Functions
        /// <summary>
        /// Show the wrong network dialog box.
        /// </summary>
        /// <param name="NoPan"></param>
        private void Show_Wrong_Network(bool NoPan)
        {
            // Wait_Input parks the tick while the modal dialog is open. OK restarts from the
            // version query; any other answer calls the main form's Disconnect_USB and returns to
            // Search_Module.
            No_PAN = NoPan;
            Communications_Phase = DNSSupport.Phase.Wait_Input;
            DNSWrongNetwork D = new DNSWrongNetwork();
            D.NoPan = NoPan;
            if (D.ShowDialog() == DialogResult.OK)
                Communications_Phase = DNSSupport.Phase.Get_DNM_Local_Version;
            else
            {
                MainForm.Disconnect_USB();
                Communications_Phase = DNSSupport.Phase.Search_Module;
            }

            D.Dispose();
        }
        /// <summary>
        /// Requests the Local Data Net Module's version information.
        /// </summary>
        private void Request_DNM_Version(DNSSupport.Phase NxPhase,DNSSupport.Phase ErrPhase)
        {
            // Trace with Retry_Cnt 2: the first send leaves 1 and waits 2 ticks; on timeout the
            // tick returns to Get_DNM_Local_Version and sends again, and after the second timeout
            // ErrPhase is taken. A version reply instead moves to NxPhase.
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = NxPhase;
                Communications_Phase = DNSSupport.Phase.Wait_DNM_Local_Version;
                Send_Command("&&PELMENIX-DNM-VERS\r",2);
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Requests that the local Data Net Module leaves the PAN.
        /// </summary>
        private void Request_Leave_Pan(DNSSupport.Phase NxPhase,DNSSupport.Phase ErrPhase)
        {
            // Same retry pattern as the other Request_ helpers, with a 15-tick wait.
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = NxPhase;
                Communications_Phase = DNSSupport.Phase.Wait_NoPan;
                Send_Command("AT+DASSL\r", 15);
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Sets the S03 register of the local radio.
        /// </summary>
        /// <param name="NxPhase"></param>
        /// <param name="ErrPhase"></param>
        private void Set_Pan_S_Register(DNSSupport.Phase NxPhase, DNSSupport.Phase ErrPhase)
        {
            // Writes DNM_Address as 16 uppercase hex digits, for example 0x1A becomes
            // 000000000000001A, then waits for an OK line.
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = NxPhase;
                Communications_Phase = DNSSupport.Phase.Wait_OK;
                Send_Command(String.Format("ATS03={0}\r", DNM_Address.ToString("X16")));
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Requests network information.
        /// </summary>
        /// <param name="NxPhase"></param>
        /// <param name="ErrPhase"></param>
        private void Request_Network(DNSSupport.Phase NxPhase, DNSSupport.Phase ErrPhase)
        {
            // The reply is parsed by the Wait_Network_Info case of DataReceived, which compares
            // the reported address with DNM_Address.
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = NxPhase;
                Communications_Phase = DNSSupport.Phase.Wait_Network_Info;
                Send_Command("AT+N\r");
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Requests a configuration command from a Data Net Module.
        /// </summary>
        /// <param name="Cmd"></param>
        private void Request_RDNM_Network_Config(string Cmd, DNSSupport.Phase NxPhase, DNSSupport.Phase CurPhase, DNSSupport.Phase ErrPhase)
        {
            // Cmd is a format string whose {0} is filled with "0000"; for example "X{0}\r" is sent
            // as "X0000\r".
            if (Retry_Cnt > 0)
            {
                Retry_Cnt--;
                Next_Phase = NxPhase;
                Communications_Phase = DNSSupport.Phase.Wait_Response;
                Send_Command(String.Format(Cmd, "0000"));
            }
            else
                Communications_Phase = ErrPhase;
        }
        /// <summary>
        /// Extracts the project name sent to us from an S19 sent from a Data Net Module 
        /// on the network.
        /// </summary>
        /// <param name="S19Str1"></param>
        /// <param name="S19Str2"></param>
        /// <returns></returns>
        private bool Extract_Remote_Info(string S19Str1, string S19Str2)
        {
            int StrLoc1, StrLoc2;
            // Cleared first so any false return leaves an empty project name.
            ZB_Project_Name = "";

            string Result = "";
            // Both strings must contain the "$Y- " marker followed by at least four more
            // characters; the S19 text starts right after the four-character marker.
            StrLoc1 = S19Str1.IndexOf("$Y- ");
            StrLoc2 = S19Str2.IndexOf("$Y- ");

            if (StrLoc1 < 0 || StrLoc2 < 0)
                return false;

            if (S19Str1.Length < StrLoc1 + 8)
                return false;

            if (S19Str2.Length < StrLoc2 + 8)
                return false;

            S19Helpers S19 = new S19Helpers(S19Str1.Substring(StrLoc1 + 4));
            S19Helpers S19a = new S19Helpers(S19Str2.Substring(StrLoc2 + 4));

            if (S19.S19_Good && S19a.S19_Good)
            {
                // Both records must be valid, hold 16 bytes each and sit at 0x3C00 and 0x3C10, so
                // the second follows the first directly (0x3C00 + 16 = 0x3C10); their data is
                // joined in that order and converted by S19Helpers.Hex_String.
                if (S19.Length == 16 && S19a.Length == 16 && S19.Address == 0x3C00 && S19a.Address == 0x3C10)
                {
                    Result = S19.Data_String;
                    Result += S19a.Data_String;
                    ZB_Project_Name = S19Helpers.Hex_String(Result);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Sets the button state for the Show Range button.
        /// </summary>
        /// <param name="State"></param>
        private void Set_Range_Button(bool State)
        {
            // On state swaps the foreground and background colours, so the button looks pressed
            // while ranges are shown.
            if (State)
            {
                buttonShowRange.ForeColor = DNSSupport.Color_Background1;
                buttonShowRange.BackColor = DNSSupport.Color_Text2;
            }
            else
            {
                buttonShowRange.ForeColor = DNSSupport.Color_Text2;
                buttonShowRange.BackColor = DNSSupport.Color_Background1;
            }
        }
        /// <summary>
        /// Allows the user to show or hide the estimated range of the LR Data Net Modules
        /// </summary>
        public bool ShowRange()
        {
            // Toggles the grid flag and stores "1" or "" so DNSGraphic_Load, which treats any
            // non-empty value as on, restores it.
            if (dnsGridLocations.Show_Ranges) dnsGridLocations.Show_Ranges = false;
            else dnsGridLocations.Show_Ranges = true;
            Application.UserAppDataRegistry.SetValue("ShowRanges", (dnsGridLocations.Show_Ranges == true) ? "1" : "");

            return dnsGridLocations.Show_Ranges;
        }
        /// <summary>
        /// Fires when the Show Range button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonShowRange_Click(object sender, EventArgs e)
        {
            Set_Range_Button(ShowRange());
        }
        /// <summary>
        /// Fires when the Exit button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // The dialog is disposed before its answer is used. On Yes the communication state is
            // reset and the status boxes disposed before the main form closes.
            DNSExitQuestion E = new DNSExitQuestion();
            DialogResult R = E.ShowDialog();
            E.Dispose();
            if (R == DialogResult.Yes)
            {
                Connect_Via_USB();
                DNS_Main.Get_Main_Form().Close();
            }
        }
        /// <summary>
        /// once the zoom window changes, this function is called
        /// to update the form appropriately.
        /// </summary>
        public void Zoom_Window_Changed()
        {
            // Skipped while the grid is hidden, as in the View phase without deployed modules. The
            // background is built and put on the grid before drawings and location buttons are
            // built over it, and only then is the grid invalidated to repaint.
            if (dnsGridLocations.Visible)
            {
                dnsGridLocations.Build_Background();
                dnsGridLocations.Put_Background_On_Grid();
                dnsGridLocations.Build_Drawings();
                dnsGridLocations.Build_Buttons();
                dnsGridLocations.Invalidate_Grid();
            }
        }

        /// <summary>
        /// IncreaseZoom raises the level index, which the zoom-out button uses; the Zoom_Level
        /// setter clamps the result, so at the top level the increment has no effect. The new level
        /// is saved with Set_Zoom_Level and the stored pan offset is divided by that level's
        /// Grid_Snap value, for example X 400 with a snap of 4 becomes 100.
        /// </summary>
        private void Zoom_Page(bool IncreaseZoom)
        {
            if (IncreaseZoom == true && Zoom_Level < DNSSupport.Scaling_Values.Length)
                Zoom_Level++;

            if (IncreaseZoom == false && Zoom_Level > 0)
                Zoom_Level--;

            DNSSupport.Set_Zoom_Level(Zoom_Level);

            ZoomLocation.X /= DNSSupport.Grid_Snap[Zoom_Level];
            ZoomLocation.Y /= DNSSupport.Grid_Snap[Zoom_Level];
            Zoom_Window_Changed();
        }
        /// <summary>
        /// User is zooming in.  Makes objects larger.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            // Zooming in lowers the level index.
            Zoom_Page(false);
        }
        /// <summary>
        /// User is zooming out.  Makes objects smaller.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            Zoom_Page(true);
        }
        /// <summary>
        /// Fires when the mouse enters the GraphicControl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DNSGraphic_MouseEnter(object sender, EventArgs e)
        {
            // Also wired to the message label's MouseEnter, so the ribbon shrinks over either.
            DNS_Main.Get_Main_Form().Shrink_Main_Ribbon();
        }
        #endregion
        #region Events
        /// <summary>
        /// Data Received from the Serial Port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // The main form calls this on its own thread, between the ticks of Communications_Tick,
            // which drives the same phase fields. Each Wait_* case consumes waiting input and moves
            // on only when the expected line arrives; otherwise the tick timeout takes over.
            switch (Communications_Phase)
            {
                // Only a UCAST line containing S3 ends the wait; its data is routed, the remaining
                // wait cleared so the next tick acts at once, and Next_Phase, which is Read_Next
                // while polling, sends the next queued command.
                case DNSSupport.Phase.Wait_Response:
                    Res_Buff = Search_Response();
                    if (Res_Buff.Length > 0)
                    {
                        Process_Data(Res_Buff);
                        Wait_Cnt = 0;
                        Communications_Phase = Next_Phase;
                    }
                    break;
                case DNSSupport.Phase.Wait_DNM_Local_Version:
                    {
                        // A match starts at "5022-"; the first six characters are the model
                        // number, and the text after the seventh character is searched for a
                        // bracketed version, with the text before it, minus the two characters
                        // ahead of the bracket, as the project name. Example: "5022-A PROJ [1.2]"
                        // gives model "5022-A", version "1.2" and project "PROJ".
                        String RespStart = "5022-";
                        String Res = Search_Response(RespStart);
                        if (Res.Length > 0)
                        {
                            DNM_Version_Number = "";
                            DNM_Project_Name = "";
                            DNM_Model_Number = Res.Substring(0, 6);
                            String Res2 = Res.Substring(7);
                            int RevStart = Res2.IndexOf('[') + 1;
                            int RevEnd = Res2.IndexOf(']', RevStart);
                            if (RevEnd > RevStart)
                            {
                                DNM_Version_Number = Res2.Substring(RevStart, (RevEnd - RevStart));
                                if (RevStart > 2)
                                    DNM_Project_Name = Res2.Substring(0, RevStart - 2);
                            }
                            // Any version reply advances to Next_Phase, which from
                            // Get_DNM_Local_Version is Error_Not_DNS_Stick; only an unanswered
                            // query leads on to the radio setup.
                            Communications_Phase = Next_Phase;
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_Network_Info:
                    {
                        // Cleared on every receive event, so it is non-zero only after this call
                        // parses an address.
                        ZB_Address = 0;
                        String RespStart = "+N=";
                        String Res = Search_Response(RespStart);
                        if (Res.Length > 0)
                        {
                            // A NoPAN reply opens the wrong-network dialog in its no-network form.
                            if (Res.Contains("NoPAN"))
                            {
                                Show_Wrong_Network(true);
                            }
                            else
                            {
                                // The address is the text after the last comma; with no comma, or
                                // one at position 0, the phase keeps waiting for the timeout
                                // retry, with the retry count refilled below.
                                int Index = Res.LastIndexOf(',');
                                if (Index > 0)
                                {
                                    string Addr = Res.Substring(Index + 1);
                                    ZB_Address = S19Helpers.Hex_Int64(Addr);
                                    // A match with the database address goes straight to polling;
                                    // any other address asks the user through the wrong-network
                                    // dialog.
                                    if (DNM_Address == ZB_Address)
                                        Communications_Phase = DNSSupport.Phase.Done_Read;
                                    else
                                    {
                                        Show_Wrong_Network(false);
                                    }
                                }
                                // Refills the retries after any parsed reply, including after the
                                // dialog returns.
                                Set_Retry_Counter();
                            }
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_OK:
                    {
                        String RespStart = "OK";
                        String Res = Search_Response(RespStart);
                        if (Res.Length > 0)
                        {
                            // After OK the next phase runs two ticks later.
                            Wait_Cnt = 2;
                            Communications_Phase = Next_Phase;
                        }
                    }
                    break;
                case DNSSupport.Phase.Wait_Delay:
                    {
                        // The Wait_Delay phases after the leave and join commands end early on a
                        // line containing "JPAN:"; without it the tick moves to Next_Phase once
                        // the 10-tick wait runs out.
                        String RespStart = "JPAN:";
                        String Res = Search_Response(RespStart);
                        if (Res.Length > 0)
                        {
                            Wait_Cnt = 2;
                            Communications_Phase = Next_Phase;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Check to see if the passed in point is in the trash.
        /// </summary>
        /// <param name="Loc_In"></param>
        /// <returns></returns>
        public bool In_Trash(Point Loc_In)
        {
            // Loc_In is in screen coordinates; the test includes the Right and Bottom edges, so
            // for the 50-by-50 box a point at client 50,50 still counts.
            Point R_Loc = pictureBoxTrash.PointToClient(Loc_In);
            Rectangle R_Area = pictureBoxTrash.ClientRectangle;
            if (R_Loc.X >= R_Area.Left && R_Loc.X <= R_Area.Right && R_Loc.Y >= R_Area.Top && R_Loc.Y <= R_Area.Bottom)
                return true;
            return false;
        }
        /// <summary>
        /// The size of the display area has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dnsGridLocations_SizeChanged(object sender, EventArgs e)
        {
            Zoom_Window_Changed();
        }
        /// <summary>
        /// Manager button pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dnsLocationManager_Click(object sender, EventArgs e)
        {
            // Forwards the click to the grid's handler for its manager location button, as if that
            // button had been clicked.
            if (dnsGridLocations.Manager_Location != null)
                dnsGridLocations.LocationButton_Click(dnsGridLocations.Manager_Location, e);
        }
        /// <summary>
        /// Timer tick that drives all the communications.
        /// </summary>
        public void Communications_Tick()
        {
            // While Wait_Cnt is positive a tick only counts down; the phase acts on the tick after
            // it reaches 0. Example: after Send_Command with 5, five ticks count down and the
            // sixth handles the wait phase.
            if (Wait_Cnt > 0)
                Wait_Cnt--;
            else
                switch (Communications_Phase)
                {
                    case DNSSupport.Phase.Search_Module:
                        {
                            // Polling mode for Check_Connection; once the main form finds a
                            // module, the version query starts and the timing reference is reset.
                            Check_Connection(false);
                            if (MainForm.Search_DNM())
                            {
                                Current_Phase = Communications_Phase;
                                Communications_Phase = Next_Phase = DNSSupport.Phase.Get_DNM_Local_Version;
                                Last_Cycle = DateTime.Now - Last_Update;
                                Last_Update = DateTime.Now;
                            }
                        }
                        break;
                    case DNSSupport.Phase.Get_DNM_Local_Version:
                        Check_Connection(true);
                        // A phase differing from Current_Phase marks first entry; counters are
                        // reset only then, so timeout re-entries keep spending the same retries.
                        if (Current_Phase != Communications_Phase)
                        {
                            DNM_Model_Number = "";
                            Rx_Buff = "";
                            Current_Phase = Communications_Phase;
                            Retry_Cnt = 2;
                        }

                        // A version reply leads to Error_Not_DNS_Stick; two unanswered queries
                        // lead to Get_DNM_Local_Version_Err, the path that sets up the radio.
                        Request_DNM_Version(DNSSupport.Phase.Error_Not_DNS_Stick, DNSSupport.Phase.Get_DNM_Local_Version_Err );
                        break;
                    case DNSSupport.Phase.Get_DNM_Local_Version_Err:
                        Check_Connection(true);
                        if (Current_Phase != Communications_Phase)
                        {
                            Current_Phase = Communications_Phase;
                            Retry_Cnt = 2;
                        }
                        // Both outcomes go on to Send_Leave_PAN, so a radio that never answers OK
                        // is still taken through the leave and join steps after two attempts.
                        Set_Pan_S_Register(DNSSupport.Phase.Send_Leave_PAN, DNSSupport.Phase.Send_Leave_PAN);
                        break;
                    case DNSSupport.Phase.Send_Leave_PAN:
                        Check_Connection(true);
                        // Current_Phase is set to Wait_Delay too, and the Wait_Delay timeout goes
                        // to Next_Phase rather than retrying, so the leave and join commands are
                        // each sent once.
                        Communications_Phase = Current_Phase = DNSSupport.Phase.Wait_Delay;
                        Next_Phase = DNSSupport.Phase.Send_Join_PAN;
                        Send_Command("AT+DASSL\r", 10);
                        break;
                    case DNSSupport.Phase.Send_Join_PAN:
                        Check_Connection(true);
                        Communications_Phase = Current_Phase = DNSSupport.Phase.Wait_Delay;
                        Next_Phase = DNSSupport.Phase.Get_Network_Info;
                        Send_Command("AT+JN\r", 10);
                        break;
                    case DNSSupport.Phase.Get_Network_Info:
                        // Retry counter of 3 on first entry; a Wait_Network_Info timeout returns
                        // here to resend AT+N, and after three unanswered sends the connection
                        // error is shown.
                        if (Current_Phase != Communications_Phase)
                        {
                            Check_Connection(true);
                            Current_Phase = Communications_Phase;
                            Set_Retry_Counter();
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
                    case DNSSupport.Phase.Done_Read:
                        // Scans forward until a location that can communicate is chosen or the
                        // pass wraps; a wrap leaves the phase at Done_Read so the next tick starts
                        // a new pass.
                        Check_Connection(false);
                        while (!Find_Next_Location()) ;
                        break;
                    case DNSSupport.Phase.Read_Next:
                        Check_Connection(false);
                        // Each queued command gets three attempts; when the queue is used up the
                        // next location is picked.
                        Retry_Cnt = 3;
                        Data_Index++;
                        if (Data_Index < Command_Que.Count)
                            Request_RDNM_Data(DNSSupport.Phase.Read_Next, DNSSupport.Phase.Read_Data, DNSSupport.Phase.Done_Read);
                        else
                            Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
                        break;
                    case DNSSupport.Phase.Read_Data:
                        Check_Connection(false);
                        // Reached when a Wait_Response times out, resending the same command while
                        // retries remain.
                        Request_RDNM_Data(DNSSupport.Phase.Read_Next, DNSSupport.Phase.Read_Data, DNSSupport.Phase.Done_Read);
                        break;
                    case DNSSupport.Phase.Error_Not_Connected:
                        {
                            Check_Connection(true);
                            DNSMessage M = new DNSMessage("DNS - Connection Error", "Can not connect to a DNS Network");
                            // Set before the modal dialog so a tick during it does not run this
                            // case again; after it closes the search starts over.
                            Communications_Phase = DNSSupport.Phase.Search_Module;
                            M.ShowDialog();
                            M.Dispose();
                        }
                        break;
                     case DNSSupport.Phase.Error_Not_DNS_Stick:
                        {
                            Check_Connection(true);
                            DNSMessage M = new DNSMessage("DNS - Connection Error", "Connected to Data Net Module.\nOnly DNM Stick is Supported for this Feature!");
                            Communications_Phase = DNSSupport.Phase.Search_Module;
                            M.ShowDialog();
                            M.Dispose();
                        }
                        break;
                    // Timeout of a reply wait: back to the phase that sent the request, which
                    // retries with its remaining count.
                    case DNSSupport.Phase.Wait_DNM_Local_Version:
                    case DNSSupport.Phase.Wait_Network_Info:
                    case DNSSupport.Phase.Wait_Response:
                    case DNSSupport.Phase.Wait_NoPan:
                    case DNSSupport.Phase.Wait_OK:
                        Communications_Phase = Current_Phase;
                        break;
                    // Fixed delay expired: go on without a reply.
                    case DNSSupport.Phase.Wait_Delay:
                        Communications_Phase = Next_Phase;
                        break;
                    // Parked while the wrong-network dialog is open.
                    case DNSSupport.Phase.Wait_Input: break;
                    default:
                        // Any other phase falls back to polling.
                        Communications_Phase = Current_Phase = Next_Phase = DNSSupport.Phase.Done_Read;
                        break;
                }
        }
        /// <summary>
        /// Zooms level to 0 and centers all elements around the center.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExtents_Click(object sender, EventArgs e)
        {
            // Resets the pan to the origin, then searches levels from 0 upward for the first whose
            // extents around the grid centre strictly contain the area returned by Find_DNS_Area.
            ZoomLocation.X = 0;
            ZoomLocation.Y = 0;
            dnsGridLocations.Zoom_Location = ZoomLocation;

            Rectangle Area = Db.Find_DNS_Area();

            Zoom_Level = 0;
            // If no level fits, each step past the top is clamped, so the loop ends on the highest
            // level. The level is saved with Set_Zoom_Level before the redraw.
            for (int i = 0; i < DNSSupport.Scaling_Values.Length; i++)
            {
                Rectangle Current_Zoom = DNSSupport.Calculate_Display_Extents(dnsGridLocations.Grid_Center, Zoom_Level);
                if (Current_Zoom.X < Area.X &&
                                    Current_Zoom.Y < Area.Y &&
                                    Current_Zoom.X + Current_Zoom.Width > Area.X + Area.Width &&
                                    Current_Zoom.Y + Current_Zoom.Height > Area.Y + Area.Height)
                    break;
                Zoom_Level++;
            }

            DNSSupport.Set_Zoom_Level(Zoom_Level);
            Zoom_Window_Changed();
        }
        /// <summary>
        /// User scrolling Down.  Move area up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxDown_Click(object sender, EventArgs e)
        {
            // Moves the view 50 units down unless the new offset times the zoom value reaches
            // 264000; for example with a zoom value of 100 the offset stops at 2600, because 2650
            // times 100 is 265000.
            int Current_Zoom = DNSSupport.Get_Zoom_Value();
            int Val;
            Val = dnsGridLocations.Zoom_Location.Y + 50;
            if (Val * Current_Zoom < 264000)
                dnsGridLocations.Zoom_Location.Y = Val;
            Zoom_Window_Changed();
        }
        /// <summary>
        /// User is scrolling Left.  Move area to the right.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            // Same step leftward, limited to offsets whose product with the zoom value stays above
            // -264000.
            int Current_Zoom = DNSSupport.Get_Zoom_Value();
            int Val;
            Val = dnsGridLocations.Zoom_Location.X - 50;
            if (Val * Current_Zoom > -264000)
                dnsGridLocations.Zoom_Location.X = Val;
            Zoom_Window_Changed();
        }
        /// <summary>
        /// User is scrolling Up.  Move area down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxUp_Click(object sender, EventArgs e)
        {
            // Same step upward with the negative limit.
            int Current_Zoom = DNSSupport.Get_Zoom_Value();
            int Val;
            Val = dnsGridLocations.Zoom_Location.Y - 50;

            if (Val * Current_Zoom > -264000)
                dnsGridLocations.Zoom_Location.Y = Val;
            Zoom_Window_Changed();
        }
        /// <summary>
        /// User is scrolling Right.  Move area to the left.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxRight_Click(object sender, EventArgs e)
        {
            // Same step rightward with the positive limit.
            int Current_Zoom = DNSSupport.Get_Zoom_Value();
            int Val;
            Val = dnsGridLocations.Zoom_Location.X + 50;
            if (Val * Current_Zoom < 264000)
                dnsGridLocations.Zoom_Location.X = Val;
            Zoom_Window_Changed();
        }
        /// <summary>
        /// Turns the show grid lines on or off.
        /// </summary>
        private void Set_Grid_Button(bool State)
        {
            // Same colour swap as Set_Range_Button.
            if (State)
            {
                buttonShowGridlines.ForeColor = DNSSupport.Color_Background1;
                buttonShowGridlines.BackColor = DNSSupport.Color_Text2;
            }
            else
            {
                buttonShowGridlines.ForeColor = DNSSupport.Color_Text2;
                buttonShowGridlines.BackColor = DNSSupport.Color_Background1;
            }
        }
        /// <summary>
        /// Toggles ShowGridlines.
        /// </summary>
        public bool ShowGridlines()
        {
            // Stores "1" or "" so the next load restores the gridlines.
            if (dnsGridLocations.Show_Gridlines) dnsGridLocations.Show_Gridlines = false;
            else dnsGridLocations.Show_Gridlines = true;
            Application.UserAppDataRegistry.SetValue("ShowGridlines", (dnsGridLocations.Show_Gridlines == true) ? "1" : "");
            
            return dnsGridLocations.Show_Gridlines;
        }
        /// <summary>
        /// Sets up the buttons to show and hide the gridlines.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonShowGridlines_Click(object sender, EventArgs e)
        {
            Set_Grid_Button(ShowGridlines());
        }
        #endregion

        #region Quick Prompt Stuff
        /// <summary>
        /// Hides the Drawing Prompt on the graphics tab.
        /// </summary>
        private void Hide_Drawing_Prompt()
        {
            // Hiding keeps the prompt object; the matching Show_ method disposes it and creates a new
            // one.
            if (Prompt_Drawing != null)
                if (!Prompt_Drawing.IsDisposed)
                    Prompt_Drawing.Hide();
        }
        /// <summary>
        /// Show the Drawing Prompt on the graphics tab.
        /// </summary>
        private void Show_Drawing_Prompt()
        {
            // Any earlier instance is disposed, so each show creates a fresh prompt with a link
            // back to this control.
            if (Prompt_Drawing != null)
                Prompt_Drawing.Dispose();
            Prompt_Drawing = new DNSPromptDraw();
            Prompt_Drawing.GraphicForm = this;
            Prompt_Drawing.Visible = true;
        }
        /// <summary>
        /// Hides the Locations Prompt on the graphics tab.
        /// </summary>
        private void Hide_Location_Prompt()
        {
            if (Prompt_Locations != null)
                if (!Prompt_Locations.IsDisposed)
                    Prompt_Locations.Hide();
        }
        /// <summary>
        /// Shows the Locations Prompt on the graphics tab.
        /// </summary>
        private void Show_Locaton_Prompt()
        {
            if (Prompt_Locations != null)
                Prompt_Locations.Dispose();
            Prompt_Locations = new DNSPromptGraphic();
            Prompt_Locations.GraphicForm = this;
            Prompt_Locations.Visible = true;
        }
        /// <summary>
        /// Hides the View Prompt on the graphics tab.
        /// </summary>
        private void Hide_View_Prompt()
        {
            if (Prompt_View != null)
                if (!Prompt_View.IsDisposed)
                    Prompt_View.Hide();
        }
        /// <summary>
        /// Shows the View Prompt on the graphics tab.
        /// </summary>
        private void Show_View_Prompt()
        {
            if (Prompt_View != null)
                Prompt_View.Dispose();
            Prompt_View = new DNSPromptView();
            Prompt_View.GraphicForm = this;
            Prompt_View.Visible = true;
        }
        /// <summary>
        /// Hides the Connect Prompt on the graphics tab.
        /// </summary>
        private void Hide_Connect_Prompt()
        {
            if (Prompt_Connect != null)
                if (!Prompt_Connect.IsDisposed)
                    Prompt_Connect.Hide();
        }
        /// <summary>
        /// Shows the Connect Prompt on the graphics tab.
        /// </summary>
        private void Show_Connect_Prompt()
        {
            if (Prompt_Connect != null)
                Prompt_Connect.Dispose();
            Prompt_Connect = new DNSPromptConnect();
            Prompt_Connect.GraphicForm = this;
            Prompt_Connect.Visible = true;
        }
        /// <summary>
        /// Hides the prompt on the graphics tab
        /// </summary>
        public void Hide_Prompts()
        {
            // Hides all four and records that prompts are off; the prompt objects are kept.
            Hide_Drawing_Prompt();
            Hide_Location_Prompt();
            Hide_View_Prompt();
            Hide_Connect_Prompt();
            ShowPrompt = false;
        }
        /// <summary>
        /// Shows the prompt on the graphics tab
        /// </summary>
        private void Show_Prompts()
        {
            // Starts from off so the default branch, through Hide_Prompts, leaves prompts off;
            // each handled phase hides the other prompts and shows its own.
            ShowPrompt = false;
            switch(dnsGridLocations.Design_Phase)
            {
                case DNSSupport.Designer_Phase.Graphic:
                    Hide_Drawing_Prompt();
                    Hide_View_Prompt();
                    Hide_Connect_Prompt();
                    Show_Locaton_Prompt();
                    ShowPrompt = true;
                    break;
                case DNSSupport.Designer_Phase.View:
                    // In View the prompt depends on the port: the view prompt when it is open, the
                    // connect prompt otherwise.
                    if (MainForm.serialPortDNM.IsOpen)
                    {
                        Hide_Location_Prompt();
                        Hide_Drawing_Prompt();
                        Hide_Connect_Prompt();
                        Show_View_Prompt();
                    }
                    else
                    {
                        Hide_Location_Prompt();
                        Hide_Drawing_Prompt();
                        Hide_View_Prompt();
                        Show_Connect_Prompt();
                    }
                    ShowPrompt = true;
                    break;
                case DNSSupport.Designer_Phase.Draw:
                    Hide_Location_Prompt();
                    Hide_View_Prompt();
                    Hide_Connect_Prompt();
                    Show_Drawing_Prompt();
                    ShowPrompt = true;
                    break;
                default:
                    Hide_Prompts();
                    break;
            }
        }
        /// <summary>
        /// Toggles the prompt on the graphics tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonQuickHelp_Click(object sender, EventArgs e)
        {
            if (ShowPrompt)
                Hide_Prompts();
            else
                Show_Prompts();
        }
        /// <summary>
        /// Sets the Next and Previous buttons at the bottom.
        /// </summary>
        public void Set_Forward_Reverse()
        {
            int Neighbour_Index;
            DNSLocation Location;

            Location_List.Clear();

            // Let's make our list.
            foreach (string L in Locations.Keys)
                if (Locations.TryGetValue(L, out Location))
                    Location_List.Add(Location);
            // Deleted locations can leave the index past the end of the rebuilt list.
            if (Find_Location_Index >= Location_List.Count) Find_Location_Index = 0;

            // Do we even have enough to cycle?
            if (Location_List.Count <= 2)
            {
                buttonForward.Enabled = false;
                buttonBack.Enabled = false;
                return;
            }

            // Cycle Through the Locations.
            Neighbour_Index = Find_Location_Index + 1;
            if (Neighbour_Index >= Location_List.Count)
                Neighbour_Index = 0;

            Location = Location_List[Neighbour_Index];
            if (Location.Is_Manager)
                buttonForward.Enabled = false;
            else
                buttonForward.Enabled = true;

            Neighbour_Index = Find_Location_Index - 1;
            if (Neighbour_Index < 0)
                Neighbour_Index = Location_List.Count - 1;

            Location = Location_List[Neighbour_Index];
            if (Location.Is_Manager)
                buttonBack.Enabled = false;
            else
                buttonBack.Enabled = true;
        }
        /// <summary>
        /// Causes a location to get selected and displayed.
        /// </summary>
        private void Select_Location()
        {
            int Factor;
            // The manager is never selected. Otherwise the location's position divided by the zoom
            // value becomes the view offset; for example Loc_X 1200 with a zoom value of 4 gives
            // 300.
            DNSLocation Location = Location_List[Find_Location_Index];
            if (Location.Is_Manager == false)
            {
                Factor = DNSSupport.Get_Zoom_Value();
                ZoomLocation.X = Location.Loc_X / Factor;
                ZoomLocation.Y = Location.Loc_Y / Factor;

                dnsGridLocations.Zoom_Location = ZoomLocation;
                dnsGridLocations.Set_Selected_Location(Location.Location_Name);
                Zoom_Window_Changed();
            }
        }
        /// <summary>
        /// Moves to the next location and displays it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForward_Click(object sender, EventArgs e)
        {
            // Fewer than three locations means no stepping, matching the disabled buttons. The
            // index wraps from last to first, then the view and the button states follow.
            if (Location_List.Count < 3) return;
            Find_Location_Index++;
            if (Find_Location_Index >= Location_List.Count) Find_Location_Index = 0;
            Select_Location();
            Set_Forward_Reverse();
        }
        /// <summary>
        /// Moves to the previous location and displays it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Wraps from first to last.
            if (Location_List.Count < 3) return;
            Find_Location_Index--;
            if (Find_Location_Index < 0) Find_Location_Index = Location_List.Count - 1;
            Select_Location();
            Set_Forward_Reverse();
        }
        #endregion
    }
}
