/*
 * Main window of the Data Net System designer. It opens or creates the project database file,
 * switches the working panel among the start, drawing, deploy and diagnostics pages, and owns the
 * one serial port used to talk to Data Net Modules. Working_Page records the page in front and
 * Communications_Page the page that receives serial traffic; Switch_Communications_Mode moves the
 * second to follow the first before each send, search or receive. A one-shot startup timer hides
 * the splash and shows the start page. After that, a one-second communications timer drives
 * auto-reconnect, polls the port for waiting bytes and ticks the page in front.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO.Ports;

namespace VELVETO
{
    public partial class DNS_Main : Form
    {
        /// <summary>
        /// Project name shown in the title. It is empty until a project is created, cloned or
        /// renamed here, and while empty Make_Title shows the bare title.
        /// </summary>
        public string DNS_Project_Name;

        /// <summary>
        /// Full path of the current project database. New, clone and rename set it to the data
        /// folder plus the project name plus ".dnsdb".
        /// </summary>
        public string DNS_Db_File;

        /// <summary>
        /// Folder holding project databases. It is read from DNSSupport.Get_Path_Name at load and
        /// created there if it is missing.
        /// </summary>
        public string DNS_Db_Folder;

        /// <summary>
        /// Open project database shared with the pages and report dialogs. It stays unset when the
        /// load-time version check fails.
        /// </summary>
        public DNSDatabase DNS_Db;

        /// <summary>
        /// Last drawing phase chosen. Select_Graphic_Panel changes it only for View, Graphic and
        /// Draw, and the graphic page is initialized with it.
        /// </summary>
        public DNSSupport.Designer_Phase Graphic_Phase;

        /// <summary>
        /// Page currently in front, written first by Select_Working_Panel. The communications timer
        /// ticks the page it names, and Switch_Communications_Mode copies it into
        /// Communications_Page.
        /// </summary>
        public DNSSupport.Designer_Phase Working_Page;

        /// <summary>
        /// Page that serial data is routed to. It starts as Start, which routes nothing; once it
        /// moves to View, Configure or Diagnostics, no code sets it back to Start.
        /// </summary>
        public DNSSupport.Designer_Phase Communications_Page;

        private List<string> Inputs = new List<string>();

        private List<string> IOs = new List<string>();

        private List<string> GateWays = new List<string>();

        private List<string> Nodes = new List<string>();

        private List<string> Displays = new List<string>();

        /// <summary>
        /// Snapshot of serial port names, taken on the first search and passed by reference to
        /// DNSSupport.Search_New_USB_Port. Disconnect_USB replaces it with the current names when
        /// ports disappear.
        /// </summary>
        private string[] Available_Ports;

        /// <summary>
        /// True while the communications timer may reconnect on its own. A manual connect clears
        /// it; closing the port or cancelling the port dialog sets it again.
        /// </summary>
        public bool Auto_Connect;

        /// <summary>
        /// Timer ticks left before a manual connection attempt is given up and auto-connect
        /// resumes. -1 means no countdown; at the one-second tick interval, 10 gives about ten
        /// seconds.
        /// </summary>
        private int Manual_Connect_Delay;

        /// <summary>
        /// Terminal window that Set_Term_Message writes to. It can be closed and disposed while
        /// this form stays open.
        /// </summary>
        public DNSMonitor Comm_Monitor = new DNSMonitor();

        public DNSLegend Legend = new DNSLegend();

        public DNSHelp Introduction_Box = new DNSHelp();

        /// <summary>
        /// Base title text; Make_Title appends Title_Current_Project and the project name to it.
        /// </summary>
        public const string Title = "Data Net System";

        public const string Short_Title = "DNS";

        public const string Title_Current_Project = " - Current Project:  ";

        public const string Not_In_Grid = "Not in Grid";

        /// <summary>
        /// Pages shown inside panelWorking. StartPage, GraphicPage, ConfigPage and DiagPage are
        /// created on first selection by Select_Working_Panel, then reused and only shown or
        /// hidden.
        /// </summary>
        public DNSAbout AboutPage;

        public DNSHelp HelpPage;

        public DNSDeploy ConfigPage;

        public DNSStart StartPage;

        public DNSGraphic GraphicPage;

        public DNSDiagnostics DiagPage;

        /// <summary>
        /// Report windows opened by the Show_ methods; each one is disposed and rebuilt on every
        /// request rather than reused.
        /// </summary>
        public DNSShowNet_Dialog Summary;

        public DNSBOM_Dialog BOMPage;

        public DNSWiringList_Dialog WireListPage;

        public DNSDisplayList_Dialog DisplayListPage;

        public DNSGatewayList_Dialog GatewayListPage;

        public DNSLocationMap_Dialog LocationMapPage;

        /// <summary>
        /// Splash shown from the constructor and hidden by the first startup tick.
        /// </summary>
        private DNS_Splash Open_Splash = new DNS_Splash();

        /// <summary>
        /// Sets the starting state before the form loads: project name and file empty, drawing
        /// phase Draw, and the EndPoint, Manager, IO and Router DPen pens dashed. Working_Page
        /// starts as Splash and Communications_Page as Start, so no serial data is routed yet.
        /// Auto-connect starts on, with no manual countdown.
        /// </summary>
        public DNS_Main()
        {
            InitializeComponent();
            // The splash stays up until timerStartup, which the designer enables at 5000 ms, fires
            // for the first time.
            Open_Splash.Show();
            DNS_Project_Name = "";
            DNS_Db_File = "";
            Graphic_Phase = DNSSupport.Designer_Phase.Draw;
            DNSSupport.EndPoint_DPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            DNSSupport.Manager_DPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            DNSSupport.IO_DPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            DNSSupport.Router_DPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            dnsRibbonMenuMain.MainForm = this;
            Working_Page = DNSSupport.Designer_Phase.Splash;
            Communications_Page = DNSSupport.Designer_Phase.Start;
            Auto_Connect = true;
            Manual_Connect_Delay = -1;
        }

        /// <summary>
        /// Finds the main window among the application's open forms by its Name, "DNS_Main". The
        /// result is null when that form is not open.
        /// </summary>
        public static DNS_Main Get_Main_Form()
        {
            return (DNS_Main)Application.OpenForms["DNS_Main"];
        }

        /// <summary>
        /// Writes only while the terminal window exists and has not been disposed, so messages sent
        /// after the user closes it are dropped.
        /// </summary>
        public void Set_Term_Message(string Msg)
        {
            if (Comm_Monitor!=null)
            {
                if (!Comm_Monitor.IsDisposed)
                {
                    Comm_Monitor.Set_Message(Msg);
                }
            }
        }

        /// <summary>
        /// Example: with project name "Plant A" the title reads "Data Net System - Current Project:
        /// Plant A"; with an empty name it is just "Data Net System".
        /// </summary>
        public void Make_Title()
        {
            if (DNS_Project_Name.Length>0)
            {
                labelTitle.Text = DNS_Main.Title + DNS_Main.Title_Current_Project + DNS_Project_Name;
            }
            else
            {
                labelTitle.Text = DNS_Main.Title;
            }
        }

        private void DNS_Main_Load(object sender, EventArgs e)
        {
            // Template database stored beside the executable. It is copied whenever the chosen
            // project file does not exist.
            String Empty_DB_File = Path.Combine(Application.StartupPath, "DataNetSystem" + ".dnsdb");

            try
            {
                panelWorking.Left = 0;
                panelWorking.Top = this.ClientRectangle.Width;
                panelWorking.Height = this.ClientRectangle.Height;
                panelWorking.Width = this.ClientRectangle.Width;

                
                // An empty "DNS Menu Pinned" registry value marks a first run, so every user
                // setting is seeded with its default, including "1" for a pinned menu and for
                // showing the introduction. Later runs skip this block and keep the stored values.
                if (((string)Application.UserAppDataRegistry.GetValue("DNS Menu Pinned", "")).Length == 0)
                {
                    Application.UserAppDataRegistry.SetValue("DNS Path Name","");

                    Application.UserAppDataRegistry.SetValue("DNS File Name", "");

                    Application.UserAppDataRegistry.SetValue("DNS Image Path Name", "");
                
                    Application.UserAppDataRegistry.SetValue("DNS Menu Pinned","1");

                    Application.UserAppDataRegistry.SetValue("Zoom Level", "1");

                    Application.UserAppDataRegistry.SetValue("Show Introduction", "1");
                } 
                
                DNS_Db_Folder = DNSSupport.Get_Path_Name();
                
                DNS_Db_File = DNSSupport.Get_Last_File_Name();
                
                // With no remembered file, or with the data folder missing, the project falls back
                // to "Sample Project.dnsdb" in that folder.
                if ((DNS_Db_File.Length==0)||(!Directory.Exists(DNS_Db_Folder)))
                {
                    DNS_Db_File = Path.Combine(DNS_Db_Folder, "Sample Project" + ".dnsdb");
                }

                if (!Directory.Exists(DNS_Db_Folder))
                {
                    Directory.CreateDirectory(DNS_Db_Folder);
                }

                if (!File.Exists(DNS_Db_File))
                {
                   // File.Copy throws if the template is missing, which lands in the catch below
                   // and closes the window.
                   File.Copy(Empty_DB_File, DNS_Db_File); 
                }
                
                // On a version mismatch the error is shown and DNS_Db stays unset, but the form
                // still opens.
                if (!DNSDatabase.Verify_Version(DNS_Db_File))
                {
                    MessageBox.Show("Incorrect DNS database version.","DNS - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    DNS_Db = new DNSDatabase(DNS_Db_File);
                }
               
                // Passing 0 hides the ribbon and title while the splash and start screens are up.
                Expand_Main_Ribbon(0);

            }
            catch(Exception Ex)
            {
               // Any failure while preparing the folder or the file is reported with the exception
               // text, and the main window is then closed.
               MessageBox.Show("Unable to Open DNS database file."+"\n"+Ex.Message,"DNS - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
               this.Close();
            }
        }

        /// <summary>
        /// Runs the new-project dialog. On OK it builds a database named after the project, seeds
        /// it with the shape library and opens the drawing page in Draw. Cancel returns false and
        /// changes nothing.
        /// </summary>
        public bool New_Project()
        {
            bool Success = false;

            DNSNewProject F = new DNSNewProject(DNS_Project_Name, DNS_Db_File, DNS_Db_Folder);

            if(F.ShowDialog() == DialogResult.OK)
            {
                // Save the project name.
                DNS_Project_Name = F.Project_Name;
                DNS_Db_File = Path.Combine(DNS_Db_Folder, DNS_Project_Name + ".dnsdb");
                DNSDatabase.Build_Database(DNS_Db_File, DNS_Project_Name);
                DNS_Db = new DNSDatabase(DNS_Db_File);
                DNS_Db.Load_Project();
                Add_Libary_Images();
                Make_Title();
                Select_Working_Panel(DNSSupport.Designer_Phase.Draw);
                Success = true;
            }

            F.Dispose();
            return Success;
        }

        /// <summary>
        /// Inserts each file in the DNSShapes folder beside the executable that DNSImage.Load_Image
        /// accepts; files it rejects are skipped. Directory.GetFiles throws if that folder does not
        /// exist.
        /// </summary>
        public void Add_Libary_Images()
        {
            DNSImage Img;
            foreach(string FilePath in Directory.GetFiles(Path.Combine(Application.StartupPath, "DNSShapes")))
            {
                Img = new DNSImage();
                if (Img.Load_Image(FilePath))
                {
                    DNS_Db.Insert_Image(Img,true);
                }
            }
        }

        /// <summary>
        /// Clone: the current database is opened and loaded as the source before the dialog
        /// appears. On OK a new database is built under the new name and becomes DNS_Db, and the
        /// source is then pasted into it.
        /// </summary>
        public bool Copy_Project()
        {
            bool Success;

            DNSDatabase SrcDNS_Db = new DNSDatabase(DNS_Db_File);

            SrcDNS_Db.Load_Project();

            Success = false;
            DNSNewProject F = new DNSNewProject(DNS_Project_Name,DNS_Db_File,DNS_Db_Folder);
            F.Text = "DNS - Clone Project";
            // The dialog starts with Keep_Deployed true and New_Project false. The user's final
            // Keep_Deployed value is passed negated to Paste_Project.
            F.Keep_Deployed = true;
            F.New_Project = false;
            if (F.ShowDialog() == DialogResult.OK)
            {
                DNS_Project_Name = F.Project_Name;
                DNS_Db_File = Path.Combine(DNS_Db_Folder, DNS_Project_Name + ".dnsdb");
                DNSDatabase.Build_Database(DNS_Db_File, DNS_Project_Name);
                DNS_Db = new DNSDatabase(DNS_Db_File);
                DNS_Db.Load_Project();
                Make_Title();
                // Copy the project levels and modules.
                SrcDNS_Db.Paste_Project(DNS_Db_File, 1, !F.Keep_Deployed);
                Success = true;
            }
            F.Dispose();
            return Success;
        }
 
        /// <summary>
        /// Renames by copy and then delete; the old file is deleted only when both files exist
        /// after the copy. File.Copy throws if NewName already exists, and then the old file is
        /// kept and the error is only written to the console.
        /// </summary>
        private void Rename_Old_File(String NewName, String OldName)
        {
            try
            {
                if (File.Exists(OldName))
                {
                    File.Copy(OldName, NewName);
                    if (File.Exists(OldName) && File.Exists(NewName))
                    {
                       File.Delete(OldName);
                    }
                }
            }
            catch(Exception Any)
            {
               Console.WriteLine("Rename_Old_File: " + Any.Message);
            }
        }

        /// <summary>
        /// Rename: on OK the database file is moved to the new project name, reopened, given the
        /// new name and loaded, and its path is stored through DNSSupport.Set_Path_Name. Cancel
        /// returns false with nothing changed.
        /// </summary>
        public bool Rename_Project()
        {
            bool Success = false;
            
            DNSNewProject F = new DNSNewProject(DNS_Project_Name, DNS_Db_File, DNS_Db_Folder);

            F.Text = "DNS - Rename Project";

            if (F.ShowDialog() == DialogResult.OK)
            {
                // Save the project name.
                String Old_DNS_Db_File = DNS_Db_File;
                DNS_Project_Name = F.Project_Name;
                // The new path is built the same way as for a new project, and then the old file
                // is copied to it and deleted.
                DNS_Db_File = Path.Combine(DNS_Db_Folder, DNS_Project_Name + ".dnsdb");
                Rename_Old_File(DNS_Db_File, Old_DNS_Db_File);
                DNS_Db = new DNSDatabase(DNS_Db_File);
                DNS_Db.Project_Name = DNS_Project_Name;
                DNS_Db.Load_Project();
                DNSSupport.Set_Path_Name(DNS_Db_File);
                Make_Title();
                
                Success = true;
            }
            F.Dispose();
            return Success;
        }

        private void Show_Deploy()
        {
            ConfigPage.Visible = true;
            ConfigPage.Dock = DockStyle.Fill;
            ConfigPage.Initialize_Deploy();
        }

        private bool Project_Released_Question()
        {
            bool Revise = false;

            DNSQuestion F = new DNSQuestion("DNS - Project Released","This project has already been ordered or used to configure Data Net Modules\r\n\r\nDo you want to make a revision?");
            if(F.ShowDialog()== DialogResult.Yes)
            {
                Revise = true;
            }
            F.Dispose();

            return Revise;
        }

        /// <summary>
        /// Recomputes the ribbon's two warning flags from the current database, range first and
        /// then unmatched inputs. It then redraws the ribbon buttons so they match the flags.
        /// </summary>
        public void Check_Locations()
        {
            Check_All_In_Range();
            Check_Inputs_Without_Outputs();
            dnsRibbonMenuMain.Set_Buttons();
            dnsRibbonMenuMain.Refresh();
        }

        /// <summary>
        /// Sets Input_Without_Output when any input has no output whose Origin_ID equals the
        /// input's Location_ID and whose Data_ID equals its own. Every input is compared with every
        /// output, and the scan stops at the first unmatched input. An empty input table, a full
        /// match, or an exception while loading leaves the flag false.
        /// </summary>
        private void Check_Inputs_Without_Outputs()
        {
            bool Found;
            Int64 Input_UID, Output_UID, Input_Location_ID, Origin;
            DataTable DT_Ins = new DataTable();
            DataTable DT_Outs = new DataTable();
            
            try
            {
                DNS_Db.Load_Inputs(ref DT_Ins);
                
                DNS_Db.Load_Outputs(ref DT_Outs);
                
                foreach (DataRow DR_In in DT_Ins.Rows)
                {
                    Input_Location_ID = DataBaseHelper.GetInt64(DR_In, "Location_ID");
                    
                    Input_UID = DataBaseHelper.GetInt64(DR_In, "Data_ID");
                    
                    Found = false;
                    
                    foreach (DataRow DR_Out in DT_Outs.Rows)
                    {
                        Origin = DataBaseHelper.GetInt64(DR_Out, "Origin_ID");
                        Output_UID = DataBaseHelper.GetInt64(DR_Out, "Data_ID");
                        // Example: an input at location 7 with Data_ID 3 is matched only by an
                        // output row with Origin_ID 7 and Data_ID 3.
                        if((Input_Location_ID == Origin)&&(Input_UID==Output_UID))
                        {
                            Found = true;
                            break;
                        }
                    }
                    if (!Found)
                    {
                        dnsRibbonMenuMain.Input_Without_Output = true;
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Check_Inputs_Without_Ooutputs: " + Ex.Message);
            }
            dnsRibbonMenuMain.Input_Without_Output = false;
        }

        /// <summary>
        /// Sets Out_Of_Range when some non-manager location has no other non-manager location
        /// within range. Manager rows are neither checked nor used as partners. With fewer than
        /// three locations in all the check is skipped and the flag cleared; an exception also
        /// leaves it false.
        /// </summary>
        private void Check_All_In_Range()
        {
            Int64 Loc_ID, Other_Loc_ID;
            Int32 X, Y, Other_X, Other_Y;
            bool Is_LR, Other_Is_LR;
            Point Pnt, Other_Pnt;
            bool IsMgr, IsOtherMgr;
            bool In_Range_Found;
            bool out_of_range = false;

            DataTable DT = new DataTable();

            try
            {
                DNS_Db.Load_Locations(ref DT);
                // Example: a project with only two locations never gets a range warning, however
                // far apart they are, because this count test fails before any distance is
                // compared.
                if (DT.Rows.Count >= 3)
                {
                    foreach (DataRow DR in DT.Rows)
                    {
                        Loc_ID = DataBaseHelper.GetInt64(DR, "Location_ID");
                        IsMgr = DataBaseHelper.GetBoolean(DR, "IsManager");
                        Is_LR = DataBaseHelper.GetBoolean(DR, "IsLongRange");
                        X = DataBaseHelper.GetInt32(DR, "XPos");
                        Y = DataBaseHelper.GetInt32(DR, "YPos");
                        Pnt = new Point(X, Y);
                        if (!IsMgr)
                        {
                            In_Range_Found = false;
                            foreach (DataRow DROther in DT.Rows)
                            {
                                Other_Loc_ID = DataBaseHelper.GetInt64(DROther, "Location_ID");
                                IsOtherMgr = DataBaseHelper.GetBoolean(DROther, "IsManager");
                                Other_Is_LR = DataBaseHelper.GetBoolean(DROther, "IsLongRange");
                                Other_X = DataBaseHelper.GetInt32(DROther, "XPos");
                                Other_Y = DataBaseHelper.GetInt32(DROther, "YPos");
                                Other_Pnt = new Point(Other_X, Other_Y);
                                if ((!IsOtherMgr) && (Loc_ID != Other_Loc_ID))
                                {
                                    // The long-range test applies when either end of the pair is
                                    // long range, so one long-range location extends the reach of
                                    // the pair.
                                    if ((Is_LR) || (Other_Is_LR))
                                    {
                                        In_Range_Found = DNSSupport.Locations_In_Range(Pnt, Other_Pnt, true);
                                    }
                                    else
                                    {
                                        In_Range_Found = DNSSupport.Locations_In_Range(Pnt, Other_Pnt, false);
                                    }
                                    if (In_Range_Found)
                                    {
                                        break;
                                    }
                                }
                            }
                            // In_Range_Found holds the result of the last pair tested. So it stays
                            // false when the location had no other non-manager to compare with,
                            // and that also counts as out of range.
                            if(!In_Range_Found)
                            {
                                // One isolated location is enough to raise the warning, so the
                                // scan stops here.
                                out_of_range = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    out_of_range = false;
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Check_All_In_Range: " + Ex.Message);
            }

            dnsRibbonMenuMain.Out_Of_Range = out_of_range;

        }

        public void Shrink_Main_Ribbon()
        {
            // Collapses the ribbon to its 25-pixel bar unless the user has pinned it open.
            if (!dnsRibbonMenuMain.Is_Pinned)
            {
                dnsRibbonMenuMain.Height = 25;
            }
        }


        /// <summary>
        ///   Resize the the ribbon menu the graphic window to the nomral size.
        /// </summary>
        public void Expand_Main_Ribbon(Int32 Sz)
        {
            // Sz is the ribbon height the panel is laid out below, and 0 hides both ribbon and
            // title. Example: when pinned, Sz 175 plus a 27-pixel title puts the panel top at 202,
            // and a 562-high client area minus the 25-pixel status strip leaves 562 − 202 − 25 =
            // 335. With Sz 0 the hidden title still counts, so the panel starts at 27.
            if (Sz == 0)
            {
                dnsRibbonMenuMain.Visible = false;
                labelTitle.Top = 0;
                labelTitle.Visible = false;
            }
            else
            {
                dnsRibbonMenuMain.Visible = true;
                dnsRibbonMenuMain.Expand_Menu();
                // The title sits directly under the ribbon, at whatever height Expand_Menu left
                // it.
                labelTitle.Top = dnsRibbonMenuMain.Height;
                labelTitle.Visible = true;
            }
            panelWorking.Left = 0;
            panelWorking.Top = Sz + labelTitle.Height;
            panelWorking.Height = ClientSize.Height - panelWorking.Top-statusStripForAssistance.Height;
            panelWorking.Width = ClientSize.Width;
            labelTitle.Left = 0;
            labelTitle.Width = ClientSize.Width;
            // The graphic page is notified through Zoom_Window_Changed only after the panel has
            // its new size.
            if (GraphicPage != null)
            {
                GraphicPage.Zoom_Window_Changed();
            }
        }

        /// <summary>
        /// Runs the three DNS_Db updates under a wait cursor: location names, then data names, then
        /// removal of unused modules. Each report dialog and the deploy page call this first, so
        /// they read the database after these updates.
        /// </summary>
        public void Done_Editing()
        {
            Cursor = Cursors.WaitCursor;
            DNS_Db.Update_Location_Names();
            DNS_Db.Update_Data_Names();
            DNS_Db.Remove_Unused_Modules();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Working_Page is set before anything else, so routing and timer ticks follow the new page
        /// even if page setup then throws. Each page is built once, docked to fill panelWorking,
        /// and from then on only shown or hidden. Every branch hides the other pages.
        /// </summary>
        public void Select_Working_Panel(DNSSupport.Designer_Phase Ph)
        {
            Working_Page = Ph;
            switch(Ph)
            {
                case DNSSupport.Designer_Phase.Start:
                    if (StartPage == null)
                    {
                        StartPage = new DNSStart();
                        StartPage.Dock = DockStyle.Fill;
                        panelWorking.Controls.Add(StartPage);
                    }
                    StartPage.MainForm = this;
                    
                    // The project list is rebuilt on every visit, so it includes files created,
                    // cloned or renamed since the last visit.
                    StartPage.Build_Project_List();
                    
                    StartPage.Visible = true;
                    
                    Expand_Main_Ribbon(0);
                    
                    if (GraphicPage != null) GraphicPage.Visible = false;
                    
                    if (ConfigPage != null) ConfigPage.Visible = false;
                    
                    if (DiagPage!=null) DiagPage.Visible = false;

                  break;
                case  DNSSupport.Designer_Phase.Graphic:
                case  DNSSupport.Designer_Phase.Draw:
                case  DNSSupport.Designer_Phase.View:
                case  DNSSupport.Designer_Phase.ViewOnly:
                    // Warnings are recomputed before the ribbon expands and draws its buttons.
                    Check_Locations();
                    // 175 is the pinned ribbon height and 25 the collapsed bar, the same height
                    // Shrink_Main_Ribbon uses.
                    Expand_Main_Ribbon(dnsRibbonMenuMain.Is_Pinned ? 175 : 25);
                    Graphic_Phase = Ph;
                    if (GraphicPage == null)
                    {
                        GraphicPage = new DNSGraphic();
                        GraphicPage.Dock = DockStyle.Fill;
                        panelWorking.Controls.Add(GraphicPage);
                    }

                    // View and ViewOnly open the drawing read-only; Graphic and Draw allow
                    // editing.
                    if ((Ph == DNSSupport.Designer_Phase.View) || (Ph == DNSSupport.Designer_Phase.ViewOnly))
                    {
                        GraphicPage.Read_Only = true;
                    }
                    else
                    {
                        GraphicPage.Read_Only = false;
                    }

                    GraphicPage.Design_Phase = Ph;
                    
                    GraphicPage.Main_Form = this;
                    
                    // The current DNS_Db is reassigned on each visit, so the page follows a
                    // database that a new, cloned or renamed project has replaced.
                    GraphicPage.Db = DNS_Db;
                    
                    GraphicPage.Visible = true;
                    
                    GraphicPage.Initialize_Page(Graphic_Phase);
                    if (StartPage != null) StartPage.Visible = false;
                    if (ConfigPage != null) ConfigPage.Visible = false;
                    if (DiagPage != null) DiagPage.Visible = false;
                    break;
                case DNSSupport.Designer_Phase.Configure:
                    Expand_Main_Ribbon(dnsRibbonMenuMain.Is_Pinned ? 175 : 25);
                    // Done_Editing runs before the deploy page initializes, so the page starts
                    // from the updated database.
                    Done_Editing();
                    if (ConfigPage == null)
                    {   
                        ConfigPage = new DNSDeploy();
                        ConfigPage.Main_Form = this;
                        ConfigPage.Dock = DockStyle.Fill;
                        panelWorking.Controls.Add(ConfigPage);
                    }
                    ConfigPage.Visible = true;
                    ConfigPage.Initialize_Deploy();
                    if (StartPage != null) StartPage.Visible = false;
                    if (GraphicPage!=null) GraphicPage.Visible = false;
                    if (DiagPage != null) DiagPage.Visible = false;
                    break;
                case DNSSupport.Designer_Phase.Diagnostics:
                    Expand_Main_Ribbon(dnsRibbonMenuMain.Is_Pinned ? 175 : 25);
                    if (DiagPage == null)
                    {
                        DiagPage = new DNSDiagnostics();
                        DiagPage.MainForm = this;
                        DiagPage.Dock = DockStyle.Fill;
                        panelWorking.Controls.Add(DiagPage);
                    }
                    DiagPage.Visible = true;
                    if (StartPage != null) StartPage.Visible = false;
                    if (GraphicPage != null) GraphicPage.Visible = false;
                    if (ConfigPage != null) ConfigPage.Visible = false;
                    break;
            }
        }

        public void Select_Graphic_Panel(DNSSupport.Designer_Phase Ph)
        {
            // Only View, Graphic and Draw are adopted as the drawing phase. Any other value keeps
            // the previous phase, but the ribbon and the page are still refreshed with it.
            // GraphicPage must already exist.
            if ((Ph == DNSSupport.Designer_Phase.View) ||
                (Ph == DNSSupport.Designer_Phase.Graphic) || (Ph == DNSSupport.Designer_Phase.Draw))
            {
                 Graphic_Phase = Ph;
            }
            dnsRibbonMenuMain.Graphic_Phase = Graphic_Phase;
            dnsRibbonMenuMain.Set_Buttons();
            GraphicPage.Initialize_Page(Graphic_Phase);
        }
 
        public void Set_Ribbon_Buttons()
        {
            dnsRibbonMenuMain.Set_Buttons();
        }
 
        public void Set_Diagnostic_Mode(DNSSupport.DNM_Diagnostic_Mode DMode)
        {
            // DiagPage is used here before the null checks below, so it must already exist. The
            // modes in the first group hide the ribbon and show the cancel button; every other
            // mode brings the ribbon back and hides that button.
            dnsRibbonMenuMain.Set_Diag_Buttons(DMode);
            DiagPage.Diagnostic_Mode = DMode;
            DiagPage.Show_Message();
            switch(DMode)
            {
                case DNSSupport.DNM_Diagnostic_Mode.Programming:
                case DNSSupport.DNM_Diagnostic_Mode.Updating:
                case DNSSupport.DNM_Diagnostic_Mode.Monitor_Point_Statistics:
                case DNSSupport.DNM_Diagnostic_Mode.Monitor_Code_Statistics:
                case DNSSupport.DNM_Diagnostic_Mode.Normalize_Code_Statistics:        
                case DNSSupport.DNM_Diagnostic_Mode.Normalize_Point_Statistics:
                    dnsRibbonMenuMain.Visible = false;
                    if (DiagPage != null)
                    {
                        DiagPage.Show_Cancel_Button(true);
                        DiagPage.Cancel_Diagnostic_Mode();
                    }
                    break;
                default:
                    dnsRibbonMenuMain.Visible = true;
                    if (DiagPage != null)
                    {
                        DiagPage.Show_Cancel_Button(false);
                    }
                    break;
            }
        }

        public void Update_DNM_Firmware(String FName)
        {
            // The firmware file name is stored on the diagnostics page and is dropped when that
            // page has not been created yet.
            if (DiagPage != null)
            {
                DiagPage.Update_File_Name = FName;
            }
        }

        public void Show_Summary()
        {
            // Done_Editing runs first. Any earlier Summary window still open is disposed, and a
            // new modeless window is built over the current DNS_Db and titled with the project
            // name. Show_BOM, Show_Wiring_List, Show_Display_List, Show_Gateway_List and
            // Show_Location_Map below follow the same pattern.
            Done_Editing();
            if (Summary != null)
            {
                if (!Summary.IsDisposed)
                {
                    Summary.Dispose();
                    Summary = null;
                }
            }
            Summary = new DNSShowNet_Dialog(DNS_Db);
            Summary.Text = "DNS - Data Net Summary for: " + DNS_Project_Name;
            Summary.Show();
            Summary.WindowState = FormWindowState.Normal;
        }

        public void Show_BOM()
        {
            Done_Editing();
            if (BOMPage != null)
            {
                if (!BOMPage.IsDisposed)
                {
                    BOMPage.Dispose();
                    BOMPage = null;
                }
            }
            BOMPage = new DNSBOM_Dialog(DNS_Db);
            BOMPage.Text = "DNS - Module Summary for: " + DNS_Project_Name;
            BOMPage.Show();
            BOMPage.WindowState = FormWindowState.Normal;
        }

        public void Show_Wiring_List()
        {
            Done_Editing();
            if (WireListPage != null)
            {
                if (!WireListPage.IsDisposed)
                {
                    WireListPage.Dispose();
                    WireListPage = null;
                }
            }
            WireListPage = new DNSWiringList_Dialog(DNS_Db);
            WireListPage.Text = "DNS - Terminal Wiring List(s) for: " + DNS_Project_Name;
            WireListPage.Width = 850;
            WireListPage.Show();
            WireListPage.WindowState = FormWindowState.Normal;
        }

        public void Show_Display_List()
        {
            Done_Editing();
            if (DisplayListPage != null)
            {
                if (!DisplayListPage.IsDisposed)
                {
                    DisplayListPage.Dispose();
                    DisplayListPage = null;
                }
            }
            DisplayListPage = new DNSDisplayList_Dialog(DNS_Db);
            DisplayListPage.Text = "DNS - Display List(s) for: " + DNS_Project_Name;
            DisplayListPage.Show();
            DisplayListPage.WindowState = FormWindowState.Normal;
        }

        public void Show_Gateway_List()
        {
            Done_Editing();
            if (GatewayListPage != null)
            {
                if (!GatewayListPage.IsDisposed)
                {
                    GatewayListPage.Dispose();
                    GatewayListPage = null;
                }
            }
            GatewayListPage = new DNSGatewayList_Dialog(DNS_Db);
            GatewayListPage.Text = "DNS - Gateway List(s) for: " + DNS_Project_Name;
            GatewayListPage.Show();
            GatewayListPage.WindowState = FormWindowState.Normal;
        }

        public void Show_Location_Map()
        {
            Done_Editing();
            if (LocationMapPage != null)
            {
                if (!LocationMapPage.IsDisposed)
                {
                    LocationMapPage.Dispose();
                    LocationMapPage = null;
                }
            }
            LocationMapPage = new DNSLocationMap_Dialog(DNS_Db);
            LocationMapPage.Text = "DNS - Location Map for: " + DNS_Project_Name;
            LocationMapPage.Show();
            LocationMapPage.WindowState = FormWindowState.Normal;
        }

        public void Connect_Button()
        {
            // Toggles the connection. With the port open it closes it and hands control back to
            // auto-connect. Otherwise auto-connect is paused while the port dialog is up; on OK
            // the chosen port is opened and a 10-tick countdown starts, and on cancel auto-connect
            // resumes.
            try
            {
                if (serialPortDNM.IsOpen)
                {
                    Auto_Connect = true;
                    serialPortDNM.Close();
                    Set_USB_Button();
                }
                else
                {
                    Manual_Connect_Delay = -1;
                    Auto_Connect = false;
                    DNSSearchDNM F = new DNSSearchDNM();
                    // The dialog starts on the port last used, when one has been set.
                    if(serialPortDNM.PortName.Length>0)
                    {
                        F.Comm_Port = serialPortDNM.PortName;
                    }
                    if (F.ShowDialog() == DialogResult.OK)
                    {
                        // The countdown is set before Open. If Open throws, the catch leaves
                        // auto-connect off with the countdown running, and the timer later turns
                        // auto-connect back on.
                        Manual_Connect_Delay = 10;
                        serialPortDNM.PortName = F.Comm_Port;
                        serialPortDNM.Open();
                        Set_USB_Button();
                        Set_Term_Message("Opening: " + serialPortDNM.PortName);
                    }
                    else
                    {
                        Auto_Connect = true;
                    }
                    F.Dispose();
                }
            }
            catch (Exception Any)
            {
                Console.WriteLine("buttonUSB_Click: " + Any.Message);
            }
        }

        private void timerStartup_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes this run only once, five seconds after start. It
            // ends the splash and starts the one-second communications polling.
            timerStartup.Enabled = false;
            Open_Splash.Hide();
            this.WindowState = FormWindowState.Maximized;
            Select_Working_Panel(DNSSupport.Designer_Phase.Start);
            Make_Title();
            timerCommunications.Enabled = true;
            // The introduction window opens only when DNSSupport.Show_Introduction returns true.
            if (DNSSupport.Show_Introduction())
            {
                Introduction_Box.Show();
            }
        }
        /// <summary>
        /// Communications_Page is synced to the current Working_Page before routing, so received
        /// data goes to the page now in front. When the working page is Start or one of the drawing
        /// phases, the switch leaves it alone and the last communications page keeps receiving.
        /// Data is dropped while Communications_Page is still Start. SerialPort raises this on its
        /// own thread, so it is handed over to the form's thread, where the timer ticks the pages.
        /// </summary>
        private void serialPortDNM_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same handler on the UI thread and returns at once, so the
                // serial thread never waits for the pages.
                BeginInvoke(new SerialDataReceivedEventHandler(serialPortDNM_DataReceived), sender, e);
                return;
            }
            Switch_Communications_Mode();

            try
            {
                switch (Communications_Page)
                {
                    case DNSSupport.Designer_Phase.View:
                        if (GraphicPage != null)
                        {
                            GraphicPage.DataReceived(sender, e);
                        }
                        break;
                    case DNSSupport.Designer_Phase.Configure:
                        if (ConfigPage != null)
                        {
                            ConfigPage.DataReceived(sender, e);
                        }
                        break;
                    case DNSSupport.Designer_Phase.Diagnostics:
                        if (DiagPage != null)
                        {
                            DiagPage.DataReceived(sender, e);
                        }
                        break;
                }
            }
            catch (Exception Any)
            {
                Console.WriteLine("serialPortDNM_DataReceived: " + Any.Message);
            }
        }

        /// <summary>
        /// Sets Communications_Page to Working_Page when the front page is View, Configure or
        /// Diagnostics and differs from the current communications page. If the port is closed, it
        /// then asks the new page to connect. Returns true only when it switched; an unchanged
        /// page, Start or a drawing phase in front, or an exception gives false. Example:
        /// Diagnostics receiving and Configure in front gives Configure and true.
        /// </summary>
        public bool Switch_Communications_Mode()
        {
            try
            {
                switch (Communications_Page)
                {
                    // From Start any of the three communication pages can be entered; no branch
                    // sets Communications_Page back to Start.
                    case DNSSupport.Designer_Phase.Start:
                        if (Working_Page == DNSSupport.Designer_Phase.Configure)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (ConfigPage != null) ConfigPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        else if (Working_Page == DNSSupport.Designer_Phase.View)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (GraphicPage != null) GraphicPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        else if (Working_Page == DNSSupport.Designer_Phase.Diagnostics)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (DiagPage != null) DiagPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        break;
                    case DNSSupport.Designer_Phase.Diagnostics:
                        if (Working_Page == DNSSupport.Designer_Phase.Configure)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (ConfigPage != null) ConfigPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        else if (Working_Page == DNSSupport.Designer_Phase.View)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (GraphicPage!=null) GraphicPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        break;
                    case DNSSupport.Designer_Phase.View:
                        if (Working_Page == DNSSupport.Designer_Phase.Configure)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (ConfigPage != null) ConfigPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        else if (Working_Page == DNSSupport.Designer_Phase.Diagnostics)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (DiagPage != null) DiagPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        break;
                    case DNSSupport.Designer_Phase.Configure:
                        if (Working_Page == DNSSupport.Designer_Phase.View)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (GraphicPage != null) GraphicPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        else if (Working_Page == DNSSupport.Designer_Phase.Diagnostics)
                        {
                            Communications_Page = Working_Page;
                            if (!serialPortDNM.IsOpen)
                            {
                                if (DiagPage != null) DiagPage.Connect_Via_USB();
                            }
                            return true;
                        }
                        break;
                }
            }
            catch (Exception Any)
            {
                Console.WriteLine("Switch_Communications_Mode: " + Any.Message);
            }
            return false;
        }

        public void Reset_USB()
        {
            // Refreshes the ribbon's USB button and asks the page that owns communications to
            // reconnect; nothing more happens while that page is Start. Search_DNM, Send_String
            // and the timer fall back on this after a failure.
            try
            {
                Set_USB_Button();
                switch (Communications_Page)
                {
                    case DNSSupport.Designer_Phase.View:
                        if (GraphicPage != null) GraphicPage.Connect_Via_USB();
                        break;
                    case DNSSupport.Designer_Phase.Configure:
                        if (ConfigPage != null) ConfigPage.Connect_Via_USB();
                        break;
                    case DNSSupport.Designer_Phase.Diagnostics:
                        if (DiagPage != null) DiagPage.Connect_Via_USB();
                        break;
                }
             }
            catch (Exception Any)
            {
                Console.WriteLine("Reset_USB: " + Any.Message);
            }
        }

        public bool Search_DNM()
        {
            // Returns true when the port is already open, or when a port was found and opened. The
            // port-name snapshot is taken only on the first call, and an empty name from
            // Search_New_USB_Port means there is nothing to open. An exception is logged, followed
            // by Reset_USB, and returns false.
            String Port_Name;

            try
            {
                Switch_Communications_Mode();

                if (!serialPortDNM.IsOpen)
                {
                    if (Available_Ports == null)
                    {
                        Available_Ports = SerialPort.GetPortNames();                        
                    }

                    Port_Name = DNSSupport.Search_New_USB_Port(ref Available_Ports);
                    if (Port_Name.Length > 0)
                    {
                        serialPortDNM.PortName = Port_Name;
                        serialPortDNM.Open();
                        Set_USB_Button();
                        Set_Term_Message("Opening: " + serialPortDNM.PortName);
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Any)
            {
                Console.WriteLine("Search_DNM: " + Any.Message);
                Reset_USB();
            }
            return false;
        }

        public bool Disconnect_USB()
        {
            // Updates the port snapshot from the names present now. The snapshot is replaced when
            // none exists or when fewer ports are present, but not when ports were added. It then
            // closes an open port, turns auto-connect back on and refreshes the button. Returns
            // true unless something throws.
            try
            {
                String[] USB_Ports = SerialPort.GetPortNames();

                if (USB_Ports == null)
                {
                    Available_Ports = null;
                }
                else if (Available_Ports == null)
                {
                    Available_Ports = USB_Ports;
                }
                else if (USB_Ports.Length < Available_Ports.Length)
                {
                    Available_Ports = USB_Ports;
                }

                // Close the current "open" port.
                if (serialPortDNM.IsOpen)
                {
                    Set_Term_Message("Closing: " + serialPortDNM.PortName);
                    Auto_Connect = true;
                    serialPortDNM.Close();
                    Set_USB_Button();
                }
                return true;
            }
            catch (Exception Any)
            {
                Console.WriteLine("Disconnect_USB: " + Any.Message);
            }
            return false;
        }

        public bool Send_String(String Cmd)
        {
            // Returns true only when the command was written. Input still buffered is discarded
            // before writing, so bytes received earlier are not mixed with what arrives after this
            // write. A closed port or a failed write triggers Reset_USB and returns false.
            try
            {
                Switch_Communications_Mode();
                if (serialPortDNM.IsOpen)
                {
                    serialPortDNM.DiscardInBuffer();
                    serialPortDNM.Write(Cmd);
                    Set_Term_Message("Tx: " + Cmd);
                    return true;
                }
                else
                {
                    Reset_USB();
                }
             }
            catch (Exception Any)
            {
                Console.WriteLine("Send_String: " + Any.Message);
                Reset_USB();
             }
            return false;
        }

        public void Set_USB_Button()
        {
            dnsRibbonMenuMain.Set_USB_Button();
        }

        private void timerCommunications_Tick(object sender, EventArgs e)
        {
            // Runs every second on the UI thread. In auto mode, a closed port whose ribbon button
            // status is 1 triggers Reset_USB. In manual mode the countdown runs down from 10; at
            // 0, if the port is still closed, auto mode returns and a reconnect is tried, while an
            // open port leaves the countdown at 0 and auto mode off.
            if (Auto_Connect)
            {
                if (!serialPortDNM.IsOpen)
                {
                    if (dnsRibbonMenuMain.USB_Button_Status == 1)
                    {
                        Reset_USB();
                    }
                }
            }
            else
            {
                if(Manual_Connect_Delay>0)
                {
                    Manual_Connect_Delay--;
                }
                else if(Manual_Connect_Delay==0)
                {
                    if (!serialPortDNM.IsOpen)
                    {
                        Manual_Connect_Delay = -1;
                        Auto_Connect = true;
                        Reset_USB();
                    }
                }
            }
            // Mono never raises DataReceived, so bytes waiting on the port are handed over here. A
            // port whose device is gone throws, and is then closed.
            try
            {
                if (serialPortDNM.IsOpen && serialPortDNM.BytesToRead > 0)
                {
                    // The handler gets null event args on this path, so a page's DataReceived
                    // cannot rely on e.
                    serialPortDNM_DataReceived(serialPortDNM, null);
                }
            }
            catch (Exception Any)
            {
                Console.WriteLine("timerCommunications_Tick: " + Any.Message);
                Disconnect_USB();
            }
            // Ticks follow Working_Page directly, and Start or a drawing phase in front gets no
            // tick.
            switch (Working_Page)
            {
                case DNSSupport.Designer_Phase.View:
                    if (GraphicPage != null)
                    {
                        GraphicPage.Communications_Tick();
                    }
                    break;
                case DNSSupport.Designer_Phase.Configure:
                    if (ConfigPage != null)
                    {
                        ConfigPage.Communications_Tick();
                    }
                    break;
                case DNSSupport.Designer_Phase.Diagnostics:
                    if (DiagPage != null)
                    {
                        DiagPage.Communications_Tick();
                    }
                    break;
            }
        }
    }
}
