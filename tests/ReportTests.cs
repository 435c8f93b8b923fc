/*
 * Builds one small plant and checks the four report dialogs against it row by row, then checks how
 * DNSPrint splits rows over pages. Rows shows a dialog so that its Load fills the grid, then
 * flattens each grid row into its cell values joined by "|". Page_Counter calls DNSPrint's begin
 * and page handlers on a Graphics drawn from a bitmap, page after page, until HasMorePages is
 * false.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VELVETO.Tests
{
    /// <summary>
    /// A manager, a tank whose level and alarm are shown at the pump house (display and 2A4D)
    /// and exposed by the control room's gateway, and whose starts count goes nowhere.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// The order of the inserts sets the module numbering. The Alarm output on a 2A4D at Pump
        /// House becomes "2A4D I/O #2" because Tank's inputs already use #1, while Display #1 and
        /// Gateway #1 are the first of their kind. Starts gets no output and so shows "None".
        /// </summary>
        private static Test_Project Plant()
        {
            Test_Project P = new Test_Project();
            // Add_Module adds the Office location, which the summary lists first as "Manager, Long
            // Range" with "Manager #1".
            DNM_Module.Add_Module("Office", P.Db);
            long Tank = P.Db.Insert_Location("Tank", 100, 0, false, true, false, false, false, false);
            long Pump = P.Db.Insert_Location("Pump House", 0, 200, false, false, true, false, false, false);
            long Control = P.Db.Insert_Location("Control Room", 300, 300, false, false, true, false, false, false);
            long Level = P.Db.Insert_Input(Tank, "Level", 'A', DNM_2A4D.Module_Number);
            long Alarm = P.Db.Insert_Input(Tank, "Alarm", 'D', DNM_2A4D.Module_Number);
            P.Db.Insert_Input(Tank, "Starts", 'C', DNM_2A4D.Module_Number);
            P.Db.Insert_Output(Pump, Level, DNM_Display.Module_Number);
            P.Db.Insert_Output(Pump, Alarm, DNM_2A4D.Module_Number);
            P.Db.Insert_Output(Control, Level, DNM_GateWay.Module_Number);
            P.Db.Insert_Output(Control, Alarm, DNM_GateWay.Module_Number);
            return P;
        }

        /// <summary>
        /// Shows the dialog, so that its Load builds the report, and returns the grid's rows.
        /// </summary>
        private static string[] Rows(Form Dialog)
        {
            // The dialog is disposed on return, after its rows have been copied out as strings.
            using (Dialog)
            {
                Dialog.Show();
                DataGridView Grid = Dialog.Controls.OfType<DataGridView>().Single();
                // string.Join writes null cell values as empty strings, which gives the runs of
                // "|" in the expected rows.
                return Grid.Rows.Cast<DataGridViewRow>().Select(R => string.Join("|", R.Cells.Cast<DataGridViewCell>().Select(C => C.Value))).ToArray();
            }
        }

        [Fact]
        public void Summary_Lists_Each_Location_With_Its_Modules_And_Each_Input_With_The_Outputs_It_Drives()
        {
            using (Test_Project P = Plant())
            {
                // Each input's row carries its first output. Each further output gets a row of its
                // own with the first five cells empty.
                Assert.Equal(new[] {
                    "Office|Manager, Long Range|Manager #1|||",
                    "Tank|Inputs|2A4D I/O #1|Level|Analog|Pump House (Display #1)",
                    "|||||Control Room (Gateway #1)",
                    "|||Alarm|Digital|Pump House (2A4D I/O #2)",
                    "|||||Control Room (Gateway #1)",
                    "|||Starts|Counter|None",
                    "Pump House|Outputs|Display #1, 2A4D I/O #2|||",
                    "Control Room|Outputs|Gateway #1|||" }, Rows(new DNSShowNet_Dialog(P.Db)));
            }
        }

        [Fact]
        public void Wiring_List_Gives_Every_Module_Terminal_With_Its_Point()
        {
            using (Test_Project P = Plant())
            {
                // Terminals are numbered within each module. At Pump House, Level is terminal 1 of
                // module 1 and Alarm is terminal 1 of module 2.
                Assert.Equal(new[] {
                    "Tank|1|5022-2|1|Input|Level|Analog|Tank",
                    "Tank|1|5022-2|2|Input|Alarm|Digital|Tank",
                    "Tank|1|5022-2|3|Input|Starts|Counter|Tank",
                    "Pump House|1|5022-4|1|Output|Level|Analog|Tank",
                    "Pump House|2|5022-2|1|Output|Alarm|Digital|Tank",
                    "Control Room|1|5022-5|1|Output|Level|Analog|Tank",
                    "Control Room|1|5022-5|2|Output|Alarm|Digital|Tank" }, Rows(new DNSWiringList_Dialog(P.Db)));
            }
        }

        [Fact]
        public void Display_List_Gives_The_Values_Each_Display_Shows()
        {
            using (Test_Project P = Plant())
            {
                // Level at Pump House is the plant's only output on a display module. Its row has
                // the same form as in the wiring list.
                Assert.Equal(new[] { "Pump House|1|5022-4|1|Output|Level|Analog|Tank" }, Rows(new DNSDisplayList_Dialog(P.Db)));
            }
        }

        [Fact]
        public void Gateway_List_Gives_The_Points_Each_Gateway_Exposes()
        {
            using (Test_Project P = Plant())
            {
                Assert.Equal(new[] {
                    "Control Room|1|5022-5|1|Output|Level|Analog|Tank",
                    "Control Room|1|5022-5|2|Output|Alarm|Digital|Tank" }, Rows(new DNSGatewayList_Dialog(P.Db)));
            }
        }

        /// <summary>
        /// Runs the document's pages as PrintDocument.Print does, on a bitmap: Mono's Print
        /// refuses to run with no printer installed.
        /// </summary>
        private class Page_Counter : DNSPrint
        {
            /// <summary>
            /// Last_Row is the index of the last grid row to print: 0 for one row, RowCount - 1 for
            /// all of them.
            /// </summary>
            public Page_Counter(DataGridView Grid, int Last_Row) : base(Grid, "Test", null, 1, Last_Row)
            {
            }

            public int Pages()
            {
                PrintPageEventArgs Page;
                int Count = 0;
                // OnBeginPrint runs once before the pages, as a print does. Calling Pages() a
                // second time shows whether it resets the position to the first row.
                OnBeginPrint(new PrintEventArgs());
                using (Bitmap Paper = new Bitmap(850, 1100))
                using (Graphics G = Graphics.FromImage(Paper))
                {
                    do
                    {
                        // Each page gets new event arguments, so HasMorePages starts false and
                        // only the document's page handler can set it. The margin bounds of 650 by
                        // 900 lie inside the 850 by 1100 page.
                        Page = new PrintPageEventArgs(G, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                        OnPrintPage(Page);
                        Count++;
                    } while (Page.HasMorePages);
                }
                return Count;
            }
        }

        [Fact]
        public void Print_Splits_Rows_Over_Pages_And_Starts_Again_On_A_Second_Print()
        {
            using (DataGridView Grid = new DataGridView())
            {
                Grid.Columns.Add("Item", "Item");
                Grid.Columns.Add("Name", "Name");
                Grid.Rows.Add("1", "First");
                Assert.Equal(1, new Page_Counter(Grid, 0).Pages());
                for (int Row = 2; Row <= 150; Row++)
                {
                    Grid.Rows.Add(Row.ToString(), "Row " + Row);
                }
                // 150 rows must fill at least three pages. Running the same object again must give
                // the same count, so a new begin restarts from the first row.
                Page_Counter Long = new Page_Counter(Grid, Grid.RowCount - 1);
                int First = Long.Pages();
                Assert.True(First >= 3);
                Assert.Equal(First, Long.Pages());
            }
        }
    }
}
