/*
 * Computes CRC-32 checks for files on disk with the CRC32 hash class. CheckCRC32 hashes a whole
 * file into eight uppercase hex digits. CRC32Segments cuts a file into equal parts, compares each
 * part's checksum against a comma-separated list, and reports where the first mismatch starts.
 * Exceptions raised while hashing go to the debug output and give a null or 0 result.
 */
using System;
using System.IO;

public class Encryption
{
    public static string CheckCRC32(string fullname)
    {
        string finalcrc32 = null;

        using (FileStream fs = new FileStream(fullname, FileMode.Open, FileAccess.Read))
        using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
        {
            try
            {
                // ComputeHash yields the register in BitConverter order, so ToInt32 reads it back
                // and X8 prints the usual CRC hex.
                int hash = BitConverter.ToInt32(crc32.ComputeHash(fs), 0);
                finalcrc32 = string.Format("{0:X8}", hash);
            }
            catch (Exception evalue)
            {
                System.Diagnostics.Debug.WriteLine(evalue.Message);
            }
        }

        return finalcrc32;
    }

    // Returns -1 when every segment matches, else the position of the first segment that does not
    // (0 when the file or the segment list cannot be read).
    public static long CRC32Segments(string fullname, long filesize, byte numberofsegments, string segments)
    {
        long failedatsegment = -1;
        long failedfileatposition = 0;
        // Entries are compared by ordinal, so each must already be eight uppercase hex digits; a
        // list shorter than the segment count makes the index throw, and the method then returns
        // 0.
        string[] segs = segments.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

        using (System.IO.FileStream stream = new System.IO.FileStream(fullname, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        using (Cryptographies.CRC32 crc = new Cryptographies.CRC32())
        {
            try
            {
                int hash;
                int bytereadincount = 0;
                // The segment size is truncated and the last segment takes the rest. With filesize
                // 1000 and 3 segments, the parts are 333 bytes at 0, 333 bytes at 333, and 334
                // bytes from 666 to the end of the stream.
                int filesegmentsize = (int)(filesize / Convert.ToSingle(numberofsegments));
                for (long l = 0; l < numberofsegments; l++)
                {
                    byte[] bytes = null;

                    //Check if not last segment
                    if (l < numberofsegments - 1)
                    {
                        bytes = new byte[filesegmentsize];
                        stream.Seek(l * filesegmentsize, System.IO.SeekOrigin.Begin);
                        bytereadincount = stream.Read(bytes, 0, filesegmentsize);
                    }
                    //Handles last segment
                    else
                    {
                        bytes = new byte[(int)(stream.Length - (l * filesegmentsize))];
                        stream.Seek(l * filesegmentsize, System.IO.SeekOrigin.Begin);
                        bytereadincount = stream.Read(bytes, 0, (int)(stream.Length - (l * filesegmentsize)));
                    }

                    // One instance serves every segment; ComputeHash reinitializes it after each
                    // hash, so segment checksums do not chain.
                    hash = BitConverter.ToInt32(crc.ComputeHash(bytes), 0);


                    string entryvalue = string.Format("{0:X8}", hash);
                    if (!string.IsNullOrEmpty(entryvalue))
                        if (segs[l] != entryvalue)
                        {
                            failedatsegment = l;
                            break;
                        }
                }

                // Turns the failed index into a byte offset: a mismatch in segment 2 of the
                // example above gives 666, and one in segment 0 gives 0.
                if (failedatsegment >= 0)
                    failedfileatposition = failedatsegment * filesegmentsize;
                else
                    failedfileatposition = -1;
            }
            catch (Exception evalue)
            {
                System.Diagnostics.Debug.WriteLine(evalue.Message);
            }
        }

        return failedfileatposition;
    }
}
