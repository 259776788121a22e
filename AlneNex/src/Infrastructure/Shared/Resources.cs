/*
 * Reads resources embedded in the executing assembly: text, XML documents and bitmaps. XML and
 * Bitmap prefix the given name with the default namespace to form the manifest resource name.
 * ResourceToString takes the full manifest name as it is.
 */
#region Libraries

using System.IO;
using System.Reflection;
using System.Xml;

#endregion

namespace Infrastructure.Shared
{
    public class Resources
    {
        #region Public Static Accessor Methods

        #region Helpers

        static System.Drawing.Bitmap GetBitmap(string PathAndFileName)
        {
            System.Drawing.Bitmap bitmap = null;
            // A missing resource gives a null stream, and the method then returns null.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(PathAndFileName);
            if (stream != null)
            {
                // A bitmap reads its stream for as long as it lives, so it gets a copy that stays open.
                MemoryStream memory = new MemoryStream();
                stream.CopyTo(memory);
                bitmap = new System.Drawing.Bitmap(memory);
                // The original stream can close because the bitmap now reads from the copy.
                stream.Close();
                stream.Dispose();
            }

            return bitmap;
        }

        #endregion

        static string DefaultNameSpaceName = "AmigaDiskValidator";
        public static string ResourceToString(string pathandfilename)
        {
            string result = null;

            // A missing resource yields a null stream, on which Seek throws.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(pathandfilename))
            {
                stream.Seek(0, SeekOrigin.Begin);
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    result = streamReader.ReadToEnd();
                }
            }

            return result;
        }

        public static XmlDocument XML(string filename)
        {
            XmlDocument document = null;

            // "file.xml" is looked up as "AmigaDiskValidator.file.xml"; null is returned when no
            // such resource exists.
            using (Stream source = Assembly.GetExecutingAssembly().GetManifestResourceStream(DefaultNameSpaceName + "." + filename))
            {
                if (source != null)
                {
                    source.Seek(0, SeekOrigin.Begin);
                    document = new XmlDocument();
                    document.Load(source);
                }
            }

            return document;
        }

        public static System.Drawing.Bitmap Bitmap(string filename)
        {
            return GetBitmap(DefaultNameSpaceName + "." + filename);
        }

        #endregion
    }
}
