using Xunit;

namespace VELVETO.Tests
{
    public class DiagnosticsTests
    {
        [Fact]
        public void Firmware_File_Is_Sent_As_Mapped_16_Byte_Rows()
        {
            // An S2 record in flash page 0x28000 (mapped to 0x8010, spilling into the next row),
            // an S1 record at 0xC000, a record with a bad checksum, one below the mapped windows,
            // and the header and end records, which are not sent.
            string[] File_Lines = {
                "S007000054455354B8",
                "S2180280100102030405060708090A0B0C0D0E0F101112131483",
                "S107C000DEADBEEF00",
                "S105C100090900",
                "S10510000102E7",
                "S903C0003C" };
            Assert.Equal(new[] {
                "S315000080100102030405060708090A0B0C0D0E0F10D2",
                "S3150000802011121314FFFFFFFFFFFFFFFFFFFFFFFF0C",
                "S3150000C000DEADBEEFFFFFFFFFFFFFFFFFFFFFFFFFFE" }, DNSDiagnostics.Build_Firmware_Records(File_Lines));
        }
    }
}
