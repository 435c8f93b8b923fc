/*
 * Tests three DNSSupport helpers: splitting a file name, the display extents for each zoom level,
 * and the short and long radio range check.
 */
using System.Drawing;
using Xunit;

namespace VELVETO.Tests
{
    public class SupportTests
    {
        [Fact]
        public void Parse_File_Name_Splits_So_The_Parts_Give_The_Path_Back()
        {
            string Dir, Name, Ext;
            // The directory keeps its trailing separator, the name keeps its inner dots, and only
            // the last dot starts the extension. Both "/" and "\" are taken as separators.
            Assert.True(DNSSupport.Parse_File_Name("/home/me/Plant A.v2.dnsdb", out Dir, out Name, out Ext));
            Assert.Equal("/home/me/", Dir);
            Assert.Equal("Plant A.v2", Name);
            Assert.Equal(".dnsdb", Ext);
            Assert.True(DNSSupport.Parse_File_Name(@"C:\Projects\Site.WMF", out Dir, out Name, out Ext));
            Assert.Equal(@"C:\Projects\", Dir);
            Assert.Equal(".WMF", Ext);
            // An empty path and a path that is only a directory both return false; the second
            // still sets Name to "".
            Assert.False(DNSSupport.Parse_File_Name("", out Dir, out Name, out Ext));
            Assert.False(DNSSupport.Parse_File_Name("/home/me/", out Dir, out Name, out Ext));
            Assert.Equal("", Name);
        }

        [Fact]
        public void Display_Extents_Grow_With_The_Zoom_Level()
        {
            Rectangle Last = Rectangle.Empty;
            // The extents at each level strictly contain those of the level before, and stay
            // centred on x = 0, since X + Width / 2 is 0.
            for (int Level = 0; Level < DNSSupport.Scaling_Values.Length; Level++)
            {
                Rectangle R = DNSSupport.Calculate_Display_Extents(new Point(300, 200), Level);
                Assert.True(R.Contains(Last) && R != Last);
                Assert.Equal(0, R.X + R.Width / 2);
                Last = R;
            }
        }

        [Fact]
        public void Long_Range_Reaches_Further_Than_Short_Range()
        {
            // A point one foot past Short_Range fails the short-range check but passes the long
            // one. A point exactly Short_Range away passes, so the limit is inclusive.
            Point A = new Point(0, 0), B = new Point(DNSSupport.Short_Range + 1, 0);
            Assert.False(DNSSupport.Locations_In_Range(A, B, false));
            Assert.True(DNSSupport.Locations_In_Range(A, B, true));
            Assert.True(DNSSupport.Locations_In_Range(A, new Point(0, DNSSupport.Short_Range), false));
        }
    }
}
