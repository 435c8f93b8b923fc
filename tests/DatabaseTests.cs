using System.IO;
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
                Assert.False(DNSDatabase.Verify_Version(Text_File));
                Assert.False(DNSDatabase.Verify_Version(Path.Combine(P.Folder, "missing.dnsdb")));
                Assert.False(File.Exists(Path.Combine(P.Folder, "missing.dnsdb")));
                using (var Cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + P.File_Path))
                {
                    Cn.Open();
                    new System.Data.SQLite.SQLiteCommand("PRAGMA user_version = 99", Cn).ExecuteNonQuery();
                }
                Assert.False(DNSDatabase.Verify_Version(P.File_Path));
            }
        }
    }
}
