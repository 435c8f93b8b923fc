using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVETO.Tests
{
    /// <summary>
    /// A project file in a folder of its own that is deleted after the test.
    /// </summary>
    public class Test_Project : IDisposable
    {
        public string Folder = Path.Combine(Path.GetTempPath(), "dns-test-" + Guid.NewGuid().ToString("N"));
        public string File_Path;
        public DNSDatabase Db;

        public Test_Project(string Name = "Test Project")
        {
            Directory.CreateDirectory(Folder);
            File_Path = Path.Combine(Folder, Name + ".dnsdb");
            DNSDatabase.Build_Database(File_Path, Name);
            Db = new DNSDatabase(File_Path);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
