using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AlneNex.Controls;
using Forms;
using Infrastructure.TreeView;
using Xunit;

// The forms' controls and work methods are private, so the tests reach them as FrmMain's own
// handlers do, through reflection; a folder the user would pick is passed in directly.
public class FormsTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    static object Field(object target, string name) { return target.GetType().GetField(name, Private).GetValue(target); }

    static void Call(object target, string name, params object[] args) { target.GetType().GetMethod(name, Private).Invoke(target, args); }

    // A zip holding one entry, Disks/game.adf, whose text is ZIPPED.
    static string Zip(string folder)
    {
        string path = Path.Combine(folder, "games.zip");
        File.WriteAllBytes(path, Convert.FromBase64String("UEsDBBQAAAAAAAAAIVDRrzoSBgAAAAYAAAAOAAAARGlza3MvZ2FtZS5hZGZaSVBQRURQSwECFAMUAAAAAAAAACFQ0a86EgYAAAAGAAAADgAAAAAAAAAAAAAAgAEAAAAARGlza3MvZ2FtZS5hZGZQSwUGAAAAAAEAAQA8AAAAMgAAAAAA"));
        return path;
    }

    [Fact]
    public void Settings_AreSavedAndAppliedToTheOwnersTable()
    {
        TestFolder.Use();
        // As FrmMain_Shown does at start: the tables and the default settings row.
        using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
            database.Tables.Check(Infrastructure.Shared.Resources.XML("Resources.tables.xml"));
        Database.User.Settings.Insert(new Database.User.SettingItem(true));

        using (FrmMain main = new FrmMain())
        using (FrmSettings form = new FrmSettings(main))
        {
            form.Show();
            // A click on the toggle turns the grid lines off; then thickness 3 is picked.
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(Field(form, "TglGridLines"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            ((ComboBox)Field(form, "CboThickness")).SelectedIndex = 2;

            Database.User.SettingItem saved = Database.User.Settings.Find();
            Assert.Equal(new[] { 0, 3 }, new int[] { saved.TableLines, saved.TableThickness });
            TableView table = (TableView)Field(main, "TvwView");
            Assert.False(table.GridLines);
            Assert.Equal(3f, table.GridThickness);
        }
    }

    [Fact]
    public void Copy_PutsTheZipIntoTheChosenFolder()
    {
        string folder = TestFolder.Use();
        string zip = Zip(folder);
        string target = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

        using (FrmCopy form = new FrmCopy(new FileNode(1, "games.zip", 1, zip, FileTypes.ZIP, FileStatusTypes.Available)))
            Call(form, "ExtractTo", target);

        Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(target, "games.zip")));
    }

    [Fact]
    public void Extract_WritesAnEntryOutOfItsZip_AndCopiesALooseFile()
    {
        string folder = TestFolder.Use();
        string zip = Zip(folder);
        string loose = Path.Combine(folder, "loose.adf");
        File.WriteAllText(loose, "LOOSE");
        string target = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

        // As a scan leaves them: the entry has only its name and no path; its parent is the zip node.
        FileNode zipNode = new FileNode(1, "games.zip", 1, zip, FileTypes.ZIP, FileStatusTypes.Available);
        FileNode entryNode = new FileNode(2, "game.adf", 1, null, FileTypes.ADF, FileStatusTypes.NA);
        zipNode.Nodes.Add(entryNode);
        using (FrmExtract form = new FrmExtract(entryNode))
            Call(form, "ExtractTo", target);
        using (FrmExtract form = new FrmExtract(new FileNode(3, "loose.adf", 1, loose, FileTypes.ADF, FileStatusTypes.Available)))
            Call(form, "ExtractTo", target);

        Assert.Equal("ZIPPED", File.ReadAllText(Path.Combine(target, "game.adf")));
        Assert.Equal("LOOSE", File.ReadAllText(Path.Combine(target, "loose.adf")));
    }

    /// <summary>
    /// CopyToDestination writes into Application.StartupPath, so the built program runs as a child
    /// process from a folder of its own, its temp folder and update address pointing at test folders.
    /// </summary>
    [Fact]
    public void Start_CopiesTheUpdaterFromTheTempFolderWhenItsCrc32MatchesTheManifest()
    {
        string folder = TestFolder.Use();
        string app = Directory.CreateDirectory(Path.Combine(folder, "app")).FullName;
        string temp = Directory.CreateDirectory(Path.Combine(folder, "temp")).FullName;
        string server = Directory.CreateDirectory(Path.Combine(folder, "server")).FullName;

        foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
        string config = Path.Combine(app, "AmigaDiskValidator.exe.config");
        File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "<value>.*</value>", "<value>" + server + "</value>"));

        string updater = Path.Combine(temp, "Updater.exe");
        File.WriteAllText(updater, "new updater");
        File.WriteAllText(Path.Combine(server, "AmigaSuite.xml"), "<files><file><name>AmigaDiskValidator.xml</name></file></files>");
        File.WriteAllText(Path.Combine(server, "AmigaDiskValidator.xml"), "<files><file><NameWithExtension>Updater.exe</NameWithExtension><FileCRC32>" + Encryption.CheckCRC32(updater) + "</FileCRC32></file></files>");

        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(app, "AmigaDiskValidator.exe") + "\"") { UseShellExecute = false };
        start.EnvironmentVariables["TMPDIR"] = temp;
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["MONO_VISUAL_STYLES"] = "gtkplus";
        string installed = Path.Combine(app, "Updater.exe");
        using (Process process = Process.Start(start))
        {
            for (int wait = 0; wait < 300 && !File.Exists(installed); wait++)
                Thread.Sleep(100);
            process.Kill();
            process.WaitForExit();
        }

        Assert.Equal("new updater", File.ReadAllText(installed));
    }
}
