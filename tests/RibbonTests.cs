/*
 * Tests DNSRibbonMenu on a shown host form, joined to a DNS_Main that was never constructed. Each
 * test sets the main form's working page and database, calls the ribbon, and reads the state of
 * its controls back by name through Find. The last test instead checks that a DNSMonitor line
 * written from another thread reaches the monitor's text.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VELVETO.Tests
{
    /// <summary>
    /// The ribbon joined to a DNS_Main as the designer joins them. The main form is left
    /// unconstructed, so its pages and timers do not start; only the fields used are set.
    /// </summary>
    public class RibbonTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so these initializers give
        /// every test its own main form, ribbon, host and project file.
        /// </summary>
        DNS_Main Main = (DNS_Main)FormatterServices.GetUninitializedObject(typeof(DNS_Main));
        DNSRibbonMenu Ribbon = new DNSRibbonMenu();
        Form Host = new Form();
        Test_Project Project = new Test_Project();

        public RibbonTests()
        {
            // The ribbon goes into the main form's private field by reflection, and the ribbon is
            // given the main form, so each can reach the other.
            typeof(DNS_Main).GetField("dnsRibbonMenuMain", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main, Ribbon);
            GC.SuppressFinalize(Main);
            Ribbon.MainForm = Main;
            Host.Controls.Add(Ribbon);
            Host.Show();
        }

        public void Dispose()
        {
            Host.Dispose();
            Project.Dispose();
        }

        /// <summary>
        /// Searches nested controls too; the [0] index throws if no control has that name.
        /// </summary>
        Control Find(string Name)
        {
            return Ribbon.Controls.Find(Name, true)[0];
        }

        [Fact]
        public void Set_Buttons_Enables_Only_Project_Buttons_Without_A_Project()
        {
            // With no DNS_Db set, only New and Open are enabled.
            Main.Working_Page = DNSSupport.Designer_Phase.Diagnostics;
            Ribbon.Set_Buttons();
            Assert.True(Find("buttonNew").Enabled && Find("buttonOpen").Enabled);
            Assert.False(Find("buttonClone").Enabled || Find("buttonRename").Enabled || Find("buttonDraw").Enabled || Find("buttonSummary").Enabled);

            // With a database, the project buttons are enabled, the Diagnostics group shows, and
            // the button for the current page is marked with Color_Text2.
            Main.DNS_Db = Project.Db;
            Ribbon.Set_Buttons();
            Assert.True(Find("buttonClone").Enabled && Find("buttonConfigure").Enabled && Find("buttonLocationMap").Enabled);
            Assert.True(Find("groupBoxDiagnostics").Visible);
            Assert.Equal(DNSSupport.Color_Text2, Find("buttonDiagnostics").BackColor);
        }

        [Fact]
        public void Set_Buttons_Marks_The_Graphic_Mode_Until_The_Page_Changes()
        {
            Main.DNS_Db = Project.Db;
            Main.Working_Page = DNSSupport.Designer_Phase.Draw;
            Ribbon.Set_Buttons();
            // Graphic_Phase is changed between two Set_Buttons calls. The mark moves from Draw to
            // Locations. Changing Working_Page to ViewOnly then moves it to View and hides the
            // Diagnostics group.
            Ribbon.Graphic_Phase = DNSSupport.Designer_Phase.Graphic;
            Ribbon.Set_Buttons();
            Assert.Equal(DNSSupport.Color_Text2, Find("buttonLocations").BackColor);
            Assert.Equal(DNSSupport.Color_Background1, Find("buttonDraw").BackColor);

            Main.Working_Page = DNSSupport.Designer_Phase.ViewOnly;
            Ribbon.Set_Buttons();
            Assert.Equal(DNSSupport.Color_Text2, Find("buttonView").BackColor);
            Assert.False(Find("groupBoxDiagnostics").Visible);
        }

        [Fact]
        public void Check_Locations_Shows_And_Clears_The_Warnings()
        {
            Main.DNS_Db = Project.Db;
            Main.Working_Page = DNSSupport.Designer_Phase.Graphic;
            long Pump = Project.Db.Insert_Location("Pump", 0, 0, false, true, false, false, false, false);
            long Office = Project.Db.Insert_Location("Office", 100, 0, false, false, true, false, false, false);
            // Barn at 90000 is far from every other location, and Level has no output, so both
            // warning labels show. After an output is added and Barn is moved to 200, both are
            // hidden.
            long Barn = Project.Db.Insert_Location("Barn", 90000, 0, false, false, false, false, false, false);
            long Level = Project.Db.Insert_Input(Pump, "Level", 'A', DNM_2A4D.Module_Number);
            Main.Check_Locations();
            Assert.True(Find("labelInputWithoutOutput").Visible && Find("labelOutOfRange").Visible);

            Project.Db.Insert_Output(Office, Level, DNM_2A4D.Module_Number);
            Project.Db.Move_Location(Barn, 200, 0);
            Main.Check_Locations();
            Assert.False(Find("labelInputWithoutOutput").Visible || Find("labelOutOfRange").Visible);
        }

        [Fact]
        public void Pin_State_Sets_The_Menu_Height()
        {
            // Expand_Menu reads this value from the user's application registry: "0" gives a
            // height of 25 and "1" a height of 175. The test leaves the last value set.
            Application.UserAppDataRegistry.SetValue("DNS Menu Pinned", "0");
            Ribbon.Expand_Menu();
            Assert.Equal(25, Ribbon.Height);
            Application.UserAppDataRegistry.SetValue("DNS Menu Pinned", "1");
            Ribbon.Expand_Menu();
            Assert.Equal(175, Ribbon.Height);
        }

        [Fact]
        public void Monitor_Shows_Lines_From_Another_Thread()
        {
            DNSMonitor Monitor = new DNSMonitor();
            Monitor.Show();
            // Set_Message is called on a worker thread. After Join, DoEvents runs any work the
            // call left for the UI thread before the text is read, and the trailing "\r" comes out
            // as Environment.NewLine.
            Thread T = new Thread(() => Monitor.Set_Message("Rx: OK\r"));
            T.Start();
            T.Join();
            Application.DoEvents();
            Assert.Equal("Rx: OK" + Environment.NewLine, Monitor.Controls[0].Text);
            Monitor.Dispose();
        }
    }
}
