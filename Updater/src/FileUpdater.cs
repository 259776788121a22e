using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

public enum FileTypes
{
    File = 1,
    Installer = 2,
    Updater = 3
}

public enum MoveFileFlags : uint
{
    MOVEFILE_REPLACE_EXISTING = 0x00000001,
    MOVEFILE_COPY_ALLOWED = 0x00000002,
    MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004,
    MOVEFILE_WRITE_THROUGH = 0x00000008,
    MOVEFILE_CREATE_HARDLINK = 0x00000010,
    MOVEFILE_FAIL_IF_NOT_TRACKABLE = 0x00000020,
}

/// <summary>
/// Reads the update manifest (xmlFile and the header files it names) from remotePath, or from
/// localPath when remotePath is null, downloads every file whose CRC32 differs from the installed
/// copy in localPath to tempPath and installs the downloaded files into localPath.
/// </summary>
public class FileUpdater
{
    #region Members

    private string mRemotePath;
    private string mLocalPath;
    private string mTempPath;
    private string mXmlFile;
    private int mBufferSize;

    /// <summary>
    /// Context of the thread that called CheckForUpdates (the UI thread). Events whose handlers set
    /// control properties that do not marshal by themselves are raised through it; null raises them directly.
    /// </summary>
    private SynchronizationContext mContext;

    /// <summary>
    /// The files downloaded to the temp folder, waiting for InstallFiles.
    /// </summary>
    private List<FileItem> mFiles = new List<FileItem>();

    #endregion

    #region EventHandlers

    public event OverAllMaximumEventHandler OverAllMaximum;
    public delegate void OverAllMaximumEventHandler(int maximum);
    public event OverAllValueEventHandler OverAllValue;
    public delegate void OverAllValueEventHandler(long value);
    public event OverAllAddToValueEventHandler OverAllAddToValue;
    public delegate void OverAllAddToValueEventHandler(long value);
    public event OverAllTextEventHandler OverAllText;
    public delegate void OverAllTextEventHandler(string text);
    public event DownloadFileEventHandler DownloadFile;
    public delegate void DownloadFileEventHandler(FileItem file);
    public event DownloadValueEventHandler DownloadValue;
    public delegate void DownloadValueEventHandler(int filenumber, int value, FileItem file);
    public event DownloadMaximumEventHandler DownloadMaximum;
    public delegate void DownloadMaximumEventHandler(long maximum);
    public event FileAddedEventHandler FileAdded;
    public delegate void FileAddedEventHandler(int filenumber, FileItem file);
    public event FileInstallingEventHandler FileInstalling;
    public delegate void FileInstallingEventHandler(int filenumber, FileItem file);
    public event FileInstalledEventHandler FileInstalled;
    public delegate void FileInstalledEventHandler(int filenumber, FileItem file);
    public event FinishedDownloadingEventHandler FinishedDownloading;
    public delegate void FinishedDownloadingEventHandler();
    public event FinishedInstallingEventHandler FinishedInstalling;
    public delegate void FinishedInstallingEventHandler(bool installedFiles);
    public event CloseUpdaterEventHandler CloseUpdater;
    public delegate void CloseUpdaterEventHandler();

    #endregion

    #region Constructors

