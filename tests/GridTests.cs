/*
 * Tests DNSGrid and the DNSGraphic page against a project database of their own: placing and
 * zooming locations, finding drawings under a point, naming new locations, and dropping locations
 * on the grid or the trash. New_Grid makes a bare grid that no form hosts. Open_Page puts a full
 * DNSGraphic on a shown form, so that its child controls exist, have sizes and can map points to
 * the screen. Results are read back from the database through Location_Row, so the tests check
 * what was stored as well as what the controls show.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace VELVETO.Tests
{
    public class GridTests
    {
        /// <summary>
        /// The 400 by 300 size puts Grid_Center at (200, 150), which the zoom test asserts. The
        /// empty dictionary starts the grid with no locations.
        /// </summary>
        private static DNSGrid New_Grid(Test_Project P)
        {
            DNSGrid G = new DNSGrid();
            G.Size = new Size(400, 300);
            G.Db = P.Db;
            G.Initialize_DNSLocations(new Dictionary<string, DNSLocation>());
            return G;
        }

        /// <summary>
        /// Reloads every location into a new table and picks one by id. Select returns an empty
        /// array for an unknown id, so the [0] index throws instead of returning null.
        /// </summary>
        private static DataRow Location_Row(Test_Project P, long Id)
        {
            DataTable Dt = new DataTable();
            P.Db.Load_Locations(ref Dt);
            return Dt.Select("Location_ID = " + Id)[0];
        }

        [Fact]
        public void Locations_Sit_At_Their_Feet_Over_The_Zoom_And_Zooming_Keeps_The_Centre()
        {
            using (Test_Project P = new Test_Project())
            {
                DNSGrid G = New_Grid(P);
                DNSLocation L = new DNSLocation("Pump");
                L.Loc_X = 400;
                L.Loc_Y = -200;
                G.Initialize_DNSLocations(new Dictionary<string, DNSLocation> { { "PUMP", L } });
                G.Zoom_Level = 2;
                G.Zoom_Location = new Rectangle(10, 5, 0, 0);
                G.Build_Background();
                G.Put_Background_On_Grid();
                G.Build_Drawings();
                G.Build_Buttons();
                // L's control position is read only after all four layout calls have run.
                Point C = G.Grid_Center;
                Assert.Equal(new Point(200, 150), C);
                // 4 feet a pixel: 400 feet is 100 pixels, less the 10 of Zoom_Location.
                Assert.Equal(new Point(C.X + 90, C.Y - 55), new Point(L.Left + L.Width / 2, L.Top + L.Height / 2));

                // Zoom_Location (10, 5) at 4 feet a pixel is a shift of 40 by 20 feet. At level 1
                // it becomes (20, 10), so the shift is still 40 by 20 feet and the same world
                // point stays at the centre.
                G.Zoom_Level = 1;
                Rectangle Z = G.Zoom_Location;
                Assert.Equal(new Point(20, 10), Z.Location);
                // These numbers fit 2 feet a pixel at level 1. In X, (30 + 20) × 2 gives 100. In
                // Y, (-20 + 10) × 2 gives -20, with the offset applied with the same sign as in
                // the level 2 check above.
                DNSLocation N = G.Add_Location(new Point(C.X + 30, C.Y - 20));
                Assert.Equal(100, DataBaseHelper.GetInt32(Location_Row(P, N.Id), "XPos"));
                Assert.Equal(-20, DataBaseHelper.GetInt32(Location_Row(P, N.Id), "YPos"));
            }
        }

        [Fact]
        public void Drawing_At_Finds_The_Shape_Whose_Outline_Is_Under_A_Point()
        {
            using (Test_Project P = new Test_Project())
            {
                DNSGrid G = New_Grid(P);
                G.Zoom_Level = 1;
                // A hit needs the outline, not the fill. (-100, -70) lies on the box's left edge
                // and finds it; (-70, -70) is inside the box and finds nothing.
                long Box = P.Db.Insert_Drawing(DNSSupport.Draw_Types.Rectangle, new Rectangle(-100, -100, 60, 60), Color.Black, 0);
                // The ellipse has its centre at (50, 50) and a radius of 40. (50, 10) is the top
                // of its outline; the centre (50, 50) is not a hit.
                long Ellipse = P.Db.Insert_Drawing(DNSSupport.Draw_Types.Ellipse, new Rectangle(10, 10, 80, 80), Color.Black, 0);
                // Drawn last, and its box covers the ellipse without the line touching it.
                long Line = P.Db.Insert_Drawing(DNSSupport.Draw_Types.Line, new Rectangle(0, 200, 200, -200), Color.Black, 0);
                G.Build_Background();
                Assert.Equal(Ellipse, G.Drawing_At(G.World_To_Grid(50, 10)));
                Assert.Equal(0, G.Drawing_At(G.World_To_Grid(50, 50)));
                // The line's rectangle has a height of -200, so the line runs from (0, 200) to
                // (200, 0) and passes through (100, 100).
                Assert.Equal(Line, G.Drawing_At(G.World_To_Grid(100, 100)));
                Assert.Equal(Box, G.Drawing_At(G.World_To_Grid(-100, -70)));
                Assert.Equal(0, G.Drawing_At(G.World_To_Grid(-70, -70)));
            }
        }

        [Fact]
        public void New_Locations_Get_Free_Names_And_Names_Differ_Without_Case()
        {
            using (Test_Project P = new Test_Project())
            {
                DNSGrid G = New_Grid(P);
                // Both new locations get names from the project's free numbers; only the second
                // name is asserted.
                DNSLocation L1 = G.Add_Location(new Point(10, 10));
                DNSLocation L2 = G.Add_Location(new Point(20, 10));
                Assert.Equal("Location 2", L2.Location_Name);
                // "LOCATION 1" is refused because names are compared without regard to case, and a
                // blank name is refused. "location 2" is accepted because the only name it matches
                // is L2's own.
                Assert.False(G.Set_Location_Name(L2, "LOCATION 1"));
                Assert.False(G.Set_Location_Name(L2, " "));
                Assert.True(G.Set_Location_Name(L2, "location 2"));
                Assert.True(G.Set_Location_Name(L1, "Pump"));
                Assert.Equal("Pump", DataBaseHelper.GetString(Location_Row(P, L1.Id), "Location"));
                // Renaming L1 frees "Location 1", so the third new location takes number 1 rather
                // than 3.
                Assert.Equal("Location 1", G.Add_Location(new Point(30, 10)).Location_Name);
            }
        }

        [Fact]
        public void A_Drop_On_The_Trash_Deletes_The_Location_And_Its_Links_Elsewhere_It_Moves()
        {
            using (Test_Project P = new Test_Project())
            using (Form F = new Form())
            {
                // The grid and the trash are found by control name. If those names change, these
                // casts and lookups fail.
                DNSGraphic Page = Open_Page(F, P, DNSSupport.Designer_Phase.Draw);
                DNSGrid G = (DNSGrid)Page.Controls["dnsGridLocations"];
                Control Trash = Page.Controls["pictureBoxTrash"];
                DNSLocation A = G.Add_Location(new Point(50, 50));
                DNSLocation B = G.Add_Location(new Point(150, 50));
                // The input at A and B's output that reads it link the two locations. Deleting A
                // must also remove both of these rows.
                long Data = P.Db.Insert_Input(A.Id, "Level", 'A', DNM_2A4D.Module_Number);
                P.Db.Insert_Output(B.Id, Data, DNM_Display.Module_Number);

                // Drop points are given in screen coordinates. A drop on the grid moves B, and B's
                // stored YPos becomes the world Y of that grid point.
                G.Drop_Location(B, G.PointToScreen(new Point(100, 120)));
                G.Drop_Location(A, Trash.PointToScreen(new Point(10, 10)));

                DataTable Dt = new DataTable();
                P.Db.Load_Locations(ref Dt);
                Assert.Equal(2, Dt.Rows.Count);
                Assert.Equal((int)G.Grid_To_World(new Point(100, 120)).Y, DataBaseHelper.GetInt32(Location_Row(P, B.Id), "YPos"));
                P.Db.Load_Inputs(ref Dt);
                Assert.Equal(0, Dt.Rows.Count);
                P.Db.Load_Outputs(ref Dt);
                Assert.Equal(0, Dt.Rows.Count);
                Assert.True(A.IsDisposed);
                // The page's list holds one entry besides the locations added here, as the
                // six-entry count in the next test also shows. So after A is gone, two remain.
                Assert.Equal(2, Page.Location_List.Count);
            }
        }

        [Fact]
        public void Locate_Goes_On_Cycling_After_The_Located_Locations_Are_Deleted()
        {
            using (Test_Project P = new Test_Project())
            using (Form F = new Form())
            {
                DNSGraphic Page = Open_Page(F, P, DNSSupport.Designer_Phase.Graphic);
                DNSGrid G = (DNSGrid)Page.Controls["dnsGridLocations"];
                Control Trash = Page.Controls["pictureBoxTrash"];
                // With the entry already there, the page's list ends with six.
                for (int i = 0; i < 5; i++)
                    G.Add_Location(new Point(50 + 40 * i, 50));
                Button Forward = (Button)Page.Controls["buttonForward"];
                // The manager box is the first of the six.
                for (int i = 0; i < 5; i++)
                    Forward.PerformClick();
                // The last two entries are deleted after the Forward clicks. The clicks after that
                // and the page rebuild must run without throwing, which is what the test checks
                // beyond the count.
                G.Drop_Location(Page.Location_List[5], Trash.PointToScreen(new Point(10, 10)));
                G.Drop_Location(Page.Location_List[4], Trash.PointToScreen(new Point(10, 10)));
                Assert.Equal(4, Page.Location_List.Count);
                Forward.PerformClick();
                ((Button)Page.Controls["buttonBack"]).PerformClick();
                Page.Initialize_Page(DNSSupport.Designer_Phase.Draw);
            }
        }

        /// <summary>
        /// The form is shown at 900 by 600 with the page docked, so the child controls get real
        /// bounds and screen positions. Db is assigned before Initialize_Page is called with the
        /// phase.
        /// </summary>
        private static DNSGraphic Open_Page(Form F, Test_Project P, DNSSupport.Designer_Phase Phase)
        {
            DNSGraphic Page = new DNSGraphic();
            Page.Dock = DockStyle.Fill;
            F.Size = new Size(900, 600);
            F.Controls.Add(Page);
            F.Show();
            Page.Db = P.Db;
            Page.Initialize_Page(Phase);
            return Page;
        }
    }
}
