/*
 * Holds one image file's name parts, metafile flag and raw bytes, all filled in by Load_Image
 * reading the whole file into memory. Load_Image also passes the file's directory to DNSSupport,
 * so each load changes shared state outside this instance.
 */
using System;
using System.IO;

namespace VELVETO {
    public class DNSImage {
        public string     File_Name;
        public string     Image_Name;
        public bool       Is_Metafile;
        public bool       Is_Hidden;
        public FileInfo   Image_File_Info;
        public int        Width;
        public int        Height;
        public long       Image_Index;
        public byte[]     Image_Data;
        public DNSImage() {
            File_Name       = "";
            Image_Name      = "";
            Is_Metafile     = false;
            Is_Hidden       = false;
            Width           = 0;
            Height          = 0;
            Image_Index     = 0;
        }
        /// <summary>
        /// Returns true only when the file exists, its name parses and the read finishes; any
        /// exception prints its message and returns false, with fields set before the failure left
        /// in place.
        /// </summary>
        public bool Load_Image(string Full_File_Name) {
            string Path_Name;
            string Internal_Name;
            string Extension;
            int File_Size;
            bool Result = false;

            try {
                if (File.Exists(Full_File_Name) && DNSSupport.Parse_File_Name(Full_File_Name, out Path_Name, out Internal_Name, out Extension)) {
                    // The directory is handed to DNSSupport before the read, so it changes even
                    // when reading later fails.
                    DNSSupport.Set_Image_Path_Name(Path_Name);
                    this.File_Name = Full_File_Name;
                    Image_Name = Internal_Name;
                    Image_File_Info = new FileInfo(Full_File_Name);
                    // The comparison ignores case, so ".WMF" also counts as a metafile; any other
                    // extension clears the flag.
                    if (String.Compare(Extension, ".wmf", true) == 0) {
                        Is_Metafile = true;
                    } else {
                        Is_Metafile = false;
                    }

                    // open the file and read it's contents
                    File_Size = (int)Image_File_Info.Length;

                    using (FileStream fs = File.Open(Full_File_Name, FileMode.Open, FileAccess.Read)) {
                        var br = new BinaryReader(fs);
                        // Reads the whole file in one call, and Result becomes true only after
                        // Image_Data is set.
                        Image_Data = br.ReadBytes(File_Size);
                        Result = true;
                    }
                }
            } catch (Exception e) {
                System.Console.WriteLine("Load_Image: " + e.Message);
            }
            return Result;
        }
    }
}
