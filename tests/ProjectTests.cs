/*
 * Tests the project-level flows: the name checks in the new-project dialog, cloning a database
 * into a new file, renaming through DNS_Main, and the project list on the start page. Each test
 * works inside its own Test_Project folder. Two tests make DNS_Main with
 * FormatterServices.GetUninitializedObject, so no constructor runs and only the fields each path
 * reads are set by hand. When the code under test opens a modal dialog, a WinForms Timer finds
 * that dialog among the open forms and answers it.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace VELVETO.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void New_Project_Dialog_Refuses_Empty_Existing_And_Invalid_Names_And_Stays_Open()
        {
            // The dialog is given the project folder, where "Plant A.dnsdb" already exists, so it
            // can see the names already taken.
            using (Test_Project P = new Test_Project("Plant A"))
            using (DNSNewProject F = new DNSNewProject("", "", P.Folder))
            {
                F.Show();
                Control Name_Box = F.Controls.Find("textBoxName", false)[0];
                Button OK = (Button)F.Controls.Find("buttonOK", false)[0];
                Control Message = F.Controls.Find("labelMessage", false)[0];
                // The three refused names are a blank name, the name of the existing "Plant A" in
                // another case, and a name with a slash. Clearing Message before each click proves
                // that the click itself set the text.
                foreach (string Name in new[] { "  ", "plant a", "Plant/B" })
                {
                    Message.Text = "";
                    Name_Box.Text = Name;
                    OK.PerformClick();
                    Assert.Equal(DialogResult.None, F.DialogResult);
                    Assert.True(F.Visible);
                    Assert.NotEqual("", Message.Text);
                }
                // Spaces around the name are trimmed: " Plant B " is accepted and stored as "Plant
                // B".
                Name_Box.Text = " Plant B ";
                OK.PerformClick();
                Assert.Equal(DialogResult.OK, F.DialogResult);
                Assert.Equal("Plant B", F.Project_Name);
            }
        }

        [Fact]
        public void A_Clone_Holds_The_Locations_And_Modules_Under_Its_Own_Name()
        {
            using (Test_Project P = new Test_Project("Plant A"))
            {
                long Well = P.Db.Insert_Location("Well", 10, 20, false, true, false, false, false, false);
                P.Db.Insert_Location("Tank", 30, 40, false, false, true, false, false, false);
                P.Db.Insert_DNM_Map(Well, DNM_2A4D.Module_Number);

                // As DNS_Main.Copy_Project does it.
                string Dest_File = Path.Combine(P.Folder, "Plant B.dnsdb");
                // The clone is made in order: build an empty database under the new name, open it
                // and load it, then paste the source project into that file.
                DNSDatabase.Build_Database(Dest_File, "Plant B");
                DNSDatabase Clone = new DNSDatabase(Dest_File);
                Clone.Load_Project();
                P.Db.Paste_Project(Dest_File, 1, false);

                // Dt starts as null and is passed by ref, so Load_Locations has to create the
                // table that is indexed on the next lines.
                DataTable Dt = null;
                Clone.Load_Locations(ref Dt);
                Assert.Equal(new[] { "Well", "Tank" }, new[] { Dt.Rows[0]["Location"], Dt.Rows[1]["Location"] });
                Clone.Load_DNM_Map(ref Dt, Well, DNM_2A4D.Module_Number);
                Assert.Equal(1, Dt.Rows.Count);
                // The name is reloaded after the paste and is still "Plant B". The paste brings
                // the locations and the module map but not the source's project name.
                Clone.Load_Project();
                Assert.Equal("Plant B", Clone.Project_Name);
            }
        }

        [Fact]
        public void A_Renamed_Project_Is_Stored_As_The_Last_One()
        {
            using (Test_Project P = new Test_Project("Alpha"))
            {
                DNS_Main Main = (DNS_Main)FormatterServices.GetUninitializedObject(typeof(DNS_Main));
                // The object was never constructed, so its finalizer is suppressed and does not
                // run on it later.
                System.GC.SuppressFinalize(Main);
                // labelTitle is private, so reflection sets it; it is the only field that needs
                // this.
                typeof(DNS_Main).GetField("labelTitle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main, new Label());
                Main.DNS_Project_Name = "Alpha";
                Main.DNS_Db_File = P.File_Path;
                Main.DNS_Db_Folder = P.Folder;
                // Alpha's file is recorded as the last one, so the final assert shows that the
                // rename replaced it.
                DNSSupport.Set_Path_Name(P.File_Path);
                // Rename_Project blocks on a modal DNSNewProject. The modal loop keeps the UI
                // message queue running, so this timer's Tick still fires, fills in "Beta" and
                // clicks OK.
                Timer Answer = new Timer { Interval = 100 };
                Answer.Tick += delegate
                {
                    foreach (Form F in Application.OpenForms)
                        if (F is DNSNewProject)
                        {
                            F.Controls.Find("textBoxName", false)[0].Text = "Beta";
                            ((Button)F.Controls.Find("buttonOK", false)[0]).PerformClick();
                            break;
                        }
                };
                Answer.Start();
                Assert.True(Main.Rename_Project());
                Answer.Dispose();
                Assert.Equal(Path.Combine(P.Folder, "Beta.dnsdb"), DNSSupport.Get_Last_File_Name());
            }
        }

        [Fact]
        public void Start_Page_Lists_The_Folders_Projects_And_Selects_The_Last_One()
        {
            using (Test_Project P = new Test_Project("Plant A"))
            using (DNSStart Start = new DNSStart())
            {
                // The folder now holds Plant A, Plant C and a text file. Only the two project
                // names, without their extension, are expected in the list.
                DNSDatabase.Build_Database(Path.Combine(P.Folder, "Plant C.dnsdb"), "Plant C");
                File.WriteAllText(Path.Combine(P.Folder, "notes.txt"), "");
                DNSSupport.Set_Path_Name(Path.Combine(P.Folder, "Plant C.dnsdb"));
                // Only the folder is read from the main form.
                DNS_Main Main = (DNS_Main)FormatterServices.GetUninitializedObject(typeof(DNS_Main));
                Main.DNS_Db_Folder = P.Folder;
                Start.MainForm = Main;
                ListBox List = (ListBox)Start.Controls.Find("listBoxProjects", false)[0];
                // The list is built twice to show that a rebuild does not add the entries again.
                Start.Build_Project_List();
                Start.Build_Project_List();
                Assert.Equal(new object[] { "Plant A", "Plant C" }, List.Items.Cast<object>());
                // The selection follows the last file recorded by Set_Path_Name.
                Assert.Equal("Plant C", List.SelectedItem);
            }
        }
    }
}
