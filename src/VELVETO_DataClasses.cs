/*
 * Holds small data types and helpers for the rest of the program. IO_Data records one named input
 * or output and its latest value. Point64 and Rectangle64 keep positions and areas as 64-bit
 * integers and convert them to and from System.Drawing grid values by dividing or multiplying by
 * DNSSupport.Scaling_Values at a zoom level. S19Helpers parses, checks and builds Motorola
 * S-record lines and remaps their addresses for the MC9S08DZ128, and ZB_Node records one Zigbee
 * device. S19Helpers keeps one record in its public fields: parsing fills them from S19_String,
 * and Build_S19_Data writes them back with a fresh checksum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SQLite;
using System.Text;
using System.Data;
using System.Security.Permissions;
using System.Net.Sockets;
using VELVETO.Properties;

namespace VELVETO
{
    /// <summary>
    /// One input or output known to the program, with its current value kept as text so every IO
    /// type can share the same field.
    /// </summary>
    public class IO_Data
    {
        public string IO_Name;          // name of input/output
        public char IO_Type;            // type of input/output e.g. IO_SS, IO_FUN, etc...
        public long Number;             // number of input/output
        public string Value;            // value of input/output
        public DateTime Last_Update;    // In zb thread, set to the current time before doing a request for an update.
        
        /// <summary>
        /// Value starts as an empty string, not null, so callers can compare or display it before
        /// the first update arrives.
        /// </summary>
        public IO_Data(string Nm, char Ty, long Num)
        {
            IO_Name = Nm;
            IO_Type = Ty;
            Number = Num;
            Value = "";
            // A fixed old timestamp means any real update time set later compares as newer.
            Last_Update = new DateTime(2000,1,1, 0, 0, 0);      // arbitrary date before any valid device
        }
    }

    // Point class that stores X and Y location in 64 bit precision
    public class Point64
    {
        public long X;
        public long Y;

        /// <summary>
        /// Both coordinates start at zero.
        /// </summary>
        public Point64() // class new constructor with zero value
        {
            X = 0;
            Y = 0;
        }

        public Point64(long X_Val, long Y_Val) // class new constructor
        {
            X = X_Val;
            Y = Y_Val;
        }

        /// <summary>
        /// Multiplies both coordinates in place, so calling it twice scales twice; To_Feet does the
        /// same multiply but returns a new point and leaves this one unchanged.
        /// </summary>
        public void Scale_To_Zoom(int Zoom_Lvl)
        {
            // Zoom_Lvl indexes DNSSupport.Scaling_Values directly, so a level outside that array's
            // bounds throws IndexOutOfRangeException.
            X *= DNSSupport.Scaling_Values[Zoom_Lvl];
            Y *= DNSSupport.Scaling_Values[Zoom_Lvl];
        }

        /// <summary>
        /// Copies the two coordinates, so later changes to Val do not move this point.
        /// </summary>
        public Point64(Point64 Val) // class new constructor using a copy of another Point
        {
            X = Val.X;
            Y = Val.Y;
        }

        /// <summary>
        /// Integer division truncates toward zero, so the remainder is lost. With a scaling value
        /// of 4, X = 10 gives grid 2, and To_Feet on that grid point gives back 8, not 10.
        /// </summary>
        public Point To_Grid(int Zoom_Lvl)
        {
            long X_Tmp, Y_Tmp;
            X_Tmp = X / DNSSupport.Scaling_Values[Zoom_Lvl];
            Y_Tmp = Y / DNSSupport.Scaling_Values[Zoom_Lvl];
            // The cast to int keeps only the low 32 bits in the default unchecked context, so very
            // large coordinates wrap instead of throwing.
            return new Point((int)X_Tmp, (int)Y_Tmp);
        }

        public Point64 To_Feet(int Zoom_Lvl)
        {
            long X_Tmp, Y_Tmp;
            X_Tmp = X * DNSSupport.Scaling_Values[Zoom_Lvl];
            Y_Tmp = Y * DNSSupport.Scaling_Values[Zoom_Lvl];
            return new Point64(X_Tmp, Y_Tmp);
        }

        /// <summary>
        /// Returns a new point and leaves both inputs unchanged; the result is Val1 minus Val2, so
        /// the argument order matters.
        /// </summary>
        static public Point64 Subtract_Points(Point64 Val1, Point64 Val2)
        {
            return new Point64(Val1.X - Val2.X, Val1.Y - Val2.Y);
        }

        /// <summary>
        /// Returns a new point and leaves both inputs unchanged.
        /// </summary>
        static public Point64 Add_Points(Point64 Val1, Point64 Val2)
        {
            return new Point64(Val1.X + Val2.X, Val1.Y + Val2.Y);
        }
    }

    // Rectangle class that stores location and size in 64 bit precision
    public class Rectangle64
    {
        public long Top;
        public long Left;
        public long Width;
        public long Height;

        /// <summary>
        /// All four fields start at zero, giving an empty rectangle at the origin.
        /// </summary>
        public Rectangle64() // class new constructor with zero value
        {
            Top = 0;
            Left = 0;
            Width = 0;
            Height = 0;
        }

        /// <summary>
        /// Copies the integer fields of a System.Drawing rectangle, widening them to long.
        /// </summary>
        public Rectangle64(Rectangle R_Val) // class new constructor 
        {
            Top = R_Val.Top;
            Left = R_Val.Left;
            Width = R_Val.Width;
            Height = R_Val.Height;
        }

        /// <summary>
        /// Bottom is not stored: it is computed from Top and Height each time.
        /// </summary>
        public long Bottom
        {
            get
            {
                return Top + Height;
            }

            set
            {
                // Setting Bottom keeps Top fixed and changes Height, so a value above Top gives a
                // negative Height.
                Height = value - Top;
            }
        }

        /// <summary>
        /// Right is computed from Left and Width; setting it keeps Left fixed and changes Width.
        /// </summary>
        public long Right
        {
            get
            {
                return Left + Width;
            }

            set
            {
                Width = value - Left;
            }
        }

        /// <summary>
        /// Halving uses integer division. With Left 0 and Width 5 the center X is 2, and setting
        /// the center back to X 2 restores Left 0. The setter moves the rectangle and keeps its
        /// size.
        /// </summary>
        public Point64 Center_Point
        {
            get
            {
                return new Point64(Left + Width / 2, Top + Height / 2);
            }

            set
            {
                Left = value.X - Width / 2;
                Top = value.Y - Height / 2;
            }
        }

        /// <summary>
        /// Pan_Up adds to Top and Pan_Down subtracts from it. Pan_Left subtracts from Left and
        /// Pan_Right adds to it. Width and Height never change.
        /// </summary>
        public void Pan_Up(int Pan_Val)
        {
            Top += Pan_Val;
        }

        public void Pan_Down(int Pan_Val)
        {
            Top -= Pan_Val;
        }

        public void Pan_Left(int Pan_Val)
        {
            Left -= Pan_Val;
        }

        public void Pan_Right(int Pan_Val)
        {
            Left += Pan_Val;
        }

        /// <summary>
        /// Scales all four fields in place by the same factor, so the rectangle keeps its shape but
        /// grows around the origin rather than around its center.
        /// </summary>
        public void Scale_To_Zoom(int Zoom_Lvl)
        {
            Top *= DNSSupport.Scaling_Values[Zoom_Lvl];
            Left *= DNSSupport.Scaling_Values[Zoom_Lvl];
            Height *= DNSSupport.Scaling_Values[Zoom_Lvl];
            Width *= DNSSupport.Scaling_Values[Zoom_Lvl];
        }

        /// <summary>
        /// Each field is divided and truncated on its own, so the grid width can differ by one from
        /// Right minus Left after conversion. The result is built as Rectangle(x, y, width,
        /// height), which puts Left before Top.
        /// </summary>
        public Rectangle To_Grid(int Zoom_Lvl)
        {
            long Top_Tmp, Left_Tmp, Height_Tmp, Width_Tmp;
            Top_Tmp = Top / DNSSupport.Scaling_Values[Zoom_Lvl];
            Left_Tmp = Left / DNSSupport.Scaling_Values[Zoom_Lvl];
            Height_Tmp = Height / DNSSupport.Scaling_Values[Zoom_Lvl];
            Width_Tmp = Width / DNSSupport.Scaling_Values[Zoom_Lvl];
            return new Rectangle((int)Left_Tmp, (int)Top_Tmp, (int)Width_Tmp, (int)Height_Tmp);
        }

        /// <summary>
        /// Overwrites all four fields from R_Val scaled up, dropping whatever this rectangle held
        /// before; it is the reverse of To_Grid apart from the remainder To_Grid drops.
        /// </summary>
        public void To_Feet(Rectangle R_Val, int Zoom_Lvl)
        {
            Top = R_Val.Top * DNSSupport.Scaling_Values[Zoom_Lvl];
            Left = R_Val.Left * DNSSupport.Scaling_Values[Zoom_Lvl];
            Height = R_Val.Height * DNSSupport.Scaling_Values[Zoom_Lvl];
            Width = R_Val.Width * DNSSupport.Scaling_Values[Zoom_Lvl];
        }
    }

    // Collection of 9S08DZ128 S19 file handlers
    public class S19Helpers
    {
        /// <summary>
        /// The extractor may cut this string short at the first character that is not a hex digit,
        /// so after parsing it can differ from the text passed in.
        /// </summary>
        public string S19_String;   // S19 formatted line read from flash file
        public string Data_String;  // Hex data string abstracted from S19 formatted line
        public string S19_Type;     // S19 record type S0, S1, S2, S3, S7, S8, S9
        /// <summary>
        /// For S2 and S3 records this holds the full 24- or 32-bit address, which To_MC9S08DZ128()
        /// can then rewrite in place.
        /// </summary>
        public int Address;         // data record address
        /// <summary>
        /// Count byte from the record minus its address and checksum bytes. For the data records
        /// S1, S2 and S3 a good parse also means Data_String holds exactly this many bytes.
        /// </summary>
        public int Length;          // de-abstracted length of Data_String in bytes
        public bool S19_Good;       // true if S19_In is decoded properly, otherwise false

        // Empty S19 constructor
        public S19Helpers()
        {
            // Fields start empty and S19_Good false, ready for Build_S19_Data after the caller
            // sets S19_Type, Data_String and Address.
            S19_String = "";
            Data_String = "";
            S19_Type = "";
            Address = 0;
            Length = 0;
            S19_Good = false;
        }
        
        // S19 constructor
        public S19Helpers(string S19_In)
        {
            // Parses at once. A null line throws NullReferenceException when its Length is read.
            S19_String = S19_In;
            S19_Good = _Extract_S19_Data();
        }

        /// <summary>
        /// Writes Length bytes at Ary[Address + i], using Address as it is at call time. Any
        /// remapping by To_MC9S08DZ128() must be done first for the bytes to land at the remapped
        /// index.
        /// </summary>
        public void Fill_Byte_Array(byte[] Ary)
        {
            for (int i = 0; i < Length; i++)
            {
                // Bytes past the array's end, or beyond the hex text actually present, are
                // skipped, so a record partly outside the array fills only the part that fits.
                if ((i + Address < Ary.Length) && (i * 2 < Data_String.Length))
                {
                    Ary[Address + i] = Hex_Byte(Data_String.Substring(i * 2, 2));
                }
            }
        }

        // Convert input address into a properly formatted address for the MC9S08DZ128 processor
        public static int To_MC9S08DZ128(int Addr)
        {
            // Ranges are tested in ascending order and the first match wins. Addresses in a gap
            // between ranges, such as 0xA180 to 0xBBFF or below 0x2180, fall through to -1.
            if (Addr >= 0x2180 && Addr < 0x3B80) // internal RAM  
            {
                return Addr;
            }
            if (Addr >= 0x3B80 && Addr < 0x4000) // high page regs
            {
                return Addr;
            }
            if (Addr >= 0x4000 && Addr < 0x8000) // page 0 flash
            {
                return Addr;
            }
            if (Addr >= 0x8000 && Addr < 0xA180) // mapped flash
            {
                // Keeps the low 14 bits. 0x8123 becomes 0x0123, so this window maps onto 0x0000 to
                // 0x217F.
                return Addr & 0x3FFF;
            }
            if (Addr >= 0xBC00 && Addr < 0xC000) // exception vectors
            {
                // 0xBC00 to 0xBFFF becomes 0x3C00 to 0x3FFF, which lies inside the range returned
                // unchanged as high page registers.
                return Addr & 0x3FFF;
            }
            if (Addr >= 0xC000 && Addr < 0x10000) // 4 pages of flash
            {
                return Addr;
            }
            if (Addr >= 0x28000 && Addr < 0x2C000) // subsequent flash pages
            {
                // Dropping bits above 16 maps 0x28000 to 0x2BFFF onto 0x8000 to 0xBFFF.
                return Addr & 0xFFFF;
            }
            if (Addr >= 0x48000 && Addr < 0x4C000)
            {
                // Each remaining 16 KB window keeps its low 14 bits and is placed at its own base.
                // For example 0x48010 becomes 0x10010, and the windows at 0x58000, 0x68000 and
                // 0x78000 land at 0x14000, 0x18000 and 0x1C000.
                return (Addr & 0x3FFF) | 0x10000;
            }
            if (Addr >= 0x58000 && Addr < 0x5C000)
            {
                return (Addr & 0x3FFF) | 0x14000;
            }
            if (Addr >= 0x68000 && Addr < 0x6C000)
            {
                return (Addr & 0x3FFF) | 0x18000;
            }
            if (Addr >= 0x78000 && Addr < 0x7C000)
            {
                return (Addr & 0x3FFF) | 0x1C000;
            }

            // -1 marks an address with no mapping; valid results are never negative, so callers
            // test for a result of 0 or more.
            return -1;
        }

        // Convert this address into a properly formatted address for the MC9S08DZ128 processor
        public bool To_MC9S08DZ128()
        {
            int Tmp;

            // On failure Address is left as it was and false is returned, so the record can still
            // be reported with its original address.
            Tmp = To_MC9S08DZ128(Address);
            if (Tmp >= 0)
            {
                Address = Tmp;
                return true;
            }
            return false;
        }

        // Return the checksum of this S19 value. Checksum = adjusted sum of all data in record. Return value should be 0xFF
        public static int Calculate_CheckSum(string Str)
        {
            // Skips the two type characters and adds each following pair of hex digits as a byte,
            // keeping the sum to 8 bits. On a complete record the checksum byte is included, so
            // the total is 0xFF. For "S104000001FA": 04 + 00 + 00 + 01 + FA = 0xFF.
            int i, sum, b;
            string Record_Body;
            Record_Body = Str.Substring(2);
            sum = 0;
            // A trailing odd hex digit is ignored, because the loop only takes full pairs.
            for (i = 0; i <= Record_Body.Length - 2; i += 2)
            {
                b = S19Helpers.Hex_Int32(Record_Body.Substring(i, 2));
                sum += b;
                sum &= 0xFF;
            }
            return sum;
        }

        // Convert a hex string to a vbASCII string. Similar to IntelHex.TextString, except it will ignore a blank field. Also ignores a leading blank character of 00
        public static string Hex_String(string Hex_Str)
        {
            const byte NullVal = 0x00;
            string Res;
            byte B;
            int I;

            Res = "";
            // Text starting with byte 0xFF or 0x00 is treated as a blank field and yields "". Both
            // tests run whether or not the first fails, which gives the same result here.
            if (!Hex_Str.StartsWith("FF") & !Hex_Str.StartsWith("00"))
            {
                for (I = 0; I < Hex_Str.Length; I += 2)
                {
                    // Reads two characters at a time, so odd-length text throws
                    // ArgumentOutOfRangeException on the last Substring.
                    B = Convert.ToByte(Hex_Str.Substring(I, 2), 16);
                    if (B == NullVal)
                    {
                        // Stops at the first 0x00 byte. "4142004344" gives "AB", and the bytes
                        // after the zero are dropped.
                        return Res;
                    }
                    Res += ((char)B).ToString();
                }
            }

            return Res;
        }

        // Convert a string to a hex string that is at least Len bytes wide
        public static string String_Hex(string Str, int Len)
        {
            // Each character becomes two uppercase hex digits, then "00" pairs pad the result to
            // Len bytes. ("AB", 4) gives "41420000". Text longer than Len is not cut.
            string Res;
            byte B;
            char[] CA;
            int I;

            CA = Str.ToCharArray();
            Res = "";
            for (I = 0; I < CA.Length; I++)
            {
                // Casting to byte keeps only the low 8 bits of each character, so characters above
                // 0xFF lose their high byte.
                B = (byte)CA[I];
                Res += B.ToString("X2");
            }

            if (Res.Length < Len * 2)
            {
                // The padding count comes from the character count, which matches the byte count
                // because each character gave exactly one byte.
                for (I = Str.Length; I < Len; I++)
                {
                    Res += "00";
                }
            }

            return Res;
        }

        // Hex string to byte
        public static byte Hex_Byte(string Hex_Str)
        {
            // The Hex_Int16, Hex_Int32 and Hex_Int64 converters accept full-width values with the
            // top bit set and return them as negative numbers; "FFFF" gives Int16 -1, and an S3
            // address of "FFFFFFFF" gives -1.
            return Convert.ToByte(Hex_Str, 16);
        }

        // Hex string to a int16 value
        public static Int16 Hex_Int16(string Hex_Str)
        {
            return Convert.ToInt16(Hex_Str, 16);
        }

        // Hex string to a int32 value
        public static Int32 Hex_Int32(string Hex_Str)
        {
            return Convert.ToInt32(Hex_Str, 16);
        }

        // Hex string to a int64 value
        public static Int64 Hex_Int64(string Hex_Str)
        {
            return Convert.ToInt64(Hex_Str, 16);
        }

        // Hex string to a float value
        public static float Hex_Float(string Hex_Str)
        {
            // The hex is parsed as an integer and its bytes are reinterpreted in the machine's own
            // order, so the text is always read as an IEEE bit pattern written most significant
            // digit first: "3F800000" gives 1.0f.
            var iVal = uint.Parse(Hex_Str, System.Globalization.NumberStyles.AllowHexSpecifier);
            var bytes = BitConverter.GetBytes(iVal);
            return BitConverter.ToSingle(bytes, 0);
        }

        // Hex string to a double value
        public static Double Hex_Double(string Hex_Str)
        {
            // Same reinterpretation for 64 bits: "3FF0000000000000" gives 1.0.
            var iVal = ulong.Parse(Hex_Str, System.Globalization.NumberStyles.AllowHexSpecifier);
            var bytes = BitConverter.GetBytes(iVal);
            return BitConverter.ToDouble(bytes, 0);
        }

        // float value to 8 character hex string
        public static string Float_Hex(float FVal)
        {
            // Inverse of Hex_Float: 1.0f gives "3F800000", always eight uppercase digits.
            var bytes = BitConverter.GetBytes(FVal);
            var iVal = BitConverter.ToUInt32(bytes, 0);
            return iVal.ToString("X8");
        }

        // Extract the types, address, and data from S19 file line 
        public bool Extract_S19_Data()
        {
            // Public re-parse of S19_String, for use after the caller changes it; it also
            // refreshes S19_Good.
            S19_Good = _Extract_S19_Data();
            return S19_Good;
        }

        // Return true if formatting in string is correct
        private bool _Extract_S19_Data()
        {
            string Count_Str, Address_Str;
            int I;

            // Initialize values
            Data_String = "";
            // All results are reset first, so a failed parse never leaves values from an earlier
            // record.
            S19_Type = "";
            Address = 0;
            Length = 0;

            // Bad typed strings first
            if (S19_String.Length < 2)
            {
                return false;
            }
            // Only an uppercase S is accepted as the record marker.
            if (S19_String.Substring(0, 1) != "S")
            {
                return false;
            }

            // Strip out internal bad characters
            for (I = 1; I < S19_String.Length; I++)
            {
                switch (S19_String.Substring(I, 1))
                {
                    case "0":
                        {
                            break; 
                        }
                    case "1":
                        {
                            break; 
                        }
                    case "2":
                        {
                            break; 
                        }
                    case "3":
                        {
                            break; 
                        }
                    case "4":
                        {
                            break; 
                        }
                    case "5":
                        {
                            break; 
                        }
                    case "6":
                        {
                            break; 
                        }
                    case "7":
                        {
                            break; 
                        }
                    case "8":
                        {
                            break; 
                        }
                    case "9":
                        {
                            break; 
                        }
                    case "A":
                        {
                            break; 
                        }
                    case "B":
                        {
                            break; 
                        }
                    case "C":
                        {
                            break; 
                        }
                    case "D":
                        {
                            break; 
                        }
                    case "E":
                        {
                            break; 
                        }
                    case "F":
                        {
                            break; 
                        }
                    case "a":
                        {
                            break; 
                        }
                    case "b":
                        {
                            break; 
                        }
                    case "c":
                        {
                            break; 
                        }
                    case "d":
                        {
                            break; 
                        }
                    case "e":
                        {
                            break; 
                        }
                    case "f":
                        {
                            break; 
                        }
                    default:
                        {
                            S19_String = S19_String.Substring(0, I);
                            break; 
                        }
                }
            }
            if (S19_String.Length < 2)
            {
                return false;
            }
            // After the cut the type is "S" plus a hex digit. Types with no case below, such as
            // S4, S5 or S6, return false.
            S19_Type = S19_String.Substring(0, 2);

            // Pull out address, Data string, length, and cross check data type with length
            switch (S19_Type)
            {
                case "S0":
                    {
                        // S0 header records are accepted without any checksum or length check, and
                        // their fields are left empty.
                        return true;
                    }
                case "S1":
                    {
                        // Ten characters is the shortest S1 record: type, count, a 4-digit address
                        // and a checksum.
                        if (S19_String.Length < 10)
                        {
                            return false;
                        }
                        if (Calculate_CheckSum(S19_String) != 0xFF)
                        {
                            return false;
                        }
                        Count_Str = S19_String.Substring(2, 2);
                        Address_Str = S19_String.Substring(4, 4);
                        // The data is the text between the address and the final checksum pair.
                        // The count covers 2 address bytes and 1 checksum byte, hence minus 3. For
                        // "S104000001FA" the address is 0, the data is "01" and Length is 1.
                        Data_String = S19_String.Substring(8, S19_String.Length - 10);
                        Length = Hex_Int32(Count_Str) - 3;
                        Address = Hex_Int32(Address_Str);
                        // The record is good only if the data holds as many bytes as the count
                        // claims. A mismatch breaks out to the final return false, leaving the
                        // decoded fields set.
                        if (Data_String.Length / 2 == Length)
                        {
                            return true;
                        }
                        break;
                    }
                case "S2":
                    {
                        // S2 uses a 6-digit, 3-byte address, so the minimum length, the data
                        // offset and the count adjustment each grow by one byte compared with S1.
                        if (S19_String.Length < 12)
                        {
                            return false;
                        }
                        if (Calculate_CheckSum(S19_String) != 0xFF)
                        {
                            return false;
                        }
                        Count_Str = S19_String.Substring(2, 2);
                        Address_Str = S19_String.Substring(4, 6);
                        Data_String = S19_String.Substring(10, S19_String.Length - 12);
                        Length = Hex_Int32(Count_Str) - 4;
                        Address = Hex_Int32(Address_Str);
                        if (Data_String.Length / 2 == Length)
                        {
                            return true;
                        }
                        break;
                    }
                case "S3":
                    {
                        // S3 uses an 8-digit, 4-byte address, with the same layout otherwise.
                        if (S19_String.Length < 14)
                        {
                            return false;
                        }
                        if (Calculate_CheckSum(S19_String) != 0xFF)
                        {
                            return false;
                        }
                        Count_Str = S19_String.Substring(2, 2);
                        Address_Str = S19_String.Substring(4, 8);
                        Data_String = S19_String.Substring(12, S19_String.Length - 14);
                        Length = Hex_Int32(Count_Str) - 5;
                        Address = Hex_Int32(Address_Str);
                        if (Data_String.Length / 2 == Length)
                        {
                            return true;
                        }
                        break;
                    }
                case "S7":
                    {
                        // A bare "S7", "S8" or "S9" line with nothing after the type is accepted
                        // as a termination record.
                        if (S19_String.Length == 2)
                        {
                            return true;
                        }
                        // Termination records pass the checksum check, but Length is not compared
                        // with the data.
                        if (S19_String.Length < 14)
                        {
                            return false;
                        }
                        if (Calculate_CheckSum(S19_String) != 0xFF)
                        {
                            return false;
                        }
                        Count_Str = S19_String.Substring(2, 2);
                        Address_Str = S19_String.Substring(4, 8);
                        if (S19_String.Length > 14)
                        {
                            Data_String = S19_String.Substring(12, S19_String.Length - 14);
                        }
                        Length = Hex_Int32(Count_Str) - 5;
                        Address = Hex_Int32(Address_Str);
                        return true;
                    }
                case "S8":
                    {
                        if (S19_String.Length == 2)
                        {
                            return true;
                        }
                        if (S19_String.Length < 12)
                        {
                            return false;
                        }
                        if (Calculate_CheckSum(S19_String) != 0xFF)
                        {
                            return false;
                        }
                        Count_Str = S19_String.Substring(2, 2);
                        Address_Str = S19_String.Substring(4, 6);
                        if (S19_String.Length > 10)
                        {
                            // A 12-character S8 line yields an empty Data_String here.
                            Data_String = S19_String.Substring(10, S19_String.Length - 12);
                        }
                        Length = Hex_Int32(Count_Str) - 4;
                        Address = Hex_Int32(Address_Str);
                        return true;
                    }
                case "S9":
                    {
                        if (S19_String.Length == 2)
                        {
                            return true;
                        }
                        if (S19_String.Length < 10)
                        {
                            return false;
                        }
                        if (Calculate_CheckSum(S19_String) != 0xFF)
                        {
                            return false;
                        }
                        Count_Str = S19_String.Substring(2, 2);
                        Address_Str = S19_String.Substring(4, 4);
                        if (S19_String.Length > 10)
                        {
                            Data_String = S19_String.Substring(8, S19_String.Length - 10);
                        }
                        Length = Hex_Int32(Count_Str) - 3;
                        Address = Hex_Int32(Address_Str);
                        return true;
                    }
            }
            return false;
        }

        // Build S19 string from this class
        public void Build_S19_Data()
        {
            int CSum, Len;
            // Rebuilds S19_String from scratch from S19_Type, Data_String and Address. Length is
            // recomputed from the data text, so an odd hex digit count rounds down.
            S19_String = S19_Type;
            Length = Data_String.Length / 2;
            switch (S19_Type)
            {
                case "S1":
                    {
                        // The count byte is the data bytes plus the address bytes plus one
                        // checksum byte.
                        const int OffSet = 3;
                        Len = Length + OffSet;
                        S19_String += (Len).ToString("X2");
                        // X4, X6 and X8 set a minimum width, so an address too large for the field
                        // makes the line longer instead of being cut.
                        S19_String += Address.ToString("X4");
                        S19_String += Data_String;
                        break;
                    }
                case "S2":
                    {
                        const int OffSet = 4;
                        Len = Length + OffSet;
                        S19_String += (Len).ToString("X2");
                        S19_String += Address.ToString("X6");
                        S19_String += Data_String;
                        break;
                    }
                case "S3":
                    {
                        const int OffSet = 5;
                        Len = Length + OffSet;
                        S19_String += (Len).ToString("X2");
                        S19_String += Address.ToString("X8");
                        S19_String += Data_String;
                        break;
                    }
                case "S7":
                    {
                        // For S7, S8 and S9 only the count and address are written; Data_String is
                        // not appended.
                        const int OffSet = 5;
                        Len = Length + OffSet;
                        S19_String += (Len).ToString("X2");
                        S19_String += Address.ToString("X8");
                        break;
                    }
                case "S8":
                    {
                        const int OffSet = 4;
                        Len = Length + OffSet;
                        S19_String += (Len).ToString("X2");
                        S19_String += Address.ToString("X6");
                        break;
                    }
                case "S9":
                    {
                        const int OffSet = 3;
                        Len = Length + OffSet;
                        S19_String += (Len).ToString("X2");
                        S19_String += Address.ToString("X4");
                        break;
                    }
            }
            // The checksum is the ones' complement of the 8-bit sum of everything after the type.
            // For "S104000001" the sum is 0x05 and the checksum is 0xFA. A type with no case, such
            // as S0, gets only the type and "FF".
            CSum = ~(Calculate_CheckSum(S19_String));
            CSum = CSum & 0xFF;
            S19_String += (CSum).ToString("X2");

        }

        // Build S19 string from all data in arguments    
        public static string Build_S19_Data(string Ty, string DataStr, int Addr)
        {
            // Same layout as the instance Build_S19_Data but it changes no fields.
            // Build_S19_Data("S1", "01", 0) returns "S104000001FA", which the extractor accepts
            // with Address 0 and Length 1.
            string Res;
            int CSum, Len;
            Res = Ty;
            Len = DataStr.Length / 2;
            switch (Ty)
            {
                case "S1":
                    {
                        const int OffSet = 3;
                        Len = Len + OffSet;
                        Res += Len.ToString("X2");
                        Res += Addr.ToString("X4");
                        Res += DataStr;
                        break;
                    }
                case "S2":
                    {
                        const int OffSet = 4;
                        Len = Len + OffSet;
                        Res += Len.ToString("X2");
                        Res += Addr.ToString("X6");
                        Res += DataStr;
                        break;
                    }
                case "S3":
                    {
                        const int OffSet = 5;
                        Len = Len + OffSet;
                        Res += Len.ToString("X2");
                        Res += Addr.ToString("X8");
                        Res += DataStr;
                        break;
                    }
                case "S7":
                    {
                        const int OffSet = 5;
                        Len = Len + OffSet;
                        Res += Len.ToString("X2");
                        Res += Addr.ToString("X8");
                        break;
                    }
                case "S8":
                    {
                        const int OffSet = 4;
                        Len = Len + OffSet;
                        Res += Len.ToString("X2");
                        Res += Addr.ToString("X6");
                        break;
                    }
                case "S9":
                    {
                        const int OffSet = 3;
                        Len = Len + OffSet;
                        Res += Len.ToString("X2");
                        Res += Addr.ToString("X4");
                        break;
                    }
            }
            CSum = ~(Calculate_CheckSum(Res));
            CSum = CSum & 0xFF;
            Res += (CSum).ToString("X2");
            return Res;
        }

    }

    // Zigbee wireless node data class
    public class ZB_Node
    {
        /// <summary>
        /// Stored signed, so a device number with its top bit set reads as a negative value.
        /// </summary>
        public long Device_Number;  // 64-bit unique device number assigned by zigbee specifications. Same as API long address
        public string Location_Name;    // ISY Named location for this device
        public int Unit_Number;     // ISY unit number for this device
        public bool Is_Configured;  // Have we configured this device yet?

        // Class constructor
        public ZB_Node(long DevNum)
        {
            Device_Number = DevNum;
            Location_Name = "";
            // -1 marks a node with no unit number assigned yet; a new node also starts with no
            // location name and as not configured.
            Unit_Number = -1;
            Is_Configured = false;
        }
    }

}
