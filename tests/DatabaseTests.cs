/*
 * Checks DNSDatabase against real SQLite project files built by Test_Project. The tests cover the
 * version check, releasing file handles after a rename, deploy records, module maps, inputs and
 * outputs, the drawing area, tidying, deletion, cloning and image storage. Most tests build the
 * same three-location site with Build_Site and read the results back through the Load_ methods
 * into a DataTable and then through DataBaseHelper getters. A few tests open their own
 * SQLiteConnection to set user_version or a data name directly.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace VELVETO.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void A_Built_Project_Passes_Verify_Version_And_Loads_Its_Name()
        {
            using (Test_Project P = new Test_Project("Plant A"))
            {
                Assert.True(DNSDatabase.Verify_Version(P.File_Path));
                Assert.Equal("Plant A", P.Db.Project_Name);
                // A newly built project has no deploy, so Update_Deployed returns false.
                Assert.False(P.Db.Update_Deployed());
            }
        }

        [Fact]
        public void Verify_Version_Refuses_Missing_Foreign_And_Other_Version_Files()
        {
            using (Test_Project P = new Test_Project())
            {
                string Text_File = Path.Combine(P.Folder, "notes.dnsdb");
                File.WriteAllText(Text_File, "This is not a project.");
                // A file that has the project extension but holds plain text must give false
                // rather than throw.
                Assert.False(DNSDatabase.Verify_Version(Text_File));
                Assert.False(DNSDatabase.Verify_Version(Path.Combine(P.Folder, "missing.dnsdb")));
                // Checking a missing file must leave no empty database behind.
                Assert.False(File.Exists(Path.Combine(P.Folder, "missing.dnsdb")));
                using (var Cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + P.File_Path))
                {
                    Cn.Open();
                    new System.Data.SQLite.SQLiteCommand("PRAGMA user_version = 99", Cn).ExecuteNonQuery();
                }
                Assert.False(DNSDatabase.Verify_Version(P.File_Path));
            }
        }

        /// <summary>
        /// Rename_Project copies the file, deletes the old one while the old object still points
        /// at it, and opens the copy, maybe a missing one.
        /// </summary>
        [Fact]
        public void Rename_Leaves_No_Handle_Open_And_A_Missing_File_Fails_Only_On_Use()
        {
            using (Test_Project P = new Test_Project("Old"))
            {
                DataTable Dt = new DataTable();
                P.Db.Load_Locations(ref Dt);
                P.Db.Insert_Location("Pump", 10, 20, false, true, false, false, false, false);
                // Load_Locations, Insert_Location, Verify_Version and Get_Release_List each touch
                // the old file before it is deleted, so a connection left open by any of them
                // would show up below.
                DNSDatabase.Verify_Version(P.File_Path);
                DNSDatabase.Get_Release_List(P.File_Path, 0, out Dt);
                // The semicolon and the space in the new name check that the path survives being
                // placed in a connection string.
                string New_File = Path.Combine(P.Folder, "New; 2.dnsdb");
                File.Copy(P.File_Path, New_File);
                File.Delete(P.File_Path);
                // Lists this process's open file descriptors on Linux. A descriptor still open on
                // the deleted file would still show its path, so the test fails if any handle to
                // it remains.
                var Ls = new System.Diagnostics.ProcessStartInfo("ls", "-l /proc/" + System.Diagnostics.Process.GetCurrentProcess().Id + "/fd")
                    { RedirectStandardOutput = true, UseShellExecute = false };
                Assert.DoesNotContain(P.File_Path, System.Diagnostics.Process.Start(Ls).StandardOutput.ReadToEnd());
                DNSDatabase Db = new DNSDatabase(New_File);
                // The name set before Load_Project is still the name afterwards, even though the
                // copied file was built as Old.
                Db.Project_Name = "New; 2";
                Db.Load_Project();
                Assert.Equal("New; 2", Db.Project_Name);
                Db.Load_Locations(ref Dt);
                Assert.Equal("Pump", DataBaseHelper.GetString(Dt.Rows[0], "Location"));

                // Constructing on a missing path does not throw. The failure comes only when a
                // method opens the file, and that open must not create the file.
                DNSDatabase Missing = new DNSDatabase(P.File_Path);
                Assert.Throws<FileNotFoundException>(() => Missing.Load_Locations(ref Dt));
                Assert.False(File.Exists(P.File_Path));
            }
        }

        [Fact]
        public void Release_List_Reads_The_Deploys_Of_Project_0_As_The_Files_Project()
        {
            using (Test_Project P = new Test_Project())
            {
                DataTable Dt;
                DNSDatabase.Get_Release_List(P.File_Path, 0, out Dt);
                Assert.Empty(Dt.Rows);
                Assert.False(DNSDatabase.Project_Deployed(P.File_Path, 0));
                // Insert_Deploy returns the new Deploy_ID, which the release list must report
                // back.
                long Id = P.Db.Insert_Deploy();
                Assert.True(P.Db.Update_Deployed());
                Assert.True(DNSDatabase.Project_Deployed(P.File_Path, 0));
                // Project 0 and the file's own Project_ID both read the same single deploy, while
                // Project_ID + 1 matches none.
                foreach (long Project in new long[] { 0, P.Db.Project_ID })
                {
                    DNSDatabase.Get_Release_List(P.File_Path, Project, out Dt);
                    Assert.Equal(Id, DataBaseHelper.GetInt32(Dt.Rows.Cast<DataRow>().Single(), "Deploy_ID"));
                    // A deploy with no order date comes back as an empty string.
                    Assert.Equal("", DataBaseHelper.GetString(Dt.Rows[0], "OrderDate"));
                }
                DNSDatabase.Get_Release_List(P.File_Path, P.Db.Project_ID + 1, out Dt);
                Assert.Empty(Dt.Rows);
            }
        }

        /// <summary>
        /// Plant (manager), Tank with a level input and Panel that shows it.
        /// </summary>
        private static long[] Build_Site(DNSDatabase Db)
        {
            long Manager = Db.Insert_Location("Plant", -40, 5, true, false, false, true, false, false);
            // Only the manager needs an explicit map. Insert_Input and Insert_Output add the 2A4D
            // and Display maps themselves, which is why the full map list holds 3 rows.
            Db.Insert_DNM_Map(Manager, DNM_Manager.Module_Number);
            long Tank = Db.Insert_Location("Tank", 100, -30, false, true, false, false, false, false);
            long Panel = Db.Insert_Location("Panel", 300, 80, false, false, true, false, false, false);
            // Returns the Data_ID that Insert_Output links to, so the panel's output shows the
            // tank's level.
            long Data = Db.Insert_Input(Tank, "Level", 'A', DNM_2A4D.Module_Number);
            Db.Insert_Output(Panel, Data, DNM_Display.Module_Number);
            return new long[] { Manager, Tank, Panel, Data };
        }

        private static long Map_ID(DNSDatabase Db, long Location_ID, long Model)
        {
            DataTable Dt = new DataTable();
            Db.Load_DNM_Map(ref Dt, Location_ID, Model);
            // Single throws unless exactly one map row matches the location and model.
            return DataBaseHelper.GetInt64(Dt.Rows.Cast<DataRow>().Single(), "DNMMap_ID");
        }

        [Fact]
        public void Modules_Inputs_And_Outputs_Are_Found_By_Location_Model_And_Link()
        {
            using (Test_Project P = new Test_Project())
            {
                long[] Ids = Build_Site(P.Db);
                long Tank = Ids[1], Panel = Ids[2];
                DataTable Dt = new DataTable();
                P.Db.Load_DNM_Map(ref Dt);
                Assert.Equal(3, Dt.Rows.Count);
                P.Db.Load_DNM_Map(ref Dt, Tank);
                Assert.Equal(DNM_2A4D.Module_Number, DataBaseHelper.GetInt64(Dt.Rows.Cast<DataRow>().Single(), "ModelNumber"));
                P.Db.Load_DNM_Map(ref Dt, Tank, DNM_Display.Module_Number);
                // Tank has no Display module, so filtering by both location and model returns
                // nothing.
                Assert.Empty(Dt.Rows);

                long Tank_Map = Map_ID(P.Db, Tank, DNM_2A4D.Module_Number), Panel_Map = Map_ID(P.Db, Panel, DNM_Display.Module_Number);
                Assert.True(P.Db.DNM_Map_Has_Inputs(Tank_Map) && !P.Db.DNM_Map_Has_Outputs(Tank_Map));
                Assert.True(P.Db.DNM_Map_Has_Outputs(Panel_Map) && !P.Db.DNM_Map_Has_Inputs(Panel_Map));
                Assert.True(P.Db.Location_Has_Inputs(Tank) && !P.Db.Location_Has_Outputs(Tank));
                Assert.True(P.Db.Location_Has_Outputs(Panel) && !P.Db.Location_Has_Inputs(Panel));

                // Check_Inputs_Without_Outputs: the output's Origin_ID is the input's Location_ID.
                DataTable Ins = new DataTable(), Outs = new DataTable();
                P.Db.Load_Inputs(ref Ins);
                P.Db.Load_Outputs(ref Outs);
                Assert.Equal(DataBaseHelper.GetInt64(Ins.Rows[0], "Location_ID"), DataBaseHelper.GetInt64(Outs.Rows[0], "Origin_ID"));
                // Both tables share the Data_ID, which ties each output to one input.
                Assert.Equal(DataBaseHelper.GetInt64(Ins.Rows[0], "Data_ID"), DataBaseHelper.GetInt64(Outs.Rows[0], "Data_ID"));

                // The locations sit at x -40, 100 and 300 and at y 5, -30 and 80. The area
                // therefore runs from (-40, -30) to (300, 80), a width of 340 and a height of 110.
                Assert.Equal(new Rectangle(-40, -30, 340, 110), P.Db.Find_DNS_Area());
                // A drawing with negative width and height spans x from -100 to 500 and y from
                // -100 to 200. The area grows to take in both corners, giving (-100, -100, 600,
                // 300), so negative sizes are normalised first.
                P.Db.Insert_Drawing(DNSSupport.Draw_Types.Line, new Rectangle(500, 200, -600, -300), Color.Black, 0);
                Assert.Equal(new Rectangle(-100, -100, 600, 300), P.Db.Find_DNS_Area());
            }
        }

        [Fact]
        public void Tidying_Copies_Names_And_Removes_Only_Modules_Without_IO()
        {
            using (Test_Project P = new Test_Project())
            {
                long[] Ids = Build_Site(P.Db);
                long Tank = Ids[1], Panel = Ids[2];
                // Mast is a node location and gets a DNM_Node map with no points. Panel then gets
                // an extra 2A4D map that no input or output uses.
                long Node = P.Db.Insert_Location("Mast", 0, 0, false, false, false, false, false, true);
                P.Db.Insert_DNM_Map(Node, DNM_Node.Module_Number);
                P.Db.Insert_DNM_Map(Panel, DNM_2A4D.Module_Number);
                P.Db.Update_Location(Tank, "Tank 2", true, false, false, false, false);
                using (var Cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + P.File_Path))
                {
                    Cn.Open();
                    // The data name is changed straight in the Inputs table, so only
                    // Update_Data_Names can carry it over to the outputs.
                    new System.Data.SQLite.SQLiteCommand("UPDATE Inputs SET Data_Name = 'Depth' WHERE Data_ID = " + Ids[3], Cn).ExecuteNonQuery();
                }

                P.Db.Update_Location_Names();
                P.Db.Update_Data_Names();
                // Afterwards the extra 2A4D on Panel is gone. The Manager and Node maps stay even
                // though neither has points, and the remaining maps come back in the order they
                // were inserted.
                P.Db.Remove_Unused_Modules();

                DataTable Dt = new DataTable();
                P.Db.Load_Outputs(ref Dt);
                Assert.Equal("Tank 2", DataBaseHelper.GetString(Dt.Rows[0], "Origin"));
                Assert.Equal("Depth", DataBaseHelper.GetString(Dt.Rows[0], "Data_Name"));
                P.Db.Load_DNM_Map(ref Dt);
                Assert.Equal(new long[] { DNM_Manager.Module_Number, DNM_2A4D.Module_Number, DNM_Display.Module_Number, DNM_Node.Module_Number },
                    Dt.Rows.Cast<DataRow>().Select(R => DataBaseHelper.GetInt64(R, "ModelNumber")));
            }
        }

        [Fact]
        public void Deleting_A_Location_Removes_Its_IO_And_The_Outputs_Linked_From_It()
        {
            using (Test_Project P = new Test_Project())
            {
                long[] Ids = Build_Site(P.Db);
                // Deleting Tank must also drop Panel's output, because that output's only input
                // came from Tank. Plant and Panel remain.
                P.Db.Delete_Location(Ids[1]);
                DataTable Dt = new DataTable();
                P.Db.Load_Inputs(ref Dt);
                Assert.Empty(Dt.Rows);
                P.Db.Load_Outputs(ref Dt);
                Assert.Empty(Dt.Rows);
                P.Db.Load_DNM_Map(ref Dt, Ids[1]);
                Assert.Empty(Dt.Rows);
                P.Db.Load_Locations(ref Dt);
                Assert.Equal(2, Dt.Rows.Count);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void A_Clone_Carries_The_Design_And_Keeps_The_Deploy_Only_When_Asked(bool Clear_Deployed)
        {
            using (Test_Project Src = new Test_Project("Source"))
            using (Test_Project Dest = new Test_Project("Clone"))
            {
                long[] Ids = Build_Site(Src.Db);
                long Tank_Map = Map_ID(Src.Db, Ids[1], DNM_2A4D.Module_Number);
                // A device address, a network address and a deploy are set so the test can see
                // which of them the clone keeps.
                Src.Db.Set_Device_Address(Tank_Map, 0x0013A20040A1B2C3);
                Src.Db.Save_Network_Address(0x1234, 7, 15);
                Src.Db.Insert_Deploy();

                // Dest's own database object is still open on the file that Paste_Project writes
                // into.
                Src.Db.Paste_Project(Dest.File_Path, 1, Clear_Deployed);

                DataTable A = new DataTable(), B = new DataTable();
                Src.Db.Load_Locations(ref A);
                Dest.Db.Load_Locations(ref B);
                // The locations match value for value, IDs included, so the IDs are copied rather
                // than renumbered. The output check below shows the same for Data_ID.
                Assert.Equal(A.Rows.Cast<DataRow>().Select(R => R.ItemArray), B.Rows.Cast<DataRow>().Select(R => R.ItemArray));
                Dest.Db.Load_Outputs(ref B);
                Assert.Equal(Ids[3], DataBaseHelper.GetInt64(B.Rows[0], "Data_ID"));
                Dest.Db.Load_Project();
                // The clone keeps its own project name, not the source's.
                Assert.Equal("Clone", Dest.Db.Project_Name);

                // With Clear_Deployed true, the deploy is dropped, Tank's device address is zeroed
                // and the network address differs from the source's. With false, all three are
                // kept.
                Assert.Equal(!Clear_Deployed, Dest.Db.Update_Deployed());
                Dest.Db.Load_DNM_Map(ref B, Ids[1]);
                Assert.Equal(Clear_Deployed ? 0 : 0x0013A20040A1B2C3, DataBaseHelper.GetInt64(B.Rows[0], "Device_Address"));
                Dest.Db.Load_Network_Addresses(ref B);
                Assert.Equal(!Clear_Deployed, DataBaseHelper.GetInt64(B.Rows[0], "Network_Address") == 0x1234);
            }
        }

        [Fact]
        public void Insert_Image_Measures_Bitmaps_And_Skips_Metafiles()
        {
            using (Test_Project P = new Test_Project())
            using (Bitmap Bm = new Bitmap(24, 16))
            using (MemoryStream Ms = new MemoryStream())
            {
                Bm.Save(Ms, ImageFormat.Png);
                DNSImage Png = new DNSImage { Image_Name = "Pump", Image_Data = Ms.ToArray() };
                DNSImage Wmf = new DNSImage { Image_Name = "Valve", Is_Metafile = true, Image_Data = new byte[] { 1, 2, 3 } };
                P.Db.Insert_Image(Png, true);
                P.Db.Insert_Image(Wmf, true);
                DataTable Dt = new DataTable();
                P.Db.Load_Images(ref Dt);
                // Insert_Image writes the new Image_ID back into the DNSImage it was given.
                Assert.Equal(Png.Image_Index, DataBaseHelper.GetInt64(Dt.Rows[0], "Image_ID"));
                // The width and height come from the stored PNG, and the stored bytes stay exactly
                // as given.
                Assert.Equal(24, DataBaseHelper.GetInt32(Dt.Rows[0], "Width"));
                Assert.Equal(16, DataBaseHelper.GetInt32(Dt.Rows[0], "Height"));
                Assert.True(DataBaseHelper.GetBoolean(Dt.Rows[0], "Is_Library"));
                Assert.Equal(Ms.ToArray(), DataBaseHelper.GetByteArray(Dt.Rows[0], "Image_Data"));
                // The metafile is stored with width 0.
                Assert.Equal(0, DataBaseHelper.GetInt32(Dt.Rows[1], "Width"));
            }
        }
    }
}
