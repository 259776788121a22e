/*
 * Runs the updater against local folders acting as server, program folder and download folder, and
 * records every event it raises as text. Serve writes the files with a header listing their
 * CRC32s. Run subscribes the events, starts CheckForUpdates and blocks until a finishing event
 * sets mDone. With install set, the end of downloading chains into InstallFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public class FileUpdaterTests : IDisposable
{
    /// <summary>
    /// The GUID-named root gives each test instance its own folders, and Dispose deletes the whole
    /// tree afterwards.
    /// </summary>
    readonly string mRoot = Path.Combine(Path.GetTempPath(), "UpdaterTests_" + Guid.NewGuid().ToString("N"));
    readonly string mRemote, mLocal, mTemp;
    readonly List<string> mLog = new List<string>();
    /// <summary>
    /// Set by FinishedDownloading (when not installing), FinishedInstalling or CloseUpdater,
    /// whichever ends the run.
    /// </summary>
    readonly ManualResetEventSlim mDone = new ManualResetEventSlim();
    /// <summary>
    /// Recorded just before CheckForUpdates, so the DownloadFile handler can report whether it runs
    /// off the test thread.
    /// </summary>
    int mTestThread;

    public FileUpdaterTests()
    {
        mRemote = Directory.CreateDirectory(Path.Combine(mRoot, "remote")).FullName;
        mLocal = Directory.CreateDirectory(Path.Combine(mRoot, "local")).FullName;
        mTemp = Directory.CreateDirectory(Path.Combine(mRoot, "temp")).FullName;
    }

    public void Dispose() => Directory.Delete(mRoot, true);

    // Writes the files into the folder and AmigaSuite.xml with one header listing them with their CRC32s
    static void Serve(string folder, params (string name, string content, string type)[] files)
    {
        string entries = "";
        foreach (var file in files)
        {
            File.WriteAllText(Path.Combine(folder, file.name), file.content);
            // Each CRC32 is computed from the file just written, so the header matches the served
            // content exactly.
            entries += string.Format("<file><NameWithExtension>{0}</NameWithExtension><FileCRC32>{1}</FileCRC32>{2}</file>",
                file.name, Encryption.CheckCRC32(Path.Combine(folder, file.name)), file.type == null ? "" : "<FileType>" + file.type + "</FileType>");
        }
        File.WriteAllText(Path.Combine(folder, "Header.xml"), "<files>" + entries + "</files>");
        File.WriteAllText(Path.Combine(folder, "AmigaSuite.xml"), "<files><file><name>Header.xml</name></file></files>");
    }

    // Subscribes the events as Form1 does; install = Form1's FinishedDownloading -> InstallFiles
    FileUpdater Run(string remotePath, bool install, int bufferSize = 4096)
    {
        // Removes the test thread's synchronization context before the updater is built; the test
        // thread then blocks in mDone.Wait, so an event posted back to it could never run.
        SynchronizationContext.SetSynchronizationContext(null);
        var updater = new FileUpdater(remotePath, mLocal, mTemp, "AmigaSuite.xml", bufferSize);
        // Events can arrive on other threads, so every write to the shared log takes its lock.
        Action<string> log = s => { lock (mLog) mLog.Add(s); };
        updater.OverAllMaximum += m => log("OverAllMaximum " + m);
        updater.OverAllValue += v => log("OverAllValue " + v);
        updater.OverAllAddToValue += v => log("OverAllAddToValue " + v);
        updater.OverAllText += t => { };
        updater.DownloadFile += f => log("DownloadFile " + f.NameWithExtension + " " + (Thread.CurrentThread.ManagedThreadId != mTestThread));
        updater.DownloadMaximum += m => log("DownloadMaximum " + m);
        updater.DownloadValue += (n, v, f) => log("DownloadValue " + v);
        updater.FileAdded += (n, f) => log("FileAdded " + n + " " + f.NameWithExtension);
        updater.FileInstalling += (n, f) => log("FileInstalling " + f.NameWithExtension);
        updater.FileInstalled += (n, f) => log("FileInstalled " + f.NameWithExtension);
        // When install is true, mDone stays unset until FinishedInstalling, so the log covers
        // downloading and installing in one run.
        updater.FinishedDownloading += () => { log("FinishedDownloading"); if (install) updater.InstallFiles(); else mDone.Set(); };
        updater.FinishedInstalling += i => { log("FinishedInstalling " + i); mDone.Set(); };
        updater.CloseUpdater += () => { log("CloseUpdater"); mDone.Set(); };
        mTestThread = Thread.CurrentThread.ManagedThreadId;
        updater.CheckForUpdates();
        // A false result from the 30-second wait fails the test instead of letting it hang.
        Assert.True(mDone.Wait(30000));
        return updater;
    }

    string Crc(string folder, string name) => Encryption.CheckCRC32(Path.Combine(folder, name));

    [Fact]
    public void CheckForUpdates_DownloadsMissingAndChangedFilesInChunks()
    {
        // 10,000 bytes read in 4096-byte chunks report running totals of 4096, 8192 and 10,000.
        string big = new string('x', 10000);
        Serve(mRemote, ("same.txt", "same", null), ("changed.txt", "new", null), ("missing.dat", big, null));
        File.WriteAllText(Path.Combine(mLocal, "same.txt"), "same");
        File.WriteAllText(Path.Combine(mLocal, "changed.txt"), "old");

        Run(mRemote, false);

        // "same.txt" has a matching CRC, so only two files are queued, at indexes 0 and 1, and
        // OverAllMaximum is 2. "new" is 3 bytes, so its download is a single chunk of 3.
        Assert.Equal(new[] { "FileAdded 0 changed.txt", "FileAdded 1 missing.dat", "OverAllMaximum 2",
            "DownloadFile changed.txt True", "DownloadMaximum 3", "DownloadValue 3", "OverAllAddToValue 1",
            "DownloadFile missing.dat True", "DownloadMaximum 10000", "DownloadValue 4096", "DownloadValue 8192", "DownloadValue 10000", "OverAllAddToValue 1",
            "FinishedDownloading" }, mLog);
        Assert.Equal(Crc(mRemote, "changed.txt"), Crc(mTemp, "changed.txt"));
        Assert.Equal(Crc(mRemote, "missing.dat"), Crc(mTemp, "missing.dat"));
        // A file whose local CRC already matches is never downloaded into the temp folder.
        Assert.False(File.Exists(Path.Combine(mTemp, "same.txt")));
    }

    [Fact]
    public void InstallFiles_MovesFilesIntoLocalFolderButLeavesUpdaterInTemp()
    {
        // "Updater.exe" is served with FileType "Updater", unlike the plain file beside it.
        Serve(mRemote, ("changed.txt", "new", null), ("Updater.exe", "new updater", "Updater"));
        File.WriteAllText(Path.Combine(mLocal, "changed.txt"), "old");
        File.WriteAllText(Path.Combine(mLocal, "Updater.exe"), "running updater");

        Run(mRemote, true);

        // Both files count toward the maximum of 2 and the value, but only "changed.txt" reports
        // installing and installed.
        Assert.Equal(new[] { "OverAllMaximum 2", "FileInstalling changed.txt", "FileInstalled changed.txt", "OverAllValue 1", "OverAllValue 2", "FinishedInstalling True" },
            mLog.SkipWhile(s => s != "FinishedDownloading").Skip(1));
        Assert.Equal(Crc(mRemote, "changed.txt"), Crc(mLocal, "changed.txt"));
        Assert.False(File.Exists(Path.Combine(mTemp, "changed.txt")));
        // The program folder's copy of the updater is left untouched, while the new one stays
        // downloaded in temp.
        Assert.Equal("running updater", File.ReadAllText(Path.Combine(mLocal, "Updater.exe")));
        Assert.Equal(Crc(mRemote, "Updater.exe"), Crc(mTemp, "Updater.exe"));
    }

    // null: the manifest lies in the program folder and every file is current; else an address that can't be reached
    [Theory]
    [InlineData(null)]
    [InlineData("http://127.0.0.1:1/")]
    public void CheckForUpdates_ClosesWhenNothingToUpdateOrOnError(string remotePath)
    {
        Serve(mLocal, ("same.txt", "same", null));

        Run(remotePath, true);

        // Neither case downloads anything, and the run ends only through CloseUpdater.
        Assert.Equal(new[] { "CloseUpdater" }, mLog);
        Assert.Empty(Directory.GetFiles(mTemp));
    }
}
