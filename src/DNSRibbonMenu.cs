/*
 * Lets the user drive the main form: the buttons hand their actions to DNS_Main through Main_Form,
 * which MainForm must set before any handler or Set_Buttons runs. The pinned state lives in the
 * user's registry value "DNS Menu Pinned", and Expand_Menu reads it for the height before calling
 * Set_Buttons. Set_Buttons reads the main form's database and working page to enable groups, mark
 * the current phase and show the warnings, whose flags the setters only store. Phase and
 * diagnostic buttons carry their enum value in Tag, and shared handlers read it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// The main form's menu. Its top 25 pixels hold the USB button, the warnings and the pin
    /// button; pinned, it is 175 high and shows the button groups below them. Unpinned, it opens
    /// over the page while the pointer is on it.
    /// </summary>
    public class DNSRibbonMenu : UserControl
    {
        #region Controls
        private Button buttonUSB;
        private Label labelOutOfRange;
        private Label labelInputWithoutOutput;
        private Button buttonPin;
        private GroupBox groupBoxProject;
        private Button buttonNew;
        private Button buttonOpen;
        private Button buttonClone;
        private Button buttonRename;
        private GroupBox groupBoxPhases;
        private Button buttonDraw;
        private Button buttonLocations;
        private Button buttonView;
        private Button buttonConfigure;
        private Button buttonDiagnostics;
        private GroupBox groupBoxReports;
        private Button buttonSummary;
        private Button buttonBOM;
        private Button buttonWiringList;
        private Button buttonDisplayList;
        private Button buttonGatewayList;
        private Button buttonLocationMap;
        private GroupBox groupBoxWindows;
        private Button buttonMonitor;
        private Button buttonLegend;
        private Button buttonHelp;
        private Button buttonAbout;
        private GroupBox groupBoxDiagnostics;
        private Button buttonProgramming;
        private Button buttonFirmware;
        private Button buttonPointStatistics;
        private Button buttonCodeStatistics;
        private Button buttonNormalizeCodes;
        private Button buttonNormalizePoints;
        #endregion

        /// <summary>
        /// Null until MainForm is set; the handlers and Set_Buttons dereference it without a check.
        /// </summary>
        private DNS_Main Main_Form;

        /// <summary>
        /// Stored by Out_Of_Range; the label only changes at the next Set_Buttons call, and it
        /// stays hidden while no project is open.
        /// </summary>
        private bool Warn_Out_Of_Range;

        private bool Warn_Input_Without_Output;

        /// <summary>
        /// Starts at Splash, so the first Set_Buttons call on any other page counts as a page
        /// change and resets Shown_Phase.
        /// </summary>
        private DNSSupport.Designer_Phase Shown_Page = DNSSupport.Designer_Phase.Splash;

        /// <summary>
        /// This is the phase button that Set_Buttons marks; Clone and Rename select this phase
        /// again after reopening the project.
        /// </summary>
        private DNSSupport.Designer_Phase Shown_Phase = DNSSupport.Designer_Phase.Draw;

        private int USB_Status = 1;

        #region Form Intialization
        public DNSRibbonMenu()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        public DNS_Main MainForm
        {
            set { Main_Form = value; }
        }

        /// <summary>
        /// "1" pins the menu. Unpinned is stored as "0", because an empty value makes DNS_Main
        /// seed the first-run settings again.
        /// </summary>
        public bool Is_Pinned
        {
            // GetValue returns the default "" when the value is missing, so a fresh profile reads
            // as unpinned; the value is read anew on every call.
            get { return (string)Application.UserAppDataRegistry.GetValue("DNS Menu Pinned", "") == "1"; }
        }

        public bool Input_Without_Output
        {
            set { Warn_Input_Without_Output = value; }
        }

        public bool Out_Of_Range
        {
            set { Warn_Out_Of_Range = value; }
        }

        public DNSSupport.Designer_Phase Graphic_Phase
        {
            set { Shown_Phase = value; }
        }

        /// <summary>
        /// 1 while a connection is wanted, so the communications timer may reconnect a closed
        /// port; 0 after the user disconnected with the USB button.
        /// </summary>
        public int USB_Button_Status
        {
            get { return USB_Status; }
        }
        #endregion

        #region Methods
        public void Expand_Menu()
        {
            // Unpinned, only the 25-pixel strip stays; pinned, the height of 175 also shows the
            // groups.
            Height = Is_Pinned ? 175 : 25;
            buttonPin.Text = Is_Pinned ? "Unpin Menu" : "Pin Menu";
            Set_Buttons();
        }

        /// <summary>
        /// A page chosen anew shows its own phase; Graphic_Phase then follows the mode changes
        /// made on that page. With no project open only the project buttons that need none work.
        /// </summary>
        public void Set_Buttons()
        {
            bool Open = (Main_Form.DNS_Db != null);

            if (Main_Form.Working_Page != Shown_Page)
            {
                Shown_Page = Main_Form.Working_Page;
                // No button carries ViewOnly, so that page marks View; any other page marks the
                // button with its own value, and a page such as Start matches none.
                Shown_Phase = (Shown_Page == DNSSupport.Designer_Phase.ViewOnly) ? DNSSupport.Designer_Phase.View : Shown_Page;
            }
            buttonClone.Enabled = Open;
            buttonRename.Enabled = Open;
            groupBoxPhases.Enabled = Open;
            groupBoxReports.Enabled = Open;
            // Each control in the group is cast to Button and its Tag to Designer_Phase, so
            // anything added there needs both.
            foreach (Button B in groupBoxPhases.Controls)
            {
                Mark_Button(B, (DNSSupport.Designer_Phase)B.Tag == Shown_Phase);
            }
            groupBoxDiagnostics.Visible = (Shown_Page == DNSSupport.Designer_Phase.Diagnostics);
            labelOutOfRange.Visible = Open && Warn_Out_Of_Range;
            labelInputWithoutOutput.Visible = Open && Warn_Input_Without_Output;
        }

        public void Set_Diag_Buttons(DNSSupport.DNM_Diagnostic_Mode DMode)
        {
            // Firmware carries the Updating tag, so passing Updating marks it; every other button
            // here is unmarked in the same pass.
            foreach (Button B in groupBoxDiagnostics.Controls)
            {
                Mark_Button(B, (DNSSupport.DNM_Diagnostic_Mode)B.Tag == DMode);
            }
        }

        public void Set_USB_Button()
        {
            if (Main_Form.serialPortDNM.IsOpen)
            {
                buttonUSB.Text = "USB: " + Main_Form.serialPortDNM.PortName;
                Mark_Button(buttonUSB, true);
            }
            else
            {
                buttonUSB.Text = "USB: Not Connected";
                Mark_Button(buttonUSB, false);
            }
        }

        private void Mark_Button(Button B, bool Marked)
        {
            // Marked buttons turn to Color_Text2 behind white text; unmarked ones get the colors
            // Setup_Button gives, so unmarking restores the first look.
            B.BackColor = Marked ? DNSSupport.Color_Text2 : DNSSupport.Color_Background1;
            B.ForeColor = Marked ? Color.White : DNSSupport.Color_Text2;
        }
        #endregion

        #region Events
        private void DNSRibbonMenu_MouseEnter(object sender, EventArgs e)
        {
            // Pinned, the menu is already 175 high; unpinned, the pointer entering opens it to
            // that height over the page.
            if (!Is_Pinned)
            {
                Height = 175;
            }
        }

        /// <summary>
        /// Moving onto one of the menu's own buttons also raises MouseLeave, so only a pointer
        /// outside the menu closes it.
        /// </summary>
        private void DNSRibbonMenu_MouseLeave(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, so it is turned into client coordinates
            // before the test against the menu's own rectangle.
            if (!ClientRectangle.Contains(PointToClient(Cursor.Position)))
            {
                Main_Form.Shrink_Main_Ribbon();
            }
        }

        private void buttonPin_Click(object sender, EventArgs e)
        {
            // Is_Pinned is read before the write to flip the value, and again after it for the new
            // height: a stored "1" becomes "0" and the ribbon goes to 25, while "0" or a missing
            // value becomes "1" and 175.
            Application.UserAppDataRegistry.SetValue("DNS Menu Pinned", Is_Pinned ? "0" : "1");
            Main_Form.Expand_Main_Ribbon(Is_Pinned ? 175 : 25);
        }

        private void buttonUSB_Click(object sender, EventArgs e)
        {
            // An open port means the click disconnects, so the status is 0; a closed port means a
            // connection is wanted, so it is 1. The value is stored before Connect_Button runs.
            USB_Status = Main_Form.serialPortDNM.IsOpen ? 0 : 1;
            Main_Form.Connect_Button();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            Main_Form.New_Project();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Main_Form.Select_Working_Panel(DNSSupport.Designer_Phase.Start);
            // The hidden menu is not set again on the Start page, so it notes the page change here.
            Set_Buttons();
        }

        /// <summary>
        /// Clone and Rename open the project anew, so the phase shown (on the graphic page, its
        /// mode) is selected again to use it.
        /// </summary>
        private void buttonClone_Click(object sender, EventArgs e)
        {
            // When Copy_Project returns false, the page is left as it was.
            if (Main_Form.Copy_Project())
            {
                Main_Form.Select_Working_Panel(Shown_Phase);
            }
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            if (Main_Form.Rename_Project())
            {
                Main_Form.Select_Working_Panel(Shown_Phase);
            }
        }

        /// <summary>
        /// Draw and Locations both edit the graphic page, so moving between them only changes the
        /// page's mode. Every other move selects the page anew.
        /// </summary>
        private void buttonPhase_Click(object sender, EventArgs e)
        {
            // Example: on the Draw page, Locations (tag Graphic) only switches the mode through
            // Select_Graphic_Panel; on the View page, Draw selects the whole page through
            // Select_Working_Panel.
            DNSSupport.Designer_Phase Ph = (DNSSupport.Designer_Phase)((Button)sender).Tag;

            if (((Ph == DNSSupport.Designer_Phase.Draw) || (Ph == DNSSupport.Designer_Phase.Graphic)) &&
                ((Main_Form.Working_Page == DNSSupport.Designer_Phase.Draw) || (Main_Form.Working_Page == DNSSupport.Designer_Phase.Graphic)))
            {
                Main_Form.Select_Graphic_Panel(Ph);
            }
            else
            {
                Main_Form.Select_Working_Panel(Ph);
            }
        }

        private void buttonSummary_Click(object sender, EventArgs e)
        {
            Main_Form.Show_Summary();
        }

        private void buttonBOM_Click(object sender, EventArgs e)
        {
            Main_Form.Show_BOM();
        }

        private void buttonWiringList_Click(object sender, EventArgs e)
        {
            Main_Form.Show_Wiring_List();
        }

        private void buttonDisplayList_Click(object sender, EventArgs e)
        {
            Main_Form.Show_Display_List();
        }

        private void buttonGatewayList_Click(object sender, EventArgs e)
        {
            Main_Form.Show_Gateway_List();
        }

        private void buttonLocationMap_Click(object sender, EventArgs e)
        {
            Main_Form.Show_Location_Map();
        }

        private void buttonMonitor_Click(object sender, EventArgs e)
        {
            // Only a disposed monitor is replaced; an existing undisposed one is shown again.
            // Comm_Monitor must not be null here.
            if (Main_Form.Comm_Monitor.IsDisposed)
            {
                Main_Form.Comm_Monitor = new DNSMonitor();
            }
            Main_Form.Comm_Monitor.Show();
            Main_Form.Comm_Monitor.WindowState = FormWindowState.Normal;
        }

        private void buttonLegend_Click(object sender, EventArgs e)
        {
            // The same Legend form is shown modally each time; ShowDialog hides rather than
            // disposes it on close, so it can be shown again.
            Main_Form.Legend.ShowDialog();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Close any open Help Window
            if (Main_Form.HelpPage != null && !Main_Form.HelpPage.IsDisposed)
            {
                // Disposing the old window before making a new one leaves at most one help window,
                // and the new one opens at the introduction page.
                Main_Form.HelpPage.Dispose();
                Main_Form.HelpPage = null;
            }

            Main_Form.HelpPage = new DNSHelp("Introduction.html");
            Main_Form.HelpPage.Show();
            Main_Form.HelpPage.WindowState = FormWindowState.Normal;
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            // Created on first use and then reused, since a form closed after ShowDialog is
            // hidden, not disposed.
            if (Main_Form.AboutPage == null)
            {
                Main_Form.AboutPage = new DNSAbout();
            }
            Main_Form.AboutPage.ShowDialog();
        }

        private void buttonDiagMode_Click(object sender, EventArgs e)
        {
            // The clicked button's Tag holds its DNM_Diagnostic_Mode, so each button wired here
            // must carry one.
            Main_Form.Set_Diagnostic_Mode((DNSSupport.DNM_Diagnostic_Mode)((Button)sender).Tag);
        }

        private void buttonFirmware_Click(object sender, EventArgs e)
        {
            OpenFileDialog F = new OpenFileDialog();
            F.Filter = "DNM Firmware (*.s19)|*.s19";
            F.Title = "DNS - Update DNM Firmware";
            // A cancelled dialog changes nothing. A chosen file goes to Update_DNM_Firmware, and
            // the mode is then set to Updating, which is the Firmware button's tag.
            if (F.ShowDialog() == DialogResult.OK)
            {
                Main_Form.Update_DNM_Firmware(F.FileName);
                Main_Form.Set_Diagnostic_Mode(DNSSupport.DNM_Diagnostic_Mode.Updating);
            }
            F.Dispose();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Buttons are 23 high and sit 25 apart; those in a group start 16 below its top.
        /// </summary>
        private void Setup_Button(Button B, string Name, int X, int Y, int Width, string Text, EventHandler Click)
        {
            B.BackColor = DNSSupport.Color_Background1;
            B.ForeColor = DNSSupport.Color_Text2;
            B.Location = new Point(X, Y);
            B.Name = Name;
            B.Size = new Size(Width, 23);
            B.Text = Text;
            B.UseVisualStyleBackColor = false;
            B.Click += Click;
        }

        private void Setup_Group(GroupBox G, string Name, string Text, int X, int Width, Control[] Buttons)
        {
            G.Controls.AddRange(Buttons);
            // Groups start at Y 27, just below the 25-high strip, and end at 172, inside the open
            // menu's 175. Five buttons at 16 + 4 × 25 reach 139, within the group's 145.
            G.Location = new Point(X, 27);
            G.Name = Name;
            G.Size = new Size(Width, 145);
            G.Text = Text;
        }

        private void Setup_Warning(Label L, string Name, int X, string Text)
        {
            L.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            L.ForeColor = Color.FromArgb(177, 0, 0);
            // Both warnings sit in the strip at Y 1; at X 160 and 310 with a width of 150, the
            // first ends where the second begins.
            L.Location = new Point(X, 1);
            L.Name = Name;
            L.Size = new Size(150, 23);
            L.Text = Text;
            L.TextAlign = ContentAlignment.MiddleLeft;
            L.Visible = false;
        }

        /// <summary>
        /// Each group's X is the previous group's X plus its width plus 4: 4 + 96 + 4 = 104, then
        /// 204, 394 and 494. The Diagnostics group ends at 694, where the right-anchored Pin button
        /// starts.
        /// </summary>
        private void InitializeComponent()
        {
            buttonUSB = new Button();
            labelOutOfRange = new Label();
            labelInputWithoutOutput = new Label();
            buttonPin = new Button();
            groupBoxProject = new GroupBox();
            buttonNew = new Button();
            buttonOpen = new Button();
            buttonClone = new Button();
            buttonRename = new Button();
            groupBoxPhases = new GroupBox();
            buttonDraw = new Button();
            buttonLocations = new Button();
            buttonView = new Button();
            buttonConfigure = new Button();
            buttonDiagnostics = new Button();
            groupBoxReports = new GroupBox();
            buttonSummary = new Button();
            buttonBOM = new Button();
            buttonWiringList = new Button();
            buttonDisplayList = new Button();
            buttonGatewayList = new Button();
            buttonLocationMap = new Button();
            groupBoxWindows = new GroupBox();
            buttonMonitor = new Button();
            buttonLegend = new Button();
            buttonHelp = new Button();
            buttonAbout = new Button();
            groupBoxDiagnostics = new GroupBox();
            buttonProgramming = new Button();
            buttonFirmware = new Button();
            buttonPointStatistics = new Button();
            buttonCodeStatistics = new Button();
            buttonNormalizeCodes = new Button();
            buttonNormalizePoints = new Button();
            SuspendLayout();

            // The strip that stays in view when the menu is closed.
            Setup_Button(buttonUSB, "buttonUSB", 4, 1, 140, "USB: Not Connected", buttonUSB_Click);
            Setup_Warning(labelOutOfRange, "labelOutOfRange", 160, "Locations Out of Range!");
            Setup_Warning(labelInputWithoutOutput, "labelInputWithoutOutput", 310, "Input Without Output!");
            Setup_Button(buttonPin, "buttonPin", 694, 1, 86, "Pin Menu", buttonPin_Click);
            buttonPin.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            Setup_Button(buttonNew, "buttonNew", 5, 16, 86, "New", buttonNew_Click);
            Setup_Button(buttonOpen, "buttonOpen", 5, 41, 86, "Open", buttonOpen_Click);
            Setup_Button(buttonClone, "buttonClone", 5, 66, 86, "Clone", buttonClone_Click);
            Setup_Button(buttonRename, "buttonRename", 5, 91, 86, "Rename", buttonRename_Click);
            Setup_Group(groupBoxProject, "groupBoxProject", "Project", 4, 96, new Control[] { buttonNew, buttonOpen, buttonClone, buttonRename });

            Setup_Button(buttonDraw, "buttonDraw", 5, 16, 86, "Draw", buttonPhase_Click);
            buttonDraw.Tag = DNSSupport.Designer_Phase.Draw;
            Setup_Button(buttonLocations, "buttonLocations", 5, 41, 86, "Locations", buttonPhase_Click);
            buttonLocations.Tag = DNSSupport.Designer_Phase.Graphic;
            Setup_Button(buttonView, "buttonView", 5, 66, 86, "View", buttonPhase_Click);
            buttonView.Tag = DNSSupport.Designer_Phase.View;
            Setup_Button(buttonConfigure, "buttonConfigure", 5, 91, 86, "Configure", buttonPhase_Click);
            buttonConfigure.Tag = DNSSupport.Designer_Phase.Configure;
            Setup_Button(buttonDiagnostics, "buttonDiagnostics", 5, 116, 86, "Diagnostics", buttonPhase_Click);
            buttonDiagnostics.Tag = DNSSupport.Designer_Phase.Diagnostics;
            Setup_Group(groupBoxPhases, "groupBoxPhases", "Phases", 104, 96, new Control[] { buttonDraw, buttonLocations, buttonView, buttonConfigure, buttonDiagnostics });

            Setup_Button(buttonSummary, "buttonSummary", 5, 16, 86, "Summary", buttonSummary_Click);
            Setup_Button(buttonBOM, "buttonBOM", 5, 41, 86, "Module BOM", buttonBOM_Click);
            Setup_Button(buttonWiringList, "buttonWiringList", 5, 66, 86, "Wiring List", buttonWiringList_Click);
            Setup_Button(buttonDisplayList, "buttonDisplayList", 95, 16, 86, "Display List", buttonDisplayList_Click);
            Setup_Button(buttonGatewayList, "buttonGatewayList", 95, 41, 86, "Gateway List", buttonGatewayList_Click);
            Setup_Button(buttonLocationMap, "buttonLocationMap", 95, 66, 86, "Location Map", buttonLocationMap_Click);
            Setup_Group(groupBoxReports, "groupBoxReports", "Reports", 204, 186, new Control[] { buttonSummary, buttonBOM, buttonWiringList, buttonDisplayList, buttonGatewayList, buttonLocationMap });

            Setup_Button(buttonMonitor, "buttonMonitor", 5, 16, 86, "Monitor", buttonMonitor_Click);
            Setup_Button(buttonLegend, "buttonLegend", 5, 41, 86, "Legend", buttonLegend_Click);
            Setup_Button(buttonHelp, "buttonHelp", 5, 66, 86, "Help", buttonHelp_Click);
            Setup_Button(buttonAbout, "buttonAbout", 5, 91, 86, "About", buttonAbout_Click);
            Setup_Group(groupBoxWindows, "groupBoxWindows", "Windows", 394, 96, new Control[] { buttonMonitor, buttonLegend, buttonHelp, buttonAbout });

            Setup_Button(buttonProgramming, "buttonProgramming", 5, 16, 86, "Program", buttonDiagMode_Click);
            buttonProgramming.Tag = DNSSupport.DNM_Diagnostic_Mode.Programming;
            Setup_Button(buttonFirmware, "buttonFirmware", 5, 41, 86, "Firmware", buttonFirmware_Click);
            buttonFirmware.Tag = DNSSupport.DNM_Diagnostic_Mode.Updating;
            Setup_Button(buttonPointStatistics, "buttonPointStatistics", 5, 66, 86, "Point Stats", buttonDiagMode_Click);
            buttonPointStatistics.Tag = DNSSupport.DNM_Diagnostic_Mode.Monitor_Point_Statistics;
            Setup_Button(buttonCodeStatistics, "buttonCodeStatistics", 95, 16, 100, "Code Stats", buttonDiagMode_Click);
            buttonCodeStatistics.Tag = DNSSupport.DNM_Diagnostic_Mode.Monitor_Code_Statistics;
            Setup_Button(buttonNormalizeCodes, "buttonNormalizeCodes", 95, 41, 100, "Normalize Codes", buttonDiagMode_Click);
            buttonNormalizeCodes.Tag = DNSSupport.DNM_Diagnostic_Mode.Normalize_Code_Statistics;
            Setup_Button(buttonNormalizePoints, "buttonNormalizePoints", 95, 66, 100, "Normalize Points", buttonDiagMode_Click);
            buttonNormalizePoints.Tag = DNSSupport.DNM_Diagnostic_Mode.Normalize_Point_Statistics;
            Setup_Group(groupBoxDiagnostics, "groupBoxDiagnostics", "Diagnostics", 494, 200, new Control[] { buttonProgramming, buttonFirmware, buttonPointStatistics, buttonCodeStatistics, buttonNormalizeCodes, buttonNormalizePoints });
            groupBoxDiagnostics.Visible = false;

            // DNSRibbonMenu
            Controls.Add(buttonUSB);
            Controls.Add(labelOutOfRange);
            Controls.Add(labelInputWithoutOutput);
            Controls.Add(buttonPin);
            Controls.Add(groupBoxProject);
            Controls.Add(groupBoxPhases);
            Controls.Add(groupBoxReports);
            Controls.Add(groupBoxWindows);
            Controls.Add(groupBoxDiagnostics);
            // DNS_Main sets the heights 175 and 25 in pixels, so the contents are not scaled either.
            AutoScaleMode = AutoScaleMode.None;
            Name = "DNSRibbonMenu";
            Size = new Size(784, 175);
            MouseEnter += new EventHandler(DNSRibbonMenu_MouseEnter);
            MouseLeave += new EventHandler(DNSRibbonMenu_MouseLeave);
            ResumeLayout(false);
        }
        #endregion
    }
}