    public FileUpdater(string remotePath, string localPath, string tempPath, string xmlFile, int bufferSize)
    {
        mRemotePath = remotePath;
        mLocalPath = localPath;
        mTempPath = tempPath;
        mXmlFile = xmlFile;
        mBufferSize = bufferSize;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns at once; the manifest is read and the files downloaded on a background thread,
    /// ending with FinishedDownloading, or CloseUpdater when nothing is to be done or on an error.
    /// </summary>
    public void CheckForUpdates()
    {
        mContext = SynchronizationContext.Current;
        new Thread(Download) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Moves the downloaded files into the local folder. An Updater can't replace itself while it
    /// runs: it stays in the temp folder as Updater.exe for the main program to copy at its next start.
    /// </summary>
    public void InstallFiles()
    {
        bool installed = false;

        try
        {
            OverAllText?.Invoke("Installing");
            RaiseOnContext(delegate { OverAllMaximum?.Invoke(mFiles.Count); });

            for (int i = 0; i < mFiles.Count; i++)
            {
                if (mFiles[i].FileType != FileTypes.Updater)
                {
                    FileInstalling?.Invoke(i, mFiles[i]);

                    string source = Path.Combine(mTempPath, mFiles[i].NameWithExtension);
                    File.Copy(source, Path.Combine(mLocalPath, mFiles[i].NameWithExtension), true);
                    File.Delete(source);

                    FileInstalled?.Invoke(i, mFiles[i]);
                }

                OverAllValue?.Invoke(i + 1);
            }

            installed = true;
        }
        catch (Exception evalue)
        {
            Debug.WriteLine(evalue.Message);
        }

        RaiseOnContext(delegate { FinishedInstalling?.Invoke(installed); });
    }

    private void Download()
    {
        try
        {
            OverAllText?.Invoke("Checking for updates");
            mFiles.Clear();

            foreach (FileItem file in ReadManifest())
            {
                string localfile = Path.Combine(mLocalPath, file.NameWithExtension);
                if (!File.Exists(localfile) || !string.Equals(Encryption.CheckCRC32(localfile), file.FileCRC32, StringComparison.OrdinalIgnoreCase))
                {
                    mFiles.Add(file);
                    FileAdded?.Invoke(mFiles.Count - 1, file);
                }
            }

            if (mFiles.Count == 0)
            {
                RaiseOnContext(delegate { CloseUpdater?.Invoke(); });
                return;
            }

            RaiseOnContext(delegate { OverAllMaximum?.Invoke(mFiles.Count); });

            byte[] buffer = new byte[mBufferSize];
            for (int i = 0; i < mFiles.Count; i++)
            {
                DownloadFile?.Invoke(mFiles[i]);
                OverAllText?.Invoke("Downloading " + mFiles[i].NameWithExtension);

                long length;
                using (Stream source = Open(mFiles[i].NameWithExtension, out length))
                using (FileStream destination = new FileStream(Path.Combine(mTempPath, mFiles[i].NameWithExtension), FileMode.Create))
                {
                    // An empty file or one of unknown length shows no file progress
                    if (length > 0)
                        DownloadMaximum?.Invoke(length);

                    int read;
                    int total = 0;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        destination.Write(buffer, 0, read);
                        total += read;

                        if (length > 0)
                            DownloadValue?.Invoke(i, total, mFiles[i]);
                    }
                }

                OverAllAddToValue?.Invoke(1);
            }
        }
        catch (Exception evalue)
        {
            Debug.WriteLine(evalue.Message);
            RaiseOnContext(delegate { CloseUpdater?.Invoke(); });
            return;
        }

        FinishedDownloading?.Invoke();
    }

    /// <summary>
    /// The &lt;file&gt; entries of every header file that the manifest names.
    /// </summary>
    private List<FileItem> ReadManifest()
    {
        List<FileItem> files = new List<FileItem>();

        foreach (XmlNode header in LoadXml(mXmlFile).SelectNodes("/files/file/name"))
        {
            foreach (XmlNode node in LoadXml(header.InnerText.Trim()).SelectNodes("/files/file"))
            {
                string namewithextension = node.SelectSingleNode("NameWithExtension").InnerText.Trim();
                XmlNode name = node.SelectSingleNode("Name");
                XmlNode filetype = node.SelectSingleNode("FileType");

                files.Add(new FileItem
                {
                    NameWithExtension = namewithextension,
                    Name = name != null ? name.InnerText.Trim() : Path.GetFileNameWithoutExtension(namewithextension),
                    FileCRC32 = node.SelectSingleNode("FileCRC32").InnerText.Trim(),
                    FileType = filetype != null ? (FileTypes)Enum.Parse(typeof(FileTypes), filetype.InnerText.Trim(), true) : FileTypes.File
                });
            }
        }

        return files;
    }

    private XmlDocument LoadXml(string filename)
    {
        long length;
        XmlDocument document = new XmlDocument();
        using (Stream stream = Open(filename, out length))
            document.Load(stream);

        return document;
    }

    /// <summary>
    /// Opens a file of the update source: an http address, or a folder (the local folder when remotePath is null).
    /// </summary>
    private Stream Open(string filename, out long length)
    {
        string address = string.Format("{0}/{1}", mRemotePath ?? mLocalPath, filename);

        if (address.StartsWith("http", StringComparison.OrdinalIgnoreCase))
        {
            WebResponse response = WebRequest.Create(address).GetResponse();
            length = response.ContentLength;
            return response.GetResponseStream();
        }

        FileStream stream = new FileStream(address, FileMode.Open, FileAccess.Read);
        length = stream.Length;
        return stream;
    }

    private void RaiseOnContext(SendOrPostCallback callback)
    {
        if (mContext != null)
            mContext.Send(callback, null);
        else
            callback(null);
    }

    #endregion
}
