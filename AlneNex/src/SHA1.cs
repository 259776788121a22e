/*
 * Produces SHA-1 digests as 40 lowercase hex characters from a byte array or a stream, with a new
 * SHA1 instance for each call.
 */
using System;
using System.Security.Cryptography;

public partial class Cryptographies
{
    public class SHA1
    {
        public static string Generate(byte[] bytes)
        {
            // Null or empty arrays return null instead of the digest of no data.
            if ((bytes != null) && (bytes.Length > 0))
            {
                using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
                {
                    var checksum = sha.ComputeHash(bytes);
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
                using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
                {
                    // Reads from the current position to the end and leaves the stream open; a
                    // null stream returns null.
                    var checksum = sha.ComputeHash(stream);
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
