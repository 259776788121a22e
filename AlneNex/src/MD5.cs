/*
 * Produces MD5 digests as 32 lowercase hex characters from a file path or an open stream. Each
 * overload creates its own MD5 instance, hashes the input, and joins the bytes without separators.
 * Only the path overload opens and closes a file itself.
 */
using System;
using System.Security.Cryptography;

public partial class Cryptographies
{
    public class MD5
    {
        public static string Generate(string filename)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(filename))
                {
                    var checksum = md5.ComputeHash(fs);
                    if ((checksum != null) && (checksum.Length > 0))
                    {
                        // BitConverter gives "AB-01-…"; removing the dashes and lowering the case
                        // yields "ab01…".
                        return BitConverter.ToString(checksum).Replace("-", String.Empty).ToLowerInvariant();
                    }
                }
            }
            return null;
        }

        public static string Generate(System.IO.FileStream filestream)
        {
            if (filestream != null)
            {
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                    // Hashes from the stream's current position to its end and leaves the stream
                    // open there; a null stream returns null.
                    var checksum = md5.ComputeHash(filestream);
                    if ((checksum != null) && (checksum.Length > 0))
                    {
                        return BitConverter.ToString(checksum).Replace("-", String.Empty).ToLowerInvariant();
                    }
                }
            }

            return null;
        }

        public static string Generate(System.IO.Stream stream)
        {
            if (stream != null)
            {
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                    // Same steps as the FileStream overload; a call with a FileStream binds to
                    // that overload instead.
                    var checksum = md5.ComputeHash(stream);
                    if ((checksum != null) && (checksum.Length > 0))
                    {
                        return BitConverter.ToString(checksum).Replace("-", String.Empty).ToLowerInvariant();
                    }
                }
            }
            return null;
        }
    }
}
