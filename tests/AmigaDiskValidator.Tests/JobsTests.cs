/*
 * Drives a real FrmMain end to end. Start shows it and waits for Shown; Press and Click replay
 * mouse events at a control's centre through Control's protected handlers; Node walks the tree by
 * trimmed text. Every action that opens modal forms runs inside Drive, whose timer answers each
 * new form with the next scripted step and records its title. Drive closes any form still open
 * after 20 seconds and fails the test on a thrown step or a late form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlneNex.Controls;
using AlneNex.Controls._PushButtonScrollablePanel;
using AlneNex.Controls._TreeView;
using Database.User;
using Forms;
using Infrastructure.TreeView;
using Xunit;

// The jobs of the main program through a real FrmMain shown on the display: its own start (splash,
// tables, settings), clicks through the controls' own mouse handling, and the modal forms the jobs
// open answered from a timer, as a user would answer them.
public class JobsTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Reads a private instance field by name, and a wrong name throws, which fails the test.
    /// </summary>
    static T Get<T>(object target, string name) { return (T)target.GetType().GetField(name, Private).GetValue(target); }

    static void Mouse(Control control, MouseButtons button, Rectangle bounds)
    {
        object[] args = { new MouseEventArgs(button, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0) };
        // The handlers run as down, up, then click, the order a real click raises them, so
        // controls that track a press see it start and end.
        foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            typeof(Control).GetMethod(name, Private).Invoke(control, args);
    }

    static void Press(FrmMain main, string category)
    {
        PushButtonScrollablePanel panel = Get<PushButtonScrollablePanel>(main, "PbsCategories");
        // The button is found by its trimmed caption and clicked through the panel, whose own
        // mouse handling works out which button was hit.
        PushButton button = panel.PushButtons.Cast<PushButton>().First(F => F.Text.Trim() == category);
        Mouse(panel, MouseButtons.Left, new Rectangle(button.Location, button.Size));
    }

    // Opens the node's parents, as a click on their glyphs does, and clicks the node's row.
    static void Click(FrmMain main, TreeViewNode node, MouseButtons button)
    {
        // Each ancestor is expanded so the node is laid out, and the tree is repainted before
        // node.Bounds is read for the click.
        for (TreeViewNode parent = node.Parent as TreeViewNode; parent != null; parent = parent.Parent as TreeViewNode)
            parent.Expand();
        AlneNex.Controls.TreeView tree = Get<AlneNex.Controls.TreeView>(main, "TrvRoms");
        tree.Refresh();
        Mouse(tree, button, node.Bounds);
    }

    static TreeViewNode Node(FrmMain main, params string[] path)
    {
        IEnumerable<TreeViewNode> nodes = Get<AlneNex.Controls.TreeView>(main, "TrvRoms").Nodes;
        TreeViewNode node = null;
        // Each name narrows the search to the children of the node just matched. First throws if a
        // name is missing, so a wrong path fails the test.
        foreach (string text in path)
            nodes = (node = nodes.First(F => F.Text.Trim() == text)).Nodes;
        return node;
    }

    static List<string> Menu(FrmMain main, string item, params Action<Form>[] steps)
    {
        return Drive(() => Get<ContextMenuStrip>(main, "CmsFile").Items[item].PerformClick(), steps);
    }

    static void Button(Form form, string name)
    {
        ((Button)form.Controls.Find(name, true)[0]).PerformClick();
    }

    static readonly Action<Form> Accept = F => ((IButtonControl)F.AcceptButton).PerformClick();

    /// <summary>
    /// Runs open while a timer answers each modal form it opens, in turn, with the next step; a
    /// form still open after 20 s is closed so that no test hangs. Returns the answered forms' titles.
    /// </summary>
    static List<string> Drive(Action open, params Action<Form>[] steps)
    {
        List<Form> answered = new List<Form>();
        List<string> titles = new List<string>();
        Exception error = null;
        bool late = false;
        DateTime end = DateTime.Now.AddSeconds(20);
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().Where(F => F.Visible && !(F is FrmMain)).ToList();
                // The last form in OpenForms not yet answered is taken, so a form opened from
                // within a step is answered next.
                Form form = forms.LastOrDefault(F => !answered.Contains(F));
                // Past the deadline every open form is closed, which ends the modal loops so open
                // can return, and late makes the test fail.
                if (DateTime.Now > end)
                {
                    late = true;
                    forms.ForEach(F => F.Close());
                }
                else if ((form != null) && (answered.Count < steps.Length))
                {
                    // Steps are used in order: the number of forms answered so far is the index of
                    // the next step, and forms beyond the last step are left alone.
                    Action<Form> step = steps[answered.Count];
                    answered.Add(form);
                    titles.Add(form.Text);
                    // Answered after the tick returns, so the timer ticks on in any form the step opens.
                    form.BeginInvoke(new Action(() => { try { step(form); } catch (Exception exception) { error = exception; form.Close(); } }));
                }
            };
            timer.Start();
            // open runs with the timer live. A modal form it shows runs its own message loop, so
            // the ticks still arrive, and the timer is disposed only after open returns.
            open();
        }
        // A step's exception is rethrown as the inner exception once the forms are closed, so its
        // message and stack are kept.
        if (error != null)
            throw new Exception("A step failed", error);
        Assert.False(late, "A form was left open: " + string.Join(", ", titles));
        // Every step must have found a form, since an unused step means an expected dialog never
        // appeared.
        Assert.Equal(steps.Length, answered.Count);
        return titles;
    }

    static FrmMain Start()
    {
        FrmMain main = new FrmMain();
        bool shown = false;
        main.Shown += (s, e) => shown = true;
        // With no steps, Drive only guards the start: a form still open after 20 seconds is closed
        // and fails the test.
        Drive(() =>
        {
            main.Show();
            // Show isn't modal, so messages are pumped here until Shown fires, for at most 20
            // seconds, sleeping 10 ms between rounds.
            for (DateTime end = DateTime.Now.AddSeconds(20); !shown && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
        });
        Assert.True(shown);
        return main;
    }

    // A copy of examples/ in the test folder, made the dialogs' initial folder.
    static string Examples(FrmMain main, string folder, string pattern)
    {
        string examples = Directory.CreateDirectory(Path.Combine(folder, "examples")).FullName;
        // The examples folder is looked up five levels above the build output folder, and pattern
        // chooses which samples are copied.
        foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples"), pattern))
            File.Copy(file, Path.Combine(examples, Path.GetFileName(file)));
        // Setting mSelectedFolder makes the copied samples the folder the scan's dialogs start in.
        typeof(FrmMain).GetField("mSelectedFolder", Private).SetValue(main, examples);
        return examples;
    }

    static void Scan(FrmMain main, string choice)
    {
        // The steps go in order: pick BtnFolder or BtnFile on the choice form, then accept the
        // folder dialog or type Brick Baron.zip into the file dialog's focused combo, then press
        // OK on the result. The last title answered must be "Roms found".
        Assert.Equal("Roms found", Drive(Get<Button>(main, "BtnSearch").PerformClick, F => Button(F, choice), choice == "BtnFolder" ? Accept : F =>
        {
            ((ComboBox)F.ActiveControl).Text = Path.Combine(Get<string>(main, "mSelectedFolder"), "Brick Baron.zip");
            Accept(F);
        }, F => Button(F, "BtnOk")).Last());
    }

    [Fact]
    public void Start_MakesTablesAndAppliesSettings_AndAChangedSettingIsKeptForTheNextStart()
    {
        TestFolder.Use();
        using (FrmMain main = Start())
        {
            // The buttons are All, #, then A to Z, 28 in that order.
            Assert.Equal(new[] { "All", "#" }.Concat(Enumerable.Range('A', 26).Select(F => ((char)F).ToString())), Get<PushButtonScrollablePanel>(main, "PbsCategories").PushButtons.Cast<PushButton>().Select(F => F.Text.Trim()));
            SettingItem setting = Settings.Find();
            // The default settings row has lines on and thickness 1, and the grid is drawn at
            // thickness 1.
            Assert.Equal(new byte[] { 1, 1 }, new[] { setting.TableLines, setting.TableThickness });
            Assert.Equal(1f, Get<TableView>(main, "TvwView").GridThickness);

            // Index 3 picks thickness 4, applied at once to the main table; the second Start below
            // checks that it was saved.
            Drive(Get<Button>(main, "BtnSettings").PerformClick, F => { Get<ComboBox>(F, "CboThickness").SelectedIndex = 3; Button(F, "BtnClose"); });
            Assert.Equal(4f, Get<TableView>(main, "TvwView").GridThickness);
        }
        using (FrmMain main = Start())
            Assert.Equal(4f, Get<TableView>(main, "TvwView").GridThickness);
    }

    [Fact]
    public void Browse_LoadsThePressedCategoriesInButtonOrder_AndAllLoadsEveryLetter()
    {
        TestFolder.Use();
        using (FrmMain main = Start())
        {
            AlneNex.Controls.TreeView tree = Get<AlneNex.Controls.TreeView>(main, "TrvRoms");
            Button search = Get<Button>(main, "BtnSearch");
            Assert.False(search.Enabled);

            Press(main, "B");
            Press(main, "A");
            // B was pressed before A, yet the nodes follow the buttons' order.
            Assert.Equal(new[] { "A", "B" }, tree.Nodes.Select(F => F.Text));
            Assert.Equal(new[] { "Ancient Realms", "Astro Courier" }, tree.Nodes[0].Nodes.Select(F => F.Text));
            // Ancient Realms comes first as a SeriesNode holding both of its games.
            Assert.IsType<SeriesNode>(tree.Nodes[0].Nodes[0]);
            Assert.Equal(new[] { "Ancient Realms", "Ancient Realms II" }, tree.Nodes[0].Nodes[0].Nodes.Select(F => F.Text));
            Assert.Equal(new[] { "Brick Baron" }, tree.Nodes[1].Nodes.Select(F => F.Text));
            Assert.True(search.Enabled);

            Press(main, "A");
            Assert.Equal(new[] { "B" }, tree.Nodes.Select(F => F.Text));

            Press(main, "All");
            // All loads 27 category nodes with B's at index 2, and B's own button no longer shows
            // pressed.
            Assert.Equal(27, tree.Nodes.Count);
            Assert.False(Get<PushButtonScrollablePanel>(main, "PbsCategories").PushButtons[3].IsPressed); // B
            Assert.Equal("Brick Baron", tree.Nodes[2].Nodes[0].Text);

            Press(main, "All");
            Assert.Empty(tree.Nodes);
            Assert.False(search.Enabled);
        }
    }

    [Fact]
    public void ShowGame_FillsTheHeaderAndTheRomRows_HeldRomsGreen()
    {
        TestFolder.Use();
        using (FrmMain main = Start())
        {
            // A file record for rom 4 of game 3 is added before the game is shown, so that rom's
            // row counts as held.
            Files.Insert(new FileItem() { GameID = 3, RomID = 4, Name = "disk2.adf", FullName = "/disk2.adf", FileTypeID = (byte)FileTypes.ADF });
            Press(main, "A");
            Click(main, Node(main, "A", "Ancient Realms", "Ancient Realms II"), MouseButtons.Left);

            Header header = Get<Header>(main, "HdrGame");
            Assert.Equal("Ancient Realms II", header.Text);
            Assert.Equal(new[] { "year", "developer", "publisher", "genre" }, header.Columns.Select(F => F.Text));
            RomRowItem[] rows = Get<TableView>(main, "TvwView").Rows.Cast<RomRowItem>().ToArray();
            Assert.Equal(new[] { "Ancient Realms II (Disk 1 of 2).adf", "Ancient Realms II (Disk 2 of 2).adf" }, rows.Select(F => F.Columns[0].Text));
            Assert.Equal(new[] { "1|2", "2|2" }, rows.Select(F => F.Columns[2].Text));
            Assert.Equal(new[] { false, true }, rows.Select(F => F.IsUserFile));
        }
    }

    [Fact]
    public void ScanFolder_RecordsTheMatches_AndDeleteRemovesTheZipWithItsEntry()
    {
        string folder = TestFolder.Use();
        using (FrmMain main = Start())
        {
            Examples(main, folder, "*");
            Press(main, "A");
            Press(main, "B");
            // The scan records one loose disk for game 1 and two for game 3. For game 4 it records
            // the zip, with its entry as a child record.
            Scan(main, "BtnFolder");

            Assert.Equal("Astro Courier.adf", Files.ToListByGameID(1).Single().Name);
            Assert.Equal(2, Files.ToListByGameID(3).Count);
            FileItem zip = Files.ToListByGameID(4).Single();
            Assert.Equal("Brick Baron.zip", zip.Name);
            Assert.Equal("Brick Baron.adf", Files.ToListByParentFileID(zip.FileID).Single().Name);
            Assert.Equal("Astro Courier.adf", Node(main, "A", "Astro Courier").Nodes.Single().Text);
            TreeViewNode zipNode = Node(main, "B", "Brick Baron", "Brick Baron.zip");
            Assert.Equal("Brick Baron.adf", zipNode.Nodes.Single().Text);

            Click(main, zipNode, MouseButtons.Right);
            // Deleting the zip node, confirmed with Yes, removes both the zip's record and its
            // entry's, and leaves the game node empty.
            Menu(main, "TmiDelete", F => Button(F, "BtnYes"));
            Assert.Empty(Files.ToListByGameID(4));
            Assert.Empty(Files.ToListByParentFileID(zip.FileID));
            Assert.Empty(Node(main, "B", "Brick Baron").Nodes);

            // Scanned again after the category is loaded again, the zip still holds its entry once.
            Scan(main, "BtnFolder");
            Press(main, "B");
            Press(main, "B");
            // This scan answers only the choice form and the folder dialog, two steps against
            // Scan's three.
            Drive(Get<Button>(main, "BtnSearch").PerformClick, F => Button(F, "BtnFolder"), Accept);
            Assert.Equal("Brick Baron.adf", Node(main, "B", "Brick Baron", "Brick Baron.zip").Nodes.Single().Text);
        }
    }

    [Fact]
    public void ScanFolder_PassesOverABrokenZip_AndRecordsAnEntryOfNoKnownType()
    {
        string folder = TestFolder.Use();
        using (FrmMain main = Start())
        {
            string examples = Examples(main, folder, "*.zip");
            // A .zip file holding plain text must be passed over without stopping the scan.
            File.WriteAllText(Path.Combine(examples, "Broken.zip"), "not a zip");
            // Brick Baron's disk zipped again under a name whose extension is no file type.
            using (ZipArchive source = new ZipArchive(File.OpenRead(Path.Combine(examples, "Brick Baron.zip"))))
            using (ZipArchive pack = new ZipArchive(File.Create(Path.Combine(examples, "Pack.zip")), ZipArchiveMode.Create))
            using (Stream from = source.Entries[0].Open(), to = pack.CreateEntry("Brick Baron.dsk").Open())
                from.CopyTo(to);
            Press(main, "B");
            Scan(main, "BtnFolder");

            // Pack.zip's single entry is recorded under it with FileTypes.None, since its .dsk
            // extension matches no type.
            FileItem entry = Files.ToListByParentFileID(Files.ToListByGameID(4).Single(F => F.Name == "Pack.zip").FileID).Single();
            Assert.Equal("Brick Baron.dsk", entry.Name);
            Assert.Equal((byte)FileTypes.None, entry.FileTypeID);
        }
    }

    [Fact]
    public void ScanFile_OfALockedFile_RecordsNothing_AndStopsTheThrobber()
    {
        string folder = TestFolder.Use();
        using (FrmMain main = Start())
        {
            string zip = Path.Combine(Examples(main, folder, "*.zip"), "Brick Baron.zip");
            Press(main, "B");
            // FileShare.None keeps the zip locked while the file scan runs, so the scan can't read
            // it.
            using (File.Open(zip, FileMode.Open, FileAccess.Read, FileShare.None))
                Drive(Get<Button>(main, "BtnSearch").PerformClick, F => Button(F, "BtnFile"), F => { ((ComboBox)F.ActiveControl).Text = zip; Accept(F); });

            Assert.Empty(Files.ToListByGameID(4));
            Assert.False(Get<Throbber>(main, "mThrobber").Visible);
        }
    }

    [Fact]
    public void ScanFile_RecordsTheZip_CopyAndExtractOpenForTheirNodes()
    {
        string folder = TestFolder.Use();
        using (FrmMain main = Start())
        {
            string examples = Examples(main, folder, "*.zip");
            Press(main, "B");
            Scan(main, "BtnFile");

            FileItem zip = Files.ToListByGameID(4).Single();
            Assert.Equal("Brick Baron.adf", Files.ToListByParentFileID(zip.FileID).Single().Name);
            TreeViewNode zipNode = Node(main, "B", "Brick Baron", "Brick Baron.zip");

            Click(main, zipNode, MouseButtons.Right);
            // On the zip node the menu item opens the copy form, titled with the file name, and
            // closing it straight away is its only step.
            Assert.Equal("Copy [Brick Baron.zip]", Menu(main, "TmiCopyOrExtract", F => F.Close())[0]);

            Click(main, zipNode.Nodes[0], MouseButtons.Right);
            // On the entry the item opens the extract form: press Extract, accept the folder
            // dialog, then OK. The disk lands in examples, the dialog's starting folder.
            Assert.Equal("Extract [Brick Baron.adf]", Menu(main, "TmiCopyOrExtract", F => Button(F, "BtnExtract"), Accept, F => Button(F, "BtnOk"))[0]);
            Assert.True(File.Exists(Path.Combine(examples, "Brick Baron.adf")));
        }
    }

    [Fact]
    public void MessageBox_ShowsTheButtonOfAShortMessage_AndAClickStopsTheCountdown()
    {
        using (Dialogs.MessageBox message = new Dialogs.MessageBox())
        {
            // The message is short, and its OK button must lie within the form's client width
            // before it is clicked.
            Drive(() => message.Show("Done", "Scan", MessageBoxButtons.OK, MessageBoxIcon.None, 30), F =>
            {
                Assert.InRange(Get<Button>(F, "BtnOk").Left, 0, F.ClientSize.Width);
                Button(F, "BtnOk");
            });
            Assert.False(Get<System.Windows.Forms.Timer>(message, "timer1").Enabled);
        }
    }

    [Fact]
    public void About_ShowsTheProgramsNameAndVersion()
    {
        TestFolder.Use();
        using (FrmMain main = Start())
        {
            string[] labels = null;
            Drive(Get<Button>(main, "BtnAbout").PerformClick, F => { labels = new[] { Get<Label>(F, "LblName").Text, Get<Label>(F, "LblVersion").Text }; Accept(F); });
            Assert.Equal(new[] { Global.AppName, Global.AppVersion }, labels);
        }
    }
}
