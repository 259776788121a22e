/*
 * Checks the CRC32 hasher on a slice of a buffer and checks whole-file and segmented file
 * checksums, including a file past 2 GiB. It also checks that an unreadable update address doesn't
 * make the start-up hand-over throw.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The CRC32 hasher and the file checksums that the updater hand-over at start compares.
public class ChecksumTests
{
    /// <summary>
    /// Reads the hash's first four bytes as an Int32 in machine byte order and prints it as eight
    /// uppercase hex digits, the form the checksum strings use.
    /// </summary>
    static string Hex(byte[] hash) { return string.Format("{0:X8}", BitConverter.ToInt32(hash, 0)); }

    [Fact]
    public void Crc32_HashesTheGivenSliceOfABuffer()
    {
        using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
            Assert.Equal("6EDBE24C", Hex(crc32.ComputeHash(Encoding.ASCII.GetBytes("AmigaDisk!"), 3, 4)));
    }

    /// <summary>
    /// Ten bytes in three segments: the last one holds the four bytes left. The file is held open by
    /// another reader, as a file in use is.
    /// </summary>
    [Fact]
    public void Segments_TheLastTakesTheRest_AndAMismatchOrAShortListIsAFailure()
    {
        string file = Path.Combine(TestFolder.Use(), "disk.adf");
        File.WriteAllText(file, "AmigaDisk!");
        using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            Assert.Equal("0A494524", Encryption.CheckCRC32(file));
            Assert.Equal(-1, Encryption.CRC32Segments(file, 10, 3, "6A24F2F3,BF8EDBD8,FBBD13AE"));
            // Ten bytes split three ways gives 3-byte segments at offsets 0, 3 and 6, and the last
            // runs to byte 10. A mismatch there reports 6, a mismatch in the first reports 0, and
            // all matching gives -1.
            Assert.Equal(6, Encryption.CRC32Segments(file, 10, 3, "6A24F2F3,BF8EDBD8,6635BB58"));
            Assert.Equal(0, Encryption.CRC32Segments(file, 10, 3, "79D36A0C,BF8EDBD8,FBBD13AE"));
            Assert.Equal(0, Encryption.CRC32Segments(file, 10, 3, "6A24F2F3,BF8EDBD8"));
        }
    }

    [Fact]
    public void Segments_OfAFileOver2GiB_ReportThePositionOfTheFailingLastSegment()
    {
        // size is 8,519,680 bytes, and 255 of them make 2,172,518,400, past int's range. So the
        // length and the expected offset, 2,163,998,720, are longs.
        const int size = 130 << 16;
        string file = Path.Combine(TestFolder.Use(), "large.hdf");
        using (FileStream stream = File.Create(file))
            stream.SetLength(255L * size);
        string segment;
        using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
            segment = Hex(crc32.ComputeHash(new byte[size]));
        try
        {
            Assert.Equal(254L * size, Encryption.CRC32Segments(file, 255L * size, 255, string.Join(",", Enumerable.Repeat(segment, 254)) + ",00000000"));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void Start_HandOverIsSkippedWhenTheUpdateAddressCannotBeRead()
    {
        Assert.Null(Record.Exception(() => Updater.CopyToDestination(Path.Combine(TestFolder.Use(), "server"), "AmigaSuite.xml")));
    }
}
