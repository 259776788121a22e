/*
 * Keeps an updater executable beside the application in step with an update server.
 * CopyToDestination reads a list of manifest names from the server and loads each manifest. For
 * any entry naming updater.exe, it checks the copy already downloaded into the temp directory
 * against the manifest's CRC-32. When that matches and the installed copy is missing or differs,
 * running Updater processes are ended and the file is copied over. AvailableInDownloadedDirectory
 * only checks whether the temp copy exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

public class Updater
{
    public static bool AvailableInDownloadedDirectory()
    {
        string temppath = Path.GetTempPath() + "\\" + "Updater.exe";
        return File.Exists(temppath);
    }

    public static void CopyToDestination(string webaddress, string parentfilename)
    {
        // Returns an empty list when the server cannot be read, so the loop below is skipped.
        List<string> headerfiles = DownloadXMLHeaders(webaddress, parentfilename);
        if ((headerfiles != null) && (headerfiles.Count > 0))
        {
            foreach (string filename in headerfiles)
            {
                XmlDocument document = new XmlDocument();
                // Unlike the header list, a failed manifest download is not caught here and
                // reaches the caller.
                using (XmlReader reader = XmlReader.Create(webaddress + "/" + filename, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                    document.Load(reader);

                if (document != null)
                {
                    XmlNodeList manifests = document.SelectNodes("/files/file");
                    if ((manifests != null) && (manifests.Count > 0))
                    {
                        foreach (System.Xml.XmlNode node in manifests)
                        {
                            // Each file element must have NameWithExtension and FileCRC32
                            // children, or InnerText on the missing node throws.
                            string filenamewithextension = node.SelectSingleNode("NameWithExtension").InnerText;
                            if (!string.IsNullOrEmpty(filenamewithextension))
                                if (filenamewithextension.ToLower().Contains("updater.exe"))
                                {
                                    string filecrc32 = node.SelectSingleNode("FileCRC32").InnerText;
                                    if (!string.IsNullOrEmpty(filecrc32))
                                    {
                                        string updaterfilesource = Path.GetTempPath() + "\\" + "Updater.exe";
                                        string updaterfiledestination = Application.StartupPath + "\\" + "Updater.exe";

                                        // The temp copy must match the manifest, and the installed
                                        // copy is replaced only when absent or different, so an
                                        // up-to-date install is left alone. A null CheckCRC32
                                        // result never equals a non-empty CRC, so it skips the
                                        // copy.
                                        if (string.Equals(Encryption.CheckCRC32(updaterfilesource), filecrc32, StringComparison.OrdinalIgnoreCase) &&
                                            (!File.Exists(updaterfiledestination) || !string.Equals(Encryption.CheckCRC32(updaterfiledestination), filecrc32, StringComparison.OrdinalIgnoreCase)))
                                        {
                                            try
                                            {
                                                // Windows locks a running executable, so Updater is
                                                // ended first for the overwrite to succeed.
                                                CloseProcess("Updater");
                                                File.Copy(updaterfilesource, updaterfiledestination, true);
                                            }
                                            catch (Exception exvalue)
                                            {
                                                Debug.WriteLine(exvalue.Message);
                                            }
                                        }
                                    }
                                }
                        }
                    }
                }
            }
        }
    }

    private static List<string> DownloadXMLHeaders(string webaddress, string filename)
    {
        List<string> list = new List<string>();

        XmlDocument document = new XmlDocument();
        try
        {
            using (XmlReader reader = XmlReader.Create(string.Format("{0}/{1}", webaddress, filename), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                document.Load(reader);
        }
        catch (Exception exvalue)
        {
            // The update address cannot be reached: nothing is handed over this time.
            Debug.WriteLine(exvalue.Message);
            return list;
        }

        XmlNodeList manifests = document.SelectNodes("/files/file");
        if ((manifests != null) && (manifests.Count > 0))
        {
            foreach (XmlNode node in manifests)
            {
                XmlNode name = node.SelectSingleNode("name");
                // Header names come from "name" children and are trimmed; empty or missing names
                // are skipped.
                if (name != null) if (!string.IsNullOrEmpty(name.InnerText)) list.Add(name.InnerText.Trim());
            }
        }

        return list;
    }

    #region Helpers

    private static void CloseProcess(string name)
    {
        Process[] processes = Process.GetProcessesByName(name);
        if (processes.Length > 0)
        {
            foreach (Process process in processes)
            {
                process.Kill();
                // Waits at most 1.5 seconds per process before moving on.
                process.WaitForExit(1500);
                process.Dispose();
            }

            Array.Clear(processes, 0, processes.Length);
        }
    }

    #endregion
}
