/*
 * Runs the main window. Category push buttons fill a tree of categories, series, games and the
 * user's file records from the databases, and left-clicking a game fills the header and table with
 * that game's roms. FrmMain_Load prepares the bitmaps, the image strips and the category buttons;
 * FrmMain_Shown then checks the tables and settings and makes the window visible near its end. A
 * folder or file scan hashes each file and each zip entry three ways, then MatchDiskFiles walks
 * the shown category nodes, adds file nodes for matches and writes new user file records, which
 * the right-click menu can delete again. The tree, table, header and category buttons are
 * owner-drawn here, and the column switch in TvwView_ColumnDraw depends on the column order that
 * LoadGameRoms adds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls;
using Infrastructure.TreeView;
using System.Linq;
using Shared = Infrastructure.Shared;
using _TreeView = AlneNex.Controls._TreeView;
using _TableView = AlneNex.Controls._TableView;
using _Header = AlneNex.Controls._Header;
using _PushButtonScrollablePanel = AlneNex.Controls._PushButtonScrollablePanel;

namespace Forms
{
    public partial class FrmMain : Form
    {

        #region Declarations

        /// <summary>
        /// Set by MatchDiskFiles only when it inserts a new user file record. Folder_Click and
        /// File_Click reset it before a scan and show the "Roms found" message only if it became
        /// true during that scan.
        /// </summary>
        private bool mFoundRoms = false;
        /// <summary>
        /// Starting folder for the next folder or file dialog. A folder scan stores the chosen
        /// folder and a file scan stores the chosen file's directory, so the next dialog opens
        /// where the last one ended.
        /// </summary>
        private string mSelectedFolder = @"C:\";
        /// <summary>
        /// Filled from Application.StartupPath in the constructor.
        /// </summary>
        private string mStartupPath = null;

        /// <summary>
        /// Sum of the widths of all hardware images, computed once in FrmMain_Load; the hardware
        /// column uses it to centre the whole strip of icons inside its cell.
        /// </summary>
        private int mAllHardwareImagesWidth;
        /// <summary>
        /// The same sum for the emulation images. It starts at zero as a field default and
        /// FrmMain_Load adds each image's width to it.
        /// </summary>
        private int mAllEmulationImagesWidth;

        /// <summary>
        /// The position of each entry is both the push button's Index and the category id passed to
        /// LoadCategory; index 0 is the All button, which loads every other entry. The text also
        /// becomes the root node's text, and category nodes are later found again by comparing
        /// texts, so button text and root text must stay equal.
        /// </summary>
        private string[] mCategories = { "All", "#", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z  " };

        /// <summary>
        /// The game whose roms are in the table. It is compared by reference in
        /// TrvRoms_SelectedNodeChanged, so clicking the same game again does not clear and reload
        /// the table.
        /// </summary>
        GameNode mSelectedNode = null;

        /// <summary>
        /// Created in Define_Throbber during FrmMain_Shown; Display_Throbber_Start and
        /// Display_Throbber_Stop use it without a null check.
        /// </summary>
        Throbber mThrobber = null;

        /// <summary>
        /// Loaded once in FrmMain_Load and reused by every paint of the tree and every rebuild of
        /// the context menu.
        /// </summary>
        Bitmap mDiskBitmap;
        Bitmap mUnZipBitmap;
        Bitmap mExtractBitmap;
        Bitmap mPadlockBitmap;
        Bitmap mRemoveBitmap;

        /// <summary>
        /// File type icons keyed by a lower-case type name. TrvRoms_DrawNode looks one up by
        /// lower-casing the node's FileType, so a type with no entry here is drawn without an icon
        /// and its text is not shifted.
        /// </summary>
        List<Tuple<string, Bitmap>> mImages = new List<Tuple<string, Bitmap>>();

        /// <summary>
        /// Index order matches the slot order of EmulationColumnItem: slot i of a row is drawn with
        /// mEmulationImages[i].
        /// </summary>
        ImageItem[] mEmulationImages;
        /// <summary>
        /// Index order is the key order passed to Global.LoadImages in FrmMain_Load, which is also
        /// the order of the five flags LoadGameRoms puts into each HardwareColumnItem.
        /// </summary>
        ImageItem[] mHardwareImages;


        #endregion

        #region FrmMain Initialisation

        // ***********************
        // * FrmMain Initialisation
        // ***********************
        #region public FrmMain()
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmMain"/> class.
        /// </summary>
        public FrmMain()
        {

            //
            // Windowing designer services support.
            //
            InitializeComponent();
            // With UserPaint and AllPaintingInWmPaint the form paints its background in the same
            // WM_PAINT pass, and OptimizedDoubleBuffer draws through an off-screen buffer, which
            // reduces flicker on this owner-drawn form.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Setup the startup path.
            mStartupPath = Application.StartupPath;

            // Set the taskbar text
            this.Text = String.Format("{0} {1}", Global.AppName, Global.AppVersion);

        }
        #endregion
        #region private void FrmMain_Load(object sender, EventArgs e)
        /// <summary>
        /// Handles the Load event of the FrmMain form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FrmMain_Load(object sender, EventArgs e)
        {

            // Bitmaps are read from embedded resources by dotted name and kept in fields, because
            // the draw handlers and the context menu use them on every paint and every
            // right-click.
            mDiskBitmap = Shared.Resources.Bitmap("Resources.Images.disk.png");
            mUnZipBitmap = Shared.Resources.Bitmap("Resources.Images.unzip.png");
            mExtractBitmap = Shared.Resources.Bitmap("Resources.Images.extract.png");
            mPadlockBitmap = Shared.Resources.Bitmap("Resources.Images.padlock.png");
            mRemoveBitmap = Shared.Resources.Bitmap("Resources.Images.remove.png");
            // The first item of each pair must equal a FileTypes value in lower case, since
            // TrvRoms_DrawNode matches against FileType.ToString().ToLower().
            mImages.Add(Tuple.Create<string, Bitmap>("adf", Shared.Resources.Bitmap("Resources.Images.adf.png")));
            mImages.Add(Tuple.Create<string, Bitmap>("lha", Shared.Resources.Bitmap("Resources.Images.lha.png")));
            mImages.Add(Tuple.Create<string, Bitmap>("zip", Shared.Resources.Bitmap("Resources.Images.zip.png")));

            // The key order fixes which hardware flag each icon stands for; LoadGameRoms fills
            // HardwareColumnItem in this same order.
            mHardwareImages = Global.LoadImages("Resources.Images.Hardware", new string[] { "a500", "a600", "a1200", "cd32", "cdtv" });
            // Reset before summing so the total is the width of the whole strip: for example, five
            // icons of 24 px give 120.
            mAllHardwareImagesWidth = 0;
            // A null or empty result leaves the total at zero.
            if ((mHardwareImages != null) && (mHardwareImages.Length > 0))
                for (int Index = 0; Index < mHardwareImages.Length; Index++)
                    mAllHardwareImagesWidth += mHardwareImages[Index].Width;

            // Two keys, matching the two emulation slots LoadGameRoms puts into each
            // EmulationColumnItem.
            mEmulationImages = Global.LoadImages("Resources.Images.Emulation", new string[] { "thea500mini", "linux" });
            if ((mEmulationImages != null) && (mEmulationImages.Length > 0))
                for (int Index = 0; Index < mEmulationImages.Length; Index++)
                    mAllEmulationImagesWidth += mEmulationImages[Index].Width;

            // Populate the Category Push Buttons.
            for (int Category = 0; Category < mCategories.Length; Category++)
            {
                // Buttons are added in array order, so each button's Index equals its position in
                // mCategories and therefore its category id.
                _PushButtonScrollablePanel.PushButton PushButton = new _PushButtonScrollablePanel.PushButton() { Text = mCategories[Category] };
                PbsCategories.PushButtons.Add(PushButton);
            }

            // Search starts disabled; PbsCategories_PushButtonStateChanged enables it once any
            // category is pushed, since a scan only matches against categories shown in the tree.
            BtnSearch.Image = Shared.Resources.Bitmap("Resources.Images.MagnifierDisabled32x32.png");
            BtnSearch.Enabled = false;

        }

        #endregion
        #region private void FrmMain_Shown(object sender, EventArgs e)
        /// <summary>
        /// Handles the Shown event of the FrmMain form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // Show the splash

            using (FrmSplashScreen splash = new FrmSplashScreen(this)) { splash.ShowDialog(); }

            // Check system tables.
            using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
            {
                // Check tables.
                database.Tables.Check(Shared.Resources.XML("Resources.tables.xml"));
            }

            // Check to see if the settings exist for this user.
            if (!Database.User.Settings.Exists())
                Database.User.Settings.Insert(new Database.User.SettingItem(true));

            // Widens both splitters from the designer's 12 px once the form is on screen.
            splitContainer2.SplitterWidth = 16;
            splitContainer3.SplitterWidth = 16;
            // The horizontal range is cleared while AutoScroll is off and AutoScroll is then
            // switched back on; the vertical scrollbar of this panel is what TvwView_ColumnDraw
            // checks when drawing the last column's gridlines.
            splitContainer3.Panel2.AutoScroll = false;
            splitContainer3.Panel2.HorizontalScroll.Maximum = 0;
            splitContainer3.Panel2.AutoScroll = true;

            // The throbber is only created here, so neither throbber method may run before Shown
            // has reached this point.
            Define_Throbber();

            // Settings were ensured to exist above, yet Find is still checked for null; without a
            // row the designer's grid values stay in force.
            Database.User.SettingItem settings = Database.User.Settings.Find();
            if (settings != null)
            {
                TvwView.GridThickness = settings.TableThickness;
                // TableLines is stored as a number; Convert.ToBoolean turns any nonzero value into
                // true and zero into false.
                TvwView.GridLines = Convert.ToBoolean(settings.TableLines);
            }

            // CmsFile gets its items rebuilt on every right-click, but its renderer is set only
            // once here.
            CmsFile.Renderer = new MenuRenderer();

            // Make the window visible
            Opacity = 100.0;
            // The designer starts the form with Opacity 0 and hidden from the taskbar, so the
            // window appears only after the splash, the database checks and the settings above
            // have finished.
            ShowInTaskbar = true;

            // Runs after the window is visible: when Updater finds an update in its downloaded
            // directory, it is copied using the update address from the application settings and
            // the named XML file.
            if (Updater.AvailableInDownloadedDirectory())
                Updater.CopyToDestination(AmigaDiskValidator.Properties.Settings.Default.UpdateAddress, "AmigaSuite.xml");

        }

        #endregion

        #endregion

        #region Throbber

        /// <summary>
        /// Define_s the throbber.
        /// </summary>
        private void Define_Throbber()
        {
            // Get an instance of the throbber.
            mThrobber = new Throbber();

            // Add the throbber to the collection of controls.
            Controls.Add(mThrobber);

            // Make the throbber invisible.
            mThrobber.Visible = false;

            // Setup throbber properties.
            mThrobber.Size = new Size(150, 150);
            // A radius of 65 fits inside the 150 × 150 control, whose half width is 75.
            mThrobber.Radius = 65.0f;
            // Alpha 60 out of 255 makes the backing a translucent black over the form.
            mThrobber.BackColor = Color.FromArgb(60, Color.Black);

            //
            // Setup a spherical path to the throbber instance.
            //
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // The ellipse spans the whole control, so with the square size the region below shapes
            // the throbber into a circle of diameter 150.
            path.AddEllipse(0, 0, mThrobber.Size.Width, mThrobber.Size.Height);

            // Outside the region the control is neither painted nor hit by the mouse, so only the
            // circle shows.
            mThrobber.Region = new Region(path);

            // Destroy the path.
            path.Dispose();
            path = null;

        }
        /// <summary>
        /// Displays the throbber start.
        /// </summary>
        private void Display_Throbber_Start()
        {

            // Invoke runs the block on the form's thread. The bounds centre the throbber in the
            // form: for example, Width 1200 gives X = floor((1200 − 150) × 0.5) = 525.
            Invoke(new Action(() =>
            {

                // Position and show the throbber.
                mThrobber.Bounds = new Rectangle((int)(Math.Floor((Width - mThrobber.Size.Width) * 0.5f)), (int)(Math.Floor((Height - mThrobber.Size.Height) * 0.5f)), mThrobber.Size.Width, mThrobber.Size.Height);

                // Show the throbber.
                mThrobber.BringToFront();
                mThrobber.Start();
                mThrobber.Visible = true;
                // Refresh paints at once, because the loading that follows runs on this same
                // thread and ordinary paint messages wait until it ends.
                Refresh();

            }));
        }
        /// <summary>
        /// Displays the throbber stop.
        /// </summary>
        private void Display_Throbber_Stop()
        {
            // Position, hide and send the throbber to the back.
            mThrobber.Bounds = new Rectangle((int)(Math.Floor((Width - mThrobber.Size.Width) * 0.5f)), (int)(Math.Floor((Height - mThrobber.Size.Height) * 0.5f)), mThrobber.Size.Width, mThrobber.Size.Height);
            // Re-centred first in case the form was resized while it showed, then sent behind the
            // other controls, stopped and hidden.
            mThrobber.SendToBack();
            mThrobber.Stop();
            mThrobber.Visible = false;
            // Repaints the area the throbber covered straight away rather than waiting for the
            // next paint message.
            Refresh();
        }

        #endregion

        #region Form Events

        /// <summary>
        /// BTNs the settings_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnSettings_Click(object sender, EventArgs e)
        {

            // The settings dialog receives this form; ShowDialog blocks until it closes and the
            // using block disposes it afterwards.
            using (FrmSettings frmSettings = new FrmSettings(this)) { frmSettings.ShowDialog(); }

        }
        /// <summary>
        /// BTNs the about_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnAbout_Click(object sender, EventArgs e)
        {

            // Modal about dialog, disposed when it closes.
            using (FrmAbout frmAbout = new FrmAbout()) { frmAbout.ShowDialog(); }

        }

        /// <summary>
        /// Keeps a visible throbber centred after a resize, using the same centring formula as
        /// Display_Throbber_Start; a hidden or not yet created throbber is left alone.
        /// </summary>
        private void FrmMain_ResizeEnd(object sender, EventArgs e)
        {
            if ((mThrobber != null) && (mThrobber.Visible))
                mThrobber.Location = new Point((int)(Math.Floor((Width - mThrobber.Size.Width) * 0.5f)), (int)(Math.Floor((Height - mThrobber.Size.Height) * 0.5f)));
        }

        /// <summary>
        /// Caps the ROM tree's width at 350 px: if a resize leaves it wider, for example 420, the
        /// splitter moves back to 350 and the extra width goes to the table side. Narrower widths
        /// are not changed.
        /// </summary>
        private void FrmMain_Resize(object sender, EventArgs e)
        {

            if (TrvRoms.Width > 350)
            {
                splitContainer2.SplitterDistance = 350;
                TrvRoms.Width = 350;
            }

        }

        #endregion

        #region TreeView

        /// <summary>
        /// TRVs the roms_ draw node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="_TreeView.DrawNodeEventArgs"/> instance containing the event data.</param>
        private void TrvRoms_DrawNode(object sender, _TreeView.DrawNodeEventArgs e)
        {

        
            // Setup the foreground colour, we may alter it.
            Color foregroundColour = e.ForeColour;

            // Draw the background.
            e.DrawBackground();
            // Draw the glyth.
            e.DrawGlyths();
            // Draw the lines.
            e.DrawLines();

            
            // Display the category folder. E.g. Boot games, etc.
            switch (((TempTreeViewNode)e.Node).NodeType)
            {
                // Game nodes get the disk icon, a LimeGreen label when at least one child is a
                // FileNode, and text shifted right past the icon.
                case NodeTypes.Game:
                    {
                        // Display the disk image.
                        Bitmap bitmap = mDiskBitmap;

                        // The icon is centred vertically in the node: for example, a 24 px node
                        // with a 16 px bitmap gives Y + 4. Its height is taken from the bitmap
                        // width, so the icon is drawn square.
                        Rectangle imageRectangle = new Rectangle(e.TextBounds.Left + 2, (e.Bounds.Y + (Convert.ToInt32((e.Bounds.Height - bitmap.Height) * 0.5f))), bitmap.Width, bitmap.Width);

                        // The source rectangle covers the whole bitmap, so it is scaled into the
                        // square destination.
                        e.Graphics.DrawImage(bitmap, imageRectangle, new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);

                        // Highlight the game node if it has any files.
                        if (((e.Node.Nodes != null) && (e.Node.Nodes.Count > 0)) && (e.Node.Nodes.Any(F => F is FileNode)))
                            foregroundColour = Color.LimeGreen;

                        // With a 16 px icon drawn from Left + 2 to Left + 18, the text starts at
                        // Left + 22, leaving a 4 px gap.
                        Rectangle rectangle = new Rectangle(e.TextBounds.Left + bitmap.Width + 6, e.TextBounds.Y, e.TextBounds.Width, e.TextBounds.Height);

                        // Draw the node text.
                        _TreeView.TreeViewRenderer.DrawText(e.Graphics, e.Node, e.Indent, e.StartLeft, e.SelectedItem, e.Font, e.CountColour, foregroundColour, rectangle);

                        break;
                    }
                // File nodes get an icon chosen by file type and a red label when the file cannot
                // be reached.
                case NodeTypes.File:
                    {

                        FileNode node = e.Node as FileNode;

                        if (node != null)
                        {
                            // Draw the file type image.
                            bool fileIsAvailable = true;

                            Bitmap bitmap = default(Bitmap);
                            // Matches the lower-cased FileType name against the keys in mImages,
                            // so FileTypes.ZIP gives "zip".
                            Tuple<string, Bitmap> icon = mImages.FirstOrDefault(F => F.Item1 == node.FileType.ToString().ToLower());
                            // With no matching icon bitmap stays null and the text is drawn at
                            // TextBounds.Left without the offset.
                            if (icon != null)
                            {

                                bitmap = icon.Item2;

                                Rectangle imageRectangle = new Rectangle(e.TextBounds.Left + 2, (e.Bounds.Y + (Convert.ToInt32((e.Bounds.Height - bitmap.Height) * 0.5f))), bitmap.Width, bitmap.Width);

                                e.Graphics.DrawImage(bitmap, imageRectangle, new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);

                            }

                            // Availability rule, shared with the right-click menu: a zip uses the
                            // status it got when loaded; an entry inside a zip counts as available
                            // unless its zip was Missing; any other file is checked on disk at
                            // every paint.
                            if (node.FileType == FileTypes.ZIP)
                                fileIsAvailable = (node.FileStatusType == FileStatusTypes.Available);
                            else
                            {
                                FileNode parentNode = node.Parent as FileNode;
                                if (parentNode != null && parentNode.FileType == FileTypes.ZIP)
                                    fileIsAvailable = (parentNode.FileStatusType != FileStatusTypes.Missing);
                                else
                                    fileIsAvailable = System.IO.File.Exists(node.FullName);
                            }

                            // Setup the rectangle for the node text.
                            Rectangle rectangle = new Rectangle(e.TextBounds.Left + (bitmap != null ? bitmap.Width + 6 : 0), e.TextBounds.Y, e.TextBounds.Width, e.TextBounds.Height);

                            // Draw the node text based on file existance.
                            _TreeView.TreeViewRenderer.DrawText(e.Graphics, e.Node, e.Indent, e.StartLeft, e.SelectedItem, e.Font, e.CountColour, fileIsAvailable ? e.ForeColour : Color.Red, rectangle);

                        }
                        
                        break;
                    }
                // Root nodes, series nodes and any other node type use the control's own text
                // drawing.
                default:
                    {
                        // Draw the text for a default node.
                        e.DrawText();
                        break;
                    }
            }

        }

        /// <summary>
        /// TRVs the roms_ selected node changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="_TreeView.SelectedNodeChangedEventArgs"/> instance containing the event data.</param>
        private void TrvRoms_SelectedNodeChanged(object sender, _TreeView.SelectedNodeChangedEventArgs e)
        {

            // Left click.
            if (e.MouseButtons == MouseButtons.Left)
            {
                // Only game nodes react to a left click; clicks on root, series or file nodes
                // change nothing and leave mSelectedNode as it was.
                if (e.Node is GameNode)
                {
                    GameNode node = e.Node as GameNode;
                    // TvwView_Clear has to run before LoadGameRoms, which appends header columns,
                    // table headers and rows without removing earlier ones.
                    if (node != null)
                    {
                        // If a node is not the same as the node selected (prevents users from clicking on the node again and again).
                        if (mSelectedNode != node)
                        {
                            // Clear data.
                            TvwView_Clear();
                            
                            // Setup new node.
                             mSelectedNode = node;
                            
                            // Load the new game rom.
                            LoadGameRoms(node.GameID);
                        
                        }

                    }
                    else
                        mSelectedNode = null;
                }

            }

            // Right click.
            else if (e.MouseButtons == MouseButtons.Right)
            {
            
                // The menu opens only for a single right-click on a file node.
                if ((e.Clicks == 1) && (e.Node is FileNode))
                {

                    FileNode node = e.Node as FileNode;

                    if (node != null)
                    {

                        // Same availability rule as TrvRoms_DrawNode; it decides whether the menu
                        // offers copy or extract besides delete.
                        bool fileIsAvailable = true;

                        if (node.FileType == FileTypes.ZIP)
                            fileIsAvailable = (node.FileStatusType == FileStatusTypes.Available);
                        else
                        {
                            FileNode parentNode = node.Parent as FileNode;
                            if (parentNode != null && parentNode.FileType == FileTypes.ZIP)
                                fileIsAvailable = (parentNode.FileStatusType != FileStatusTypes.Missing);
                            else
                                fileIsAvailable = System.IO.File.Exists(node.FullName);
                        }

                        // Remove the handler if available.
                        foreach (ToolStripMenuItem item in CmsFile.Items)
                        {
                            // Each old item is detached from all three handlers before the list is
                            // cleared; removing a handler that is not attached does nothing, so
                            // the order is harmless.
                            item.Click -= Delete_Click;
                            item.Click -= Copy_Click;
                            item.Click -= Extract_Click;
                        }
                        // Clear the items.
                        CmsFile.Items.Clear();

                        // Delete.
                        ToolStripMenuItem deleteItem = new ToolStripMenuItem();
                        // Delete is always offered, even for a file no longer on disk, so a
                        // missing file's record can still be removed.
                        deleteItem.Click += Delete_Click;
                        deleteItem.Name = "TmiDelete";
                        deleteItem.Text = string.Format("Delete [{0}]", e.Node.Text);
                        deleteItem.Image = mRemoveBitmap;
                        // The node travels in Tag; Delete_Click, Copy_Click and Extract_Click read
                        // it back from the clicked item.
                        deleteItem.Tag = e.Node;
                        CmsFile.Items.Add(deleteItem);

                        // Copy or Extract.
                        if (fileIsAvailable)
                        {
                            ToolStripMenuItem copyOrExtract = new ToolStripMenuItem();
                            // The choice rests on the node's text ending in "zip" in any case, not
                            // on its FileType: for example "Game.ZIP" gets Copy with the unzip
                            // icon, while "Game.adf" gets Extract with the extract icon.
                            if ((e.Node.Text.ToLower().EndsWith("zip")))
                                copyOrExtract.Click += Copy_Click;
                            else
                                copyOrExtract.Click += Extract_Click;
                            copyOrExtract.Name = "TmiCopyOrExtract";
                            copyOrExtract.Text = string.Format("{0} [{1}]", ((e.Node.Text.ToLower().EndsWith("zip")) ? "Copy" : "Extract"), e.Node.Text);
                            copyOrExtract.Image = (e.Node.Text.ToLower().EndsWith("zip")) ? mUnZipBitmap : mExtractBitmap;
                            copyOrExtract.Tag = e.Node;
                            CmsFile.Items.Add(copyOrExtract);
                        }

                        // Show context menu.
                        CmsFile.Show(TrvRoms.PointToScreen(new Point(e.X, e.Y))); 
                    }

                }

            }

        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Deletes the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Delete_Click(object sender, EventArgs e)
        {

            // The clicked menu item carries the FileNode in Tag, set in
            // TrvRoms_SelectedNodeChanged.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {

                FileNode node = item.Tag as FileNode;
                if (node != null)
                {
                    // Deleting a zip removes its entry records and nodes first, then the zip's own
                    // record and node.
                    if (node.FileType == FileTypes.ZIP) // Zip File.
                    {

                        // Confirm the deletion of records.
                        using (Dialogs.MessageBox message = new Dialogs.MessageBox())
                        {
                            DialogResult result =  message.Show("Are you sure you want to delete the record of the zip file." + Environment.NewLine + Environment.NewLine +
                                                                "Please Note by deleting the record of the zip file you will also delete any child records that are linked to the zip itself.", 
                                                         string.Format("Delete Record {0}", node.Text), MessageBoxButtons.YesNo);

                            if(result == DialogResult.Yes)
                            {

                                // Delete child nodes
                                for (int Index = node.Nodes.Count - 1; Index >= 0; Index--)
                                {
                                    // Runs from the last child to the first so RemoveAt does not
                                    // shift children still to be visited: three children are
                                    // visited at indices 2, 1, 0. A child leaves the tree only
                                    // when its record delete returns true.
                                    if (Database.User.Files.Delete(((FileNode)node.Nodes[Index]).FileID))
                                        node.Nodes.RemoveAt(Index);
                                }

                                // Delete main zip node.
                                if (Database.User.Files.Delete(node.FileID))
                                    ((TempTreeViewNode)node.Parent).Nodes.RemoveAt(((TempTreeViewNode)node.Parent).Nodes.IndexOf(node));

                                // The zip node leaves its parent only when its own record delete
                                // returned true; the tree is repainted either way.
                                TrvRoms.Refresh();

                            }

                        }

                    }
                    else // Other File Types.
                    {

                        // Confirm the deletion of records.
                        using (Dialogs.MessageBox message = new Dialogs.MessageBox())
                        {
                            // Any other node, including an entry inside a zip, deletes only its
                            // own record and node.
                            DialogResult result = message.Show("Are you sure you want to delete the selected record?" + Environment.NewLine + Environment.NewLine +
                                                                "Please Note by deleting the record it will be no longer available to use?",
                                                         string.Format("Delete Record {0}", node.Text), MessageBoxButtons.YesNo);

                            if (result == DialogResult.Yes)
                            {

                                // Delete main adf node.
                                if (Database.User.Files.Delete(node.FileID))
                                    ((TempTreeViewNode)node.Parent).Nodes.RemoveAt(((TempTreeViewNode)node.Parent).Nodes.IndexOf(node));

                            }

                        }

                    }

                }

            }

        }
        /// <summary>
        /// Copies the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Copy_Click(object sender, EventArgs e)
        {

            // The node comes from Tag; TrvRoms_SelectedNodeChanged attaches this handler only to
            // nodes whose text ends in "zip".
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                // The copy dialog gets the node and is disposed when closed.
                using (FrmCopy frm = new FrmCopy((FileNode)item.Tag)) { frm.ShowDialog(); }
            }

        }
        /// <summary>
        /// Extracts the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Extract_Click(object sender, EventArgs e)
        {

            // Attached only to available nodes whose text does not end in "zip".
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                // The extract dialog gets the node and is disposed when closed.
                using (FrmExtract frm = new FrmExtract((FileNode)item.Tag)) { frm.ShowDialog(); }
            }
        
        }

        #endregion

        #region Populate Game Roms

        /// <summary>
        /// Fills the header and table for one game: header columns with placeholder values, six
        /// table headers, then one row per rom. It appends to whatever is there, so callers run
        /// TvwView_Clear first.
        /// </summary>
        private void LoadGameRoms(int gameid)
        {

            // An unknown game id leaves header and table as the caller left them.
            Database.GameItem game = Database.Administrator.Games.FindByID(gameid);
            if (game != null)
            {

                // Setup game name resources.
                HdrGame.Text = game.Name;

                // All four values are the fixed text "unknown"; only the title comes from the
                // database.
                HdrGame.Columns.Add(new _Header.ColumnItem() { Text = "year", Value = "unknown" });
                HdrGame.Columns.Add(new _Header.ColumnItem() { Text = "developer", Value = "unknown" });
                HdrGame.Columns.Add(new _Header.ColumnItem() { Text = "publisher", Value = "unknown" });
                HdrGame.Columns.Add(new _Header.ColumnItem() { Text = "genre", Value = "unknown" });

                // Define the table headers.
                _TableView.Header.HeaderItem headeritemFilename = new _TableView.Header.HeaderItem("Filename", 31.2f, TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);
                _TableView.Header.HeaderItem headeritemSize = new _TableView.Header.HeaderItem("Size", 6.25f, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                _TableView.Header.HeaderItem headeritemDisk = new _TableView.Header.HeaderItem("Disk", 3.15f, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                _TableView.Header.HeaderItem headeritemEmulation = new _TableView.Header.HeaderItem("Emulation", 9.5f, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                _TableView.Header.HeaderItem headeritemHardware = new _TableView.Header.HeaderItem("Hardware", 21.5f, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                // The five fixed widths add up to 71.6; Encryption is passed −1 instead of a
                // width.
                _TableView.Header.HeaderItem headeritemEncryption = new _TableView.Header.HeaderItem("Encryption", -1, TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);

                // Populate the table header collection.
                TvwView.Headers.Add(headeritemFilename);
                // Header order fixes the column indices used by TvwView_ColumnDraw: 0 name, 1
                // size, 2 disk, 3 emulation, 4 hardware, 5 encryption. The row columns below are
                // added in the same order.
                TvwView.Headers.Add(headeritemSize);
                TvwView.Headers.Add(headeritemDisk);
                TvwView.Headers.Add(headeritemEmulation);
                TvwView.Headers.Add(headeritemHardware);
                TvwView.Headers.Add(headeritemEncryption);

                // Define the row height.
                TvwView.RowHeight = 50;

                // Find game roms.
                List<Database.RomItem> roms = Database.Administrator.Roms.FindRomsByGameID(game.GameID);

                // Populate row items.
                if ((roms != null) && (roms.Count > 0))
                {

                    // Rows keep the order in which FindRomsByGameID returns the roms.
                    foreach (Database.RomItem rom in roms)
                    {

                        // The third argument is whether a user file record exists for this rom;
                        // TvwView_RowDraw paints rows whose IsUserFile is set in dark green.
                        RomRowItem row = new RomRowItem(rom.GameID, rom.RomID, Database.User.Files.Exists(rom.RomID));

                        row.Columns.Add(new _TableView.Columns.ColumnItem(rom.Name));
                        // "##0.00" gives two decimals and at least one integer digit: 0.5 becomes
                        // "0.50" and 1234.5 becomes "1234.50".
                        row.Columns.Add(new _TableView.Columns.ColumnItem(rom.FileSize.ToString("##0.00")));
                        // Shows "number|total", so disk 2 of 3 gives "2|3"; a DiskNumber of 0 or
                        // less leaves the cell empty.
                        row.Columns.Add(new _TableView.Columns.ColumnItem((rom.DiskNumber > 0) ? string.Format("{0}|{1}", rom.DiskNumber, rom.NumberOfDisks) : string.Empty));
                        // Each stored value goes through Convert.ToBoolean, so any nonzero value
                        // marks the slot; two slots, matching the two emulation images.
                        row.Columns.Add(new EmulationColumnItem(new bool[] { Convert.ToBoolean(rom.EmulationSlot1), Convert.ToBoolean(rom.EmulationSlot2) }));
                        // Five flags in the order of the hardware image keys loaded in
                        // FrmMain_Load.
                        row.Columns.Add(new HardwareColumnItem(new bool[] { Convert.ToBoolean(rom.A500), Convert.ToBoolean(rom.A600), Convert.ToBoolean(rom.A1200), Convert.ToBoolean(rom.CD32), Convert.ToBoolean(rom.CDTV) }));
                        // The three checksums are drawn stacked in the last column.
                        row.Columns.Add(new EncryptionColumnItem(rom.CRC32, rom.MD5, rom.SHA1));

                        TvwView.Rows.Add(row);

                    }
                }

                // Show the collection.
                TvwView.Refresh();

            }

        }

        /// <summary>
        /// Empties the header's columns and title and the table; LoadGameRoms depends on it, as it
        /// only appends.
        /// </summary>
        private void TvwView_Clear()
        {

            HdrGame.Columns.Clear();
            HdrGame.Text = "";

            TvwView.Clear();

        }

        /// <summary>
        /// Header cells are filled with the same dark grey as the panels, then the text is drawn in
        /// white with the flags given when the HeaderItem was made.
        /// </summary>
        private void TvwView_HeaderDraw(object sender, _TableView.EventArgs.DrawEventArgs e)
        {

            // Items that are not a HeaderItem draw nothing.
            _TableView.Header.HeaderItem item = e.Item as _TableView.Header.HeaderItem;
            if (item != null)
            {

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, 40, 40)))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    TextRenderer.DrawText(e.Graphics, item.Text, TvwView.Font, e.Bounds, Color.White, item.TextFormatFlagsType);
                }

            }
        
        }
        /// <summary>
        /// Row background: dark green when the rom has a user file, otherwise even and odd indices
        /// alternate between the designer's row colours, so row 0 uses RowEvenColour and row 3
        /// RowOddColour. The cast needs every row to be a RomRowItem, as LoadGameRoms adds.
        /// </summary>
        private void TvwView_RowDraw(object sender, _TableView.EventArgs.DrawRowEventArgs e)
        {

            using (Brush brush = new SolidBrush(((RomRowItem)e.Row).IsUserFile ? Color.DarkGreen : ((e.Row.Index % 2) == 0) ? e.RowEvenColour : e.RowOddColour))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

        }
        /// <summary>
        /// The switch on item.Index draws text for columns 0 to 2, an icon strip for 3 and 4 and
        /// stacked checksums for 5, then the gridlines.
        /// </summary>
        private void TvwView_ColumnDraw(object sender, _TableView.EventArgs.DrawColumnEventArgs e)
        {

            _TableView.Columns.ColumnItem item = e.Item as _TableView.Columns.ColumnItem;
            if (item != null)
            {
                // The cell's own rectangle; the icon and checksum positions below are offsets from
                // it.
                Rectangle bounds = item.Bounds;

                switch (item.Index)
                {
                    // Name text uses the form's Font rather than the table's.
                    case 0: // Game Names
                        {
                            // Drawing Name.
                            TextRenderer.DrawText(e.Graphics, item.Text, Font, item.Bounds, Color.White, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.LeftAndRightPadding);

                            break;
                        }
                    case 1: // Size
                        {
                            // Drawing Size.
                            TextRenderer.DrawText(e.Graphics, item.Text, Font, item.Bounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                            break;
                        }
                    // Disk numbers appear as set by LoadGameRoms, for example "2|3", centred.
                    case 2: // Disk Numbers
                        {
                            TextRenderer.DrawText(e.Graphics, item.Text, Font, item.Bounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                            break;
                        }
                    case 3: // Emulation
                        {

                            // The as-check skips drawing when the item is not an
                            // EmulationColumnItem.
                            EmulationColumnItem emulationItem = item as EmulationColumnItem;
                            if (emulationItem != null)
                            {

                                Image img = null;

                                // Calculate the gap between the emulation types.
                                int y;
                                int gap = 2;
                                // The strip is centred from the width of all images plus one 2 px
                                // gap per image: a 100 px cell with two 24 px images gives
                                // ceil((100 − 52) × 0.5) = 24, so the icons start 24 px and 50 px
                                // into the cell.
                                int left = (int)Math.Ceiling((e.Bounds.Width - (mAllEmulationImagesWidth + (mEmulationImages.Length * gap))) * 0.5f);
                                // Slot i is drawn with mEmulationImages[i]; the slot's flag is
                                // passed to Image to pick what is drawn for it.
                                for (int Index = 0; Index < emulationItem.Slots.Length; Index++)
                                {
                                    // Select the image from the collection.
                                    img = mEmulationImages[Index].Image(emulationItem.Slots[Index]);

                                    // y is the vertical position that centres the image in the row.
                                    y = (int)Math.Floor(bounds.Y + ((bounds.Height - img.Height) * 0.5f));
                                    // Drawn at the image's own size, with no scaling.
                                    e.Graphics.DrawImage(img, new Rectangle(bounds.X + left, y, img.Width, img.Height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);

                                    // Moves right by the image width plus the gap for the next
                                    // slot.
                                    left += img.Width + gap;
                                }

                            }

                            break;
                        }
                    case 4: // Hardware
                        {

                            HardwareColumnItem hardwareItem = item as HardwareColumnItem;
                            if (hardwareItem != null)
                            {

                                Image img = null;

                                // Calculate the gap between the hardware types.
                                int y;
                                int gap = 2;
                                // Same centring as the emulation column: a 160 px cell with five
                                // 24 px icons gives ceil((160 − 130) × 0.5) = 15.
                                int left = (int)Math.Ceiling((e.Bounds.Width - (mAllHardwareImagesWidth + (mHardwareImages.Length * gap))) * 0.5f);
                                for (int Index = 0; Index < hardwareItem.Slots.Length; Index++)
                                {
                                    // Select the image from the collection.
                                    img = mHardwareImages[Index].Image(hardwareItem.Slots[Index]);

                                    // Centres the icon in the row: a 50 px row with a 24 px icon
                                    // gives Y + 13.
                                    y = (int)Math.Floor(bounds.Y + ((bounds.Height - img.Height) * 0.5f));
                                    e.Graphics.DrawImage(img, new Rectangle(bounds.X + left, y, img.Width, img.Height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);

                                    left += img.Width + gap;
                                }

                            }

                            break;
                        }
                    case 5: // Encryption
                        {
                            EncryptionColumnItem encryptionItem = item as EncryptionColumnItem;
                            if (encryptionItem != null)
                            {

                                // Heights stay zero for an empty checksum, so a missing line takes
                                // no space and the others close up.
                                float crc32Height = 0.0f;
                                float md5Height = 0.0f;
                                float sha1Height = 0.0f;
                                // A 10 px font, disposed once the three lines are drawn.
                                using (Font font = new Font("segoe ui", 10, FontStyle.Regular, GraphicsUnit.Pixel))
                                {

                                    // Measured with NoPadding and an unlimited size, so each
                                    // height is one line of text.
                                    if (!string.IsNullOrEmpty(encryptionItem.CRC32))
                                        crc32Height = TextRenderer.MeasureText(e.Graphics, encryptionItem.CRC32, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Height;
                                    if (!string.IsNullOrEmpty(encryptionItem.MD5))
                                        md5Height = TextRenderer.MeasureText(e.Graphics, encryptionItem.MD5, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Height;
                                    if (!string.IsNullOrEmpty(encryptionItem.SHA1))
                                        sha1Height = TextRenderer.MeasureText(e.Graphics, encryptionItem.SHA1, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Height;

                                    // Centres the block of lines: a 50 px cell with three 12 px
                                    // lines gives padding 7, so the lines start at Y + 7, Y + 19
                                    // and Y + 31.
                                    float padding = (bounds.Height - (crc32Height + md5Height + sha1Height)) * 0.5f;
                                    if (!string.IsNullOrEmpty(encryptionItem.CRC32))
                                        TextRenderer.DrawText(e.Graphics, encryptionItem.CRC32, font, new Point(bounds.X, (int)Math.Floor(bounds.Y + padding)), Color.White, TextFormatFlags.LeftAndRightPadding);

                                    if (!string.IsNullOrEmpty(encryptionItem.MD5))
                                        TextRenderer.DrawText(e.Graphics, encryptionItem.MD5, font, new Point(bounds.X, (int)Math.Floor(bounds.Y + padding + crc32Height)), Color.White, TextFormatFlags.LeftAndRightPadding);

                                    if (!string.IsNullOrEmpty(encryptionItem.SHA1))
                                        TextRenderer.DrawText(e.Graphics, encryptionItem.SHA1, font, new Point(bounds.X, (int)Math.Floor(bounds.Y + padding + crc32Height + md5Height)), Color.White, TextFormatFlags.LeftAndRightPadding);

                                }
                            }

                            break;
                        }
                    // Columns past index 5 draw centred text.
                    default:
                        {
                            // Drawing Size.
                            TextRenderer.DrawText(e.Graphics, item.Text, Font, item.Bounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                            break;
                        }
                }

                // Draw the gridlines for the column.
                if (e.Gridlines)
                {
                    // The first column draws only its top and bottom lines and returns, skipping
                    // DrawGridlines.
                    if (item.Index == 0) // Column is the first column.
                    {
                        using (Pen pen = new Pen(TvwView.GridColour, TvwView.GridThickness))
                        {
                            // Top
                           e.Graphics.DrawLine(pen, item.Bounds.X, item.Bounds.Top, item.Bounds.Right, item.Bounds.Top);
                            // Bottom
                            e.Graphics.DrawLine(pen, item.Bounds.X, item.Bounds.Bottom, item.Bounds.Right, item.Bounds.Bottom);
                        }

                        return;
                    }
                    else // Column is not the first column.
                    {
                        // The last column draws its own lines only while the panel's vertical
                        // scrollbar shows, with the right edge 1 px inside the cell; otherwise, as
                        // for the middle columns, DrawGridlines draws them.
                        if (item.Index == item.Parent.Columns.Count - 1) // Columns is the last column.
                        {
                            if (splitContainer3.Panel2.VerticalScroll.Visible) // Widget has a right scrollbar.
                            {
                                using (Pen pen = new Pen(TvwView.GridColour, TvwView.GridThickness))
                                {
                                    // Top
                                    e.Graphics.DrawLine(pen, item.Bounds.X, item.Bounds.Top, item.Bounds.Right, item.Bounds.Top);
                                    // Right
                                    e.Graphics.DrawLine(pen, item.Bounds.Right - 1, item.Bounds.Top, item.Bounds.Right - 1, item.Bounds.Bottom);
                                    // Bottom
                                    e.Graphics.DrawLine(pen, item.Bounds.X, item.Bounds.Bottom, item.Bounds.Right, item.Bounds.Bottom);
                                }

                                return;
                            }
                        }
                    }
                }

                // Draw standard gridlines.
                e.DrawGridlines();

            }

        }


        #endregion

        /// <summary>
        /// Builds one category's root node: games and series for the category id are merged into
        /// one list sorted by name, series nodes hold their games, game nodes hold the user's file
        /// records and zip records hold their entry records. The root is appended, or inserted at
        /// insertposition.
        /// </summary>
        private void LoadCategory(int categoryid, string category, bool expandroot, int? insertposition)
        {

            // Find all games related to the category.
            List<Database.DataItem> gameResults = Database.Administrator.Games.ToList(categoryid);
            // The Game and Series calls mark each item; the loop below branches on IsGame and
            // IsSeries.
            foreach (Database.DataItem item in gameResults) item.Game(true);

            // Find all serieses related to the category.
            List<Database.DataItem> seriesResults = Database.Administrator.Serieses.ToList(categoryid);
            foreach (Database.DataItem item in seriesResults) item.Series(true);

            // Add games and serieses together and resort them as one highly ordered collection.
            List<Database.DataItem> combinedResults = new List<Database.DataItem>();
            combinedResults.AddRange(gameResults.ToArray());
            combinedResults.AddRange(seriesResults.ToArray());
            // CompareTo compares by culture rules, so games and series interleave by name:
            // "Alien", then "Arcade Collection", then "Axe".
            combinedResults.Sort((x, y) => x.Name.CompareTo(y.Name));

            // Create new root (category) node.
            RootNode rootNode = new RootNode(category);
            // Expanded only when the caller asks; PbsCategories_PushButtonStateChanged asks only
            // for a category added to an empty tree without All.
            if (expandroot)
                rootNode.Expand();

            // Add nodes.
            foreach (Database.DataItem item in combinedResults)
            {

                if (item.IsGame)
                {

                    GameNode gameNode = new GameNode(item.ID, item.Name);
                    if (gameNode != null)
                    {

                        // Setup file nodes (rom collections).
                        List<Database.User.FileItem> userROMs = Database.User.Files.ToListByGameID(item.ID);
                        if ((userROMs != null) && (userROMs.Count > 0))
                        {

                            // Loop through them.
                            foreach (Database.User.FileItem userROM in userROMs)
                            {
                                // Collate all zip's records.
                                if ((byte)userROM.FileTypeID == (byte)FileTypes.ZIP)
                                {

                                    // A zip's status is fixed here from whether its path exists
                                    // now; TrvRoms_DrawNode uses that stored status instead of
                                    // checking the disk again.
                                    FileNode zipNode = new FileNode(userROM.FileID, userROM.Name, userROM.RomID, userROM.FullName, (FileTypes)(byte)userROM.FileTypeID, (System.IO.File.Exists(userROM.FullName) ? FileStatusTypes.Available : FileStatusTypes.Missing));
                                    if (zipNode !=  null)
                                    {

                                        // Check to see if the zip node has any children.
                                        List<Database.User.FileItem> userSubItems = Database.User.Files.ToListByParentFileID(userROM.FileID);
                                        // Entries are the records whose parent is the zip's
                                        // FileID; they get status NA, so their availability
                                        // follows the zip's stored status.
                                        if ((userSubItems != null) && (userSubItems.Count > 0))
                                        {

                                            foreach (Database.User.FileItem userSubItem in userSubItems)
                                            {

                                                // Add the child node to the zip node.
                                                zipNode.Nodes.Add(new FileNode(userSubItem.FileID, userSubItem.Name, userSubItem.RomID, userSubItem.FullName, (FileTypes)(byte)userSubItem.FileTypeID, FileStatusTypes.NA));

                                            }

                                        }

                                        // Add the zip to the collection.
                                        gameNode.Nodes.Add(zipNode);

                                    }
                                }
                                else
                                    gameNode.Nodes.Add(new FileNode(userROM.FileID, userROM.Name, userROM.RomID, userROM.FullName, (FileTypes)(byte)userROM.FileTypeID, (System.IO.File.Exists(userROM.FullName) ? FileStatusTypes.Available : FileStatusTypes.Missing)));
                            }

                        }

                        // Game nodes are added even when they have no user files.
                        rootNode.Nodes.Add(gameNode);

                    }

                }
                else if(item.IsSeries)
                {

                    // Repeats the game-building steps for each game of the series, so a series
                    // node holds game nodes with the same file children a top-level game would
                    // have.
                    SeriesNode seriesNode = new SeriesNode(item.Name);

                    // A series' games keep the order FindGamesBySeries returns and are not sorted
                    // again.
                    List<Database.GameItem> games = Database.Administrator.Games.FindGamesBySeries(item.ID);
                    if((games != null) && (games.Count > 0))
                    {

                        foreach(Database.GameItem game in games)
                        {
                            
                            // Setup game inside series.
                            GameNode gameNode = new GameNode(game.GameID, game.Name);
                            if (gameNode != null)
                            {

                                // Setup file nodes (rom collections).
                                List<Database.User.FileItem> userROMs = Database.User.Files.ToListByGameID(gameNode.GameID);
                                if ((userROMs != null) && (userROMs.Count > 0))
                                {

                                    // Loop through them.
                                    foreach (Database.User.FileItem userROM in userROMs)
                                    {
                                        // Collate all zip's records.
                                        if ((byte)userROM.FileTypeID == (byte)FileTypes.ZIP)
                                        {

                                            FileNode zipNode = new FileNode(userROM.FileID, userROM.Name, userROM.RomID, userROM.FullName, (FileTypes)(byte)userROM.FileTypeID, (System.IO.File.Exists(userROM.FullName) ? FileStatusTypes.Available : FileStatusTypes.Missing));
                                            if (zipNode != null)
                                            {

                                                // Check to see if the zip node has any children.
                                                List<Database.User.FileItem> userSubItems = Database.User.Files.ToListByParentFileID(userROM.FileID);
                                                if ((userSubItems != null) && (userSubItems.Count > 0))
                                                {

                                                    foreach (Database.User.FileItem userSubItem in userSubItems)
                                                    {

                                                        // Add the child node to the zip node.
                                                        zipNode.Nodes.Add(new FileNode(userSubItem.FileID, userSubItem.Name, userSubItem.RomID, userSubItem.FullName, (FileTypes)(byte)userSubItem.FileTypeID, FileStatusTypes.NA));

                                                    }

                                                }

                                                // Add the zip to the collection.
                                                gameNode.Nodes.Add(zipNode);

                                            }

                                        }
                                        else
                                            gameNode.Nodes.Add(new FileNode(userROM.FileID, userROM.Name, userROM.RomID, userROM.FullName, (FileTypes)(byte)userROM.FileTypeID, (System.IO.File.Exists(userROM.FullName) ? FileStatusTypes.Available : FileStatusTypes.Missing)));

                                    }

                                }

                            }

                            // Add the game to the series.
                            seriesNode.Nodes.Add(gameNode);

                        }

                    }

                    // Add the series to the category.
                    rootNode.Nodes.Add(seriesNode);

                }

            }


            // Without a position the root goes last; with one it goes in front of the node at that
            // index.
            if (!insertposition.HasValue)
                TrvRoms.Nodes.Add(rootNode);
            else
                TrvRoms.Nodes.Insert(insertposition.Value, rootNode);

        }

        /// <summary>
        /// Keeps the tree in step with the category buttons: All loads every category and unpresses
        /// the others, a single button adds or removes its own root, and search is enabled while
        /// any button is pushed.
        /// </summary>
        private void PbsCategories_PushButtonStateChanged(object sender, _PushButtonScrollablePanel.PushButtonStateChangedEventArgs e)
        {

            // Only select 'All' or specific category pushbuttons.
            switch (e.PushButton.Index)
            {
                case 0: // All.
                    {
                        // Remove all pressed states on other pushbuttons.
                        if (e.PushButton.IsPressed)
                        {
                            // Button 0 is All; every other button is reset so All is the only one
                            // pressed.
                            for (int Button = 1; Button < PbsCategories.PushButtons.Count; Button++)
                                PbsCategories.PushButtons[Button].State(_PushButtonScrollablePanel.PushState.Default);

                            PbsCategories.Refresh();


                            // The tree is cleared first so each category appears once.
                            TrvRoms.Nodes.Clear();


                            Display_Throbber_Start();

                            // Each button index is the category id; with the 28 entries of
                            // mCategories this loads 27 categories, collapsed and in button order.
                            for (int Button = 1; Button < PbsCategories.PushButtons.Count; Button++)
                                LoadCategory(Button, PbsCategories.PushButtons[Button].Text, false, null);

                            Display_Throbber_Stop();

                        }
                        else
                        {


                            // Releasing All empties the tree.
                            TrvRoms.Nodes.Clear();
                            TrvRoms.Refresh();

                        }
                        break;
                    }
                default: // Specific categories.
                    {

                        // Remove the all pressed state.
                        if (PbsCategories.PushButtons[0].IsPressed)
                        {
                        
                            // Pressing a single category while All is down drops All and the whole
                            // tree, so only separately pressed categories remain.
                            PbsCategories.PushButtons[0].State(_PushButtonScrollablePanel.PushState.Default);
                            PbsCategories.Refresh();


                            TrvRoms.Nodes.Clear();
                            TrvRoms.Refresh();

                        }

                        // Work out whether to show or remove a category.
                        if (e.PushButton.IsPressed)
                        {


                            Display_Throbber_Start();

                            // null means append at the end of the tree.
                            int? position = null;

                            // Loop the pushbuttons to set the insert position of a category.
                            for (int Button = 1; Button < PbsCategories.PushButtons.Count; Button++)
                            {
                                // Finds the first pressed button with a higher index and inserts
                                // before its root, keeping roots in button order: with A and F
                                // shown, pressing C finds F at tree index 1 and inserts there,
                                // giving A, C, F.
                                if ((PbsCategories.PushButtons[Button].Index > e.PushButton.Index) && PbsCategories.PushButtons[Button].IsPressed)
                                {
                                    position = TrvRoms.Nodes.FindIndex(F => F.Text == PbsCategories.PushButtons[Button].Text);
                                    break;
                                }
                            }

                            // The root is expanded only when the tree is empty and All is not
                            // pressed, so just the first category added opens.
                            LoadCategory(e.PushButton.Index, e.PushButton.Text, (!TrvRoms.Nodes.Any() && !PbsCategories.PushButtons[0].IsPressed) ? true : false, position);

                            Display_Throbber_Stop();


                            Refresh();

                        }
                        else
                        {
                            // Releasing a category removes the root whose text equals the button
                            // text.
                            _TreeView.TreeViewNode node = TrvRoms.Nodes.FirstOrDefault(F => F.Text == e.PushButton.Text);
                            if (node != null)
                            {
                                TrvRoms.Nodes.RemoveAt(TrvRoms.Nodes.IndexOf(node));
                                TrvRoms.Refresh();
                            }
                        }
                        break;
                    }

            }


            // IsPushed false means no button is down: the header and table are cleared and search
            // is disabled with its disabled icon; otherwise search is enabled with the white icon.
            if (!PbsCategories.IsPushed)
            {
                TvwView_Clear();

                BtnSearch.Image = Shared.Resources.Bitmap("Resources.Images.MagnifierDisabled32x32.png");
                BtnSearch.Enabled = false;
            }
            else
            {
                BtnSearch.Image = Shared.Resources.Bitmap("Resources.Images.MagnifierWhite32x32.png");
                BtnSearch.Enabled = true;
            }
        }

        /// <summary>
        /// The font height is 75% of the title area in pixels: a 40 px area gives a 30 px font; the
        /// title is drawn upper-case, centred and unclipped.
        /// </summary>
        private void HdrGame_DrawTitle(object sender, _Header.DrawTitleEventArgs e)
        {
            using (Font font = new Font("Segoe UI", e.Bounds.Height * 0.75F, FontStyle.Regular, GraphicsUnit.Pixel))
                TextRenderer.DrawText(e.Graphics, e.Title.ToUpper(), font, e.Bounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }

        /// <summary>
        /// Each column's title and value are drawn upper-case; the title font is 65% and the value
        /// font 55% of their own area heights, so 20 px areas give 13 px and 11 px.
        /// </summary>
        private void HdrGame_DrawColumn(object sender, _Header.DrawColumnEventArgs e)
        {

            using (Font font = new Font("Segoe UI", e.TitleBounds.Height * 0.65F, FontStyle.Regular, GraphicsUnit.Pixel))
                TextRenderer.DrawText(e.Graphics, e.Title.ToUpper(), font, e.TitleBounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

            using (Font font = new Font("Segoe UI", e.ValueBounds.Height * 0.55F, FontStyle.Regular, GraphicsUnit.Pixel))
                TextRenderer.DrawText(e.Graphics, e.Value.ToUpper(), font, e.ValueBounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

        }
        /// <summary>
        /// Pressed buttons are drawn inverted: a white background with dark text, otherwise a dark
        /// background matching the form with white text.
        /// </summary>
        private void PbsCategories_DrawItem(object sender, _PushButtonScrollablePanel.DrawItemEventArgs e)
        {

            if (e.PushButton.IsPressed)
            {
                _PushButtonScrollablePanel.PushButtonScrollablePanelRenderer.DrawBackground(e.Graphics, Color.White, e.Bounds);
                _PushButtonScrollablePanel.PushButtonScrollablePanelRenderer.DrawText(e.Graphics, e.PushButton.Text, PbsCategories.Font, Color.FromArgb(28, 28, 28), e.Bounds);
            }
            else
            {
                _PushButtonScrollablePanel.PushButtonScrollablePanelRenderer.DrawBackground(e.Graphics, Color.FromArgb(28, 28, 28), e.Bounds);
                _PushButtonScrollablePanel.PushButtonScrollablePanelRenderer.DrawText(e.Graphics, e.PushButton.Text, PbsCategories.Font, Color.White, e.Bounds);
            }

        }

        /// <summary>
        /// Draws a right triangle in the top-right corner of bounds, half its width and height,
        /// with a shadow: 20 × 20 bounds at the origin give points (9, 2), (19, 2) and (19, 12).
        /// </summary>
        private void DrawSelectedColourTriangle(Graphics graphics, Rectangle bounds, Color colour)
        {

            int halfWidth = (int)(bounds.Width * 0.5f);
            int halfHeight = (int)(bounds.Height * 0.5f);

            // Setup the triangle in the top right corner.
            PointF[] points = new PointF[]
            {
                new PointF(bounds.Right - 1 - halfWidth, bounds.Top + 2),
                new PointF(bounds.Right - 1, bounds.Top + 2),
                new PointF(bounds.Right - 1, bounds.Top + 2 + halfHeight)
            };

            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                path.AddLines(points);
                path.CloseFigure();

                // Draw the shadow.
                using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(96, Color.Black)))
                    graphics.FillPath(shadowBrush, path);

                // Move the triangle and draw it in the colour.
                System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
                // The shadow was filled at the original place; the path now moves 1 px right and 1
                // px up and is filled in the colour, so the shadow shows along the lower-left
                // edge.
                matrix.Translate(1.0f, -1.0f);
                path.Transform(matrix);

                using (SolidBrush brush = new SolidBrush(colour))
                    graphics.FillPath(brush, path);
            }

        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

        }
        /// <summary>
        /// The FrmFolderOrFile dialog receives this form; Folder_Click and File_Click take that
        /// dialog, hide and close it, and start a scan.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {

            using (FrmFolderOrFile form = new FrmFolderOrFile(this)) { form.ShowDialog(); }

        }

        #region Rom Search

        /// <summary>
        /// Matches the disk files against the roms of the games below the node and records the matches.
        /// </summary>
        /// <param name="rootnode">The node to search.</param>
        /// <param name="rootpath">The selected folder.</param>
        /// <param name="diskfiles">The disk files found.</param>
        private void MatchDiskFiles(TreeViewNodeBase rootnode, string rootpath, ref List<DiskFile> diskfiles)
        {

            // A node with no children adds nothing.
            if ((rootnode.Nodes != null) && (rootnode.Nodes.Count > 0))
            {

                foreach (TreeViewNodeBase node in rootnode.Nodes)
                {

                    switch (node.NodeType)
                    {
                        // For each game every rom is compared with every disk file, so the work
                        // grows with roms times files.
                        case NodeTypes.Game:
                            {

                                GameNode gameNode = node as GameNode;
                                if (gameNode != null)
                                {

                                    // Find the roms of the game.
                                    List<Database.RomItem> roms = Database.Administrator.Roms.FindRomsByGameID(gameNode.GameID);
                                    if ((roms != null) && (roms.Count > 0))
                                    {

                                        foreach (Database.RomItem rom in roms)
                                        {

                                            // A match needs any one checksum that is set on the
                                            // rom and equal to the file's, compared
                                            // case-sensitively; a rom with all three checksums
                                            // empty never matches.
                                            foreach (DiskFile diskfile in diskfiles)
                                            {

                                                // Match the disk file by its checksums.
                                                bool isMatch = (!string.IsNullOrEmpty(rom.CRC32) && (string.Compare(rom.CRC32, diskfile.CRC32, false) == 0)) ||
                                                               (!string.IsNullOrEmpty(rom.MD5) && (string.Compare(rom.MD5, diskfile.MD5, false) == 0)) ||
                                                               (!string.IsNullOrEmpty(rom.SHA1) && (string.Compare(rom.SHA1, diskfile.SHA1, false) == 0));

                                                if (isMatch)
                                                {
                                                    // A file already under the game by name is not added
                                                    // again, so rescanning adds no duplicate nodes; two
                                                    // files with the same name in different folders also
                                                    // count as one.
                                                    if (!gameNode.Nodes.Any(F => F.Text == diskfile.Name))
                                                    {

                                                        // The type comes from the name's last three
                                                        // characters, so "Game.adf" gives "adf"; the node is
                                                        // Available as the file was just read.
                                                        FileNode fileNode = new FileNode(diskfile.Name, rom.RomID, diskfile.FullName, Global.FileExtensionToFileType(diskfile.Name.Substring(diskfile.Name.Length - 3, 3)), FileStatusTypes.Available);

                                                        // Find or save the user file record.
                                                        Database.User.FileItem userFile = null;
                                                        // The record is looked up by game and file name
                                                        // before inserting, so a rescan reuses it; only a
                                                        // new insert sets mFoundRoms.
                                                        if (Database.User.Files.Exists(gameNode.GameID, diskfile.Name))
                                                            userFile = Database.User.Files.Find(gameNode.GameID, diskfile.Name);
                                                        else
                                                        {
                                                            if (Database.User.Files.Insert(new Database.User.FileItem() { GameID = gameNode.GameID, RomID = rom.RomID, Name = diskfile.Name, FullName = diskfile.FullName, FileTypeID = (byte)Global.FileExtensionToFileType(diskfile.Name.Substring(diskfile.Name.Length - 3, 3)) }))
                                                            {
                                                                userFile = Database.User.Files.Find(gameNode.GameID, diskfile.Name);
                                                                mFoundRoms = true;
                                                            }
                                                        }

                                                        // If no record was found or saved, the node keeps
                                                        // its default FileID.
                                                        if (userFile != null)
                                                            fileNode.FileID = userFile.FileID;

                                                        gameNode.Nodes.Add(fileNode);

                                                    }
                                                }

                                                // Match the files inside a zip.
                                                if (diskfile.IsZipFile)
                                                {

                                                    // Zip entries are matched even when the zip also
                                                    // matched as a whole; zipNode is found or created on
                                                    // the first matching entry and shared by the rest.
                                                    FileNode zipNode = null;
                                                    bool zipNodeExists = false;

                                                    foreach (ZipFile zippedFile in diskfile.ZippedFiles)
                                                    {

                                                        bool isZippedMatch = (!string.IsNullOrEmpty(rom.CRC32) && (string.Compare(rom.CRC32, zippedFile.CRC32, false) == 0)) ||
                                                                             (!string.IsNullOrEmpty(rom.MD5) && (string.Compare(rom.MD5, zippedFile.MD5, false) == 0)) ||
                                                                             (!string.IsNullOrEmpty(rom.SHA1) && (string.Compare(rom.SHA1, zippedFile.SHA1, false) == 0));

                                                        if (isZippedMatch)
                                                        {

                                                            // Setup the zip node.
                                                            if (zipNode == null)
                                                            {
                                                                // An existing node with the zip's name is reused
                                                                // and, being in the tree already, is not added again
                                                                // at the end.
                                                                if (gameNode.Nodes.Any(F => F.Text == diskfile.Name))
                                                                {
                                                                    zipNode = gameNode.Nodes.FirstOrDefault(F => F.Text == diskfile.Name) as FileNode;
                                                                    zipNodeExists = true;
                                                                }
                                                                else
                                                                    zipNode = new FileNode(diskfile.Name, rom.RomID, diskfile.FullName, FileTypes.ZIP, FileStatusTypes.Available);
                                                            }

                                                            FileTypes zippedFileType = Global.FileExtensionToFileType(zippedFile.Name.Substring(zippedFile.Name.Length - 3, 3));

                                                            // Find or save the zip's user file record.
                                                            Database.User.FileItem userZipFile = null;
                                                            // A FileID of 0 is taken as no record yet; the zip
                                                            // record is found or inserted once, and its FileID
                                                            // becomes the parent of the entry records.
                                                            if (zipNode.FileID == 0)
                                                            {
                                                                if (Database.User.Files.Exists(gameNode.GameID, diskfile.Name))
                                                                    userZipFile = Database.User.Files.Find(gameNode.GameID, diskfile.Name);
                                                                else
                                                                {
                                                                    if (Database.User.Files.Insert(new Database.User.FileItem() { GameID = gameNode.GameID, RomID = rom.RomID, Name = diskfile.Name, FullName = diskfile.FullName, FileTypeID = (byte)Global.FileExtensionToFileType(diskfile.Name.Substring(diskfile.Name.Length - 3, 3)) }))
                                                                    {
                                                                        userZipFile = Database.User.Files.Find(gameNode.GameID, diskfile.Name);
                                                                        mFoundRoms = true;
                                                                    }
                                                                }

                                                                if (userZipFile != null)
                                                                    zipNode.FileID = userZipFile.FileID;
                                                            }

                                                            // Add the zipped file to the zip node.
                                                            FileNode zippedNode = new FileNode(zippedFile.Name, rom.RomID, zippedFile.FullName, zippedFileType, FileStatusTypes.Available);
                                                            // Entry nodes are de-duplicated by name within the
                                                            // zip.
                                                            if (!zipNode.Nodes.Any(F => F.Text == zippedFile.Name))
                                                                zipNode.Nodes.Add(zippedNode);

                                                            // Save the zipped file record.
                                                            if (!Database.User.Files.ExistsByParent(zipNode.FileID, zippedFile.Name))
                                                            {
                                                                Database.User.FileItem userZippedFile = new Database.User.FileItem();
                                                                userZippedFile.Name = zippedFile.Name;
                                                                userZippedFile.RomID = rom.RomID;
                                                                userZippedFile.FullName = zippedFile.FullName;
                                                                userZippedFile.ParentFileID = zipNode.FileID;
                                                                // The type is the node's, so an entry with an unknown
                                                                // extension that still matches by checksum is saved as None.
                                                                userZippedFile.FileTypeID = (byte)zippedFileType;
                                                                Database.User.Files.Insert(userZippedFile);
                                                                mFoundRoms = true;
                                                            }

                                                            // The entry node takes its record's FileID, so that deleting the zip deletes the entry's record too.
                                                            zippedNode.FileID = Database.User.Files.ToListByParentFileID(zipNode.FileID).First(F => F.Name == zippedFile.Name).FileID;

                                                        }

                                                    }

                                                    // Added to the game only when it was created here
                                                    // and at least one entry matched.
                                                    if ((zipNode != null) && !zipNodeExists)
                                                        gameNode.Nodes.Add(zipNode);

                                                }

                                            }

                                        }

                                    }

                                }

                                break;
                            }
                        case NodeTypes.Series:
                            {
                                // Series are searched by recursion; the series name is also
                                // written to the console.
                                Console.WriteLine("-- Series : " + node.Text);
                                MatchDiskFiles(node, rootpath, ref diskfiles);
                                break;
                            }
                    }

                }

            }

        }

        /// <summary>
        /// Collects the files of the folder and its sub folders.
        /// </summary>
        /// <param name="root">The folder.</param>
        /// <param name="diskfiles">The disk files found.</param>
        private void DirectoryTree(System.IO.DirectoryInfo root, ref List<DiskFile> diskfiles)
        {

            System.IO.FileInfo[] files = null;
            System.IO.DirectoryInfo[] directories = null;

            try
            {
                // "*.*" lists every file. If reading the folder throws one of the two caught
                // exceptions, files stays null and neither the folder's files nor its subfolders
                // are collected.
                files = root.GetFiles("*.*");
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (System.IO.DirectoryNotFoundException)
            {
            }

            if (files != null)
            {
                foreach (System.IO.FileInfo file in files)
                    diskfiles.Add(new DiskFile(file.FullName));

                // Walk the sub folders.
                directories = root.GetDirectories();
                // Depth-first: a folder's own files are added before those of any subfolder.
                if ((directories != null) && (directories.Length > 0))
                {
                    foreach (System.IO.DirectoryInfo directory in directories)
                        DirectoryTree(directory, ref diskfiles);
                }
            }

        }

        /// <summary>
        /// Scans a chosen folder: collects every file below it, computes CRC32, MD5 and SHA1 for
        /// each file and each zip entry, matches them against the categories in the tree and
        /// reports when new records were saved.
        /// </summary>
        internal void Folder_Click(FrmFolderOrFile form)
        {

            // The flag is reset before each scan so the "found" message reflects this scan only.
            // MatchDiskFiles sets it whenever it writes a new row.
            mFoundRoms = false;

            // Hide and close the calling form.
            form.Opacity = 0.0;
            // The calling dialog is made transparent and closed before the folder picker opens.
            form.Close();

            Dialogs.FolderSelectDialog dialog = new Dialogs.FolderSelectDialog();
            dialog.Title = "Select Folder";
            dialog.InitialDirectory = mSelectedFolder;

            // The scan runs only when ShowDialog returns true; otherwise mSelectedFolder keeps its
            // value.
            if (dialog.ShowDialog(IntPtr.Zero))
            {

                Display_Throbber_Start();

                // Stored before scanning, so the next dialog starts here even if the scan fails
                // part way.
                mSelectedFolder = dialog.FileName;

                // Collect the files of the folder.
                List<DiskFile> diskFiles = new List<DiskFile>();
                DirectoryTree(new System.IO.DirectoryInfo(mSelectedFolder), ref diskFiles);

                if ((diskFiles != null) && (diskFiles.Count > 0))
                {

                    // Each hash reads its stream to the end, so each checksum opens its own
                    // FileStream from the start.
                    foreach (DiskFile diskFile in diskFiles)
                    {

                        // An IOException, UnauthorizedAccessException or InvalidDataException ends
                        // the work on this file only; checksums already set stay, and the loop
                        // goes on with the next file.
                        try
                        {

                            // Generate the CRC32 checksum.
                            using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
                                {
                                    try
                                    {
                                        // CRC32 is formatted with "X8", giving eight upper-case
                                        // hex digits, because MatchDiskFiles compares it case
                                        // sensitively against the stored value. BitConverter reads
                                        // the hash bytes in the machine's byte order.
                                        diskFile.CRC32 = string.Format("{0:X8}", BitConverter.ToInt32(crc32.ComputeHash(stream), 0));
                                    }
                                    catch (Exception exception)
                                    {
                                        // A failed hash shows a message and leaves that checksum
                                        // unset; the other two are still tried.
                                        MessageBox.Show(exception.Message);
                                    }
                                }
                            }

                            // Generate the MD5 checksum.
                            using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                try
                                {
                                    diskFile.MD5 = Cryptographies.MD5.Generate(stream);
                                }
                                catch (Exception exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                            }

                            // Generate the SHA1 checksum.
                            using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                try
                                {
                                    diskFile.SHA1 = Cryptographies.SHA1.Generate(stream);
                                }
                                catch (Exception exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                            }

                            // Generate the checksums of the zipped files.
                            if (diskFile.IsZipFile)
                            {
                                using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                {
                                    // A file that is not a valid zip makes ZipArchive throw
                                    // InvalidDataException, caught by the outer handler.
                                    using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(stream))
                                    {
                                        foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                                        {

                                            // entry.Name is the file name without the folder path
                                            // inside the archive, so same-named entries in
                                            // different folders get the same name.
                                            ZipFile zippedFile = new ZipFile(null, entry.Name);

                                            // Each checksum opens the entry again, since an entry
                                            // stream reads forward once; failures are ignored and
                                            // leave that checksum unset.
                                            using (System.IO.Stream entryStream = entry.Open())
                                            {
                                                using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
                                                {
                                                    try
                                                    {
                                                        zippedFile.CRC32 = string.Format("{0:X8}", BitConverter.ToInt32(crc32.ComputeHash(entryStream), 0));
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                            }

                                            using (System.IO.Stream entryStream = entry.Open())
                                            {
                                                try
                                                {
                                                    zippedFile.MD5 = Cryptographies.MD5.Generate(entryStream);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }

                                            using (System.IO.Stream entryStream = entry.Open())
                                            {
                                                try
                                                {
                                                    zippedFile.SHA1 = Cryptographies.SHA1.Generate(entryStream);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }

                                            // The entry is kept even when none of its checksums
                                            // could be computed.
                                            diskFile.ZippedFiles.Add(zippedFile);

                                        }
                                    }
                                }
                            }

                        }
                        catch (System.IO.IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                        catch (System.IO.InvalidDataException)
                        {
                        }

                    }

                }

                // Match the files against the categories shown.
                if ((TrvRoms.Nodes != null) && (TrvRoms.Nodes.Count > 0))
                {
                    // Only root nodes are searched, so files are matched only against categories
                    // currently shown in the tree.
                    foreach (_TreeView.TreeViewNode node in TrvRoms.Nodes)
                        if (node is RootNode)
                            MatchDiskFiles((TreeViewNodeBase)node, mSelectedFolder, ref diskFiles);
                }

                // Stopped before the message box so the throbber is hidden behind it.
                Display_Throbber_Stop();

                // The message appears only when a record was inserted; matches that reused
                // existing records show nothing.
                if (mFoundRoms)
                {
                    using (Dialogs.MessageBox message = new Dialogs.MessageBox())
                    {
                        message.Show("Roms have been found and have been saved to the system.", "Roms found", MessageBoxButtons.OK);
                    }
                }

            }

        }

        /// <summary>
        /// Same scan as Folder_Click for one file chosen in an OpenFileDialog.
        /// </summary>
        internal void File_Click(FrmFolderOrFile form)
        {

            // Reset so the message below reflects this scan only.
            mFoundRoms = false;

            // Hide and close the calling form.
            form.Opacity = 0.0;
            form.Close();

            using (OpenFileDialog dialog = new OpenFileDialog())
            {

                dialog.Title = "Select File";
                dialog.InitialDirectory = mSelectedFolder;

                DialogResult result = dialog.ShowDialog();
                // Any result other than Cancel starts the scan.
                if (result != DialogResult.Cancel)
                {

                    Display_Throbber_Start();

                    // The next dialog opens in the chosen file's folder.
                    mSelectedFolder = System.IO.Path.GetDirectoryName(dialog.FileName);

                    List<DiskFile> diskFiles = new List<DiskFile>();
                    // A single file goes through the same list-based path as a folder scan, so
                    // MatchDiskFiles needs no separate branch for it.
                    diskFiles.Add(new DiskFile(dialog.FileName));

                    if ((diskFiles != null) && (diskFiles.Count > 0))
                    {

                        foreach (DiskFile diskFile in diskFiles)
                        {
                            // The same three exception types end the work on this file without a
                            // message.
                            try
                            {

                            // Generate the CRC32 checksum.
                            using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
                                {
                                    try
                                    {
                                        diskFile.CRC32 = string.Format("{0:X8}", BitConverter.ToInt32(crc32.ComputeHash(stream), 0));
                                    }
                                    catch (Exception exception)
                                    {
                                        MessageBox.Show(exception.Message);
                                    }
                                }
                            }

                            // Generate the MD5 checksum.
                            using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                try
                                {
                                    diskFile.MD5 = Cryptographies.MD5.Generate(stream);
                                }
                                catch (Exception exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                            }

                            // Generate the SHA1 checksum.
                            using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                try
                                {
                                    diskFile.SHA1 = Cryptographies.SHA1.Generate(stream);
                                }
                                catch (Exception exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                            }

                            // Generate the checksums of the zipped files.
                            if (diskFile.IsZipFile)
                            {
                                // A non-zip file here throws InvalidDataException, caught by the
                                // handler around the file.
                                using (System.IO.FileStream stream = new System.IO.FileStream(diskFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                {
                                    using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(stream))
                                    {
                                        foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                                        {

                                            ZipFile zippedFile = new ZipFile(null, entry.Name);

                                            // Each checksum reopens the entry; errors leave that
                                            // checksum unset.
                                            using (System.IO.Stream entryStream = entry.Open())
                                            {
                                                using (Cryptographies.CRC32 crc32 = new Cryptographies.CRC32())
                                                {
                                                    try
                                                    {
                                                        zippedFile.CRC32 = string.Format("{0:X8}", BitConverter.ToInt32(crc32.ComputeHash(entryStream), 0));
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                            }

                                            using (System.IO.Stream entryStream = entry.Open())
                                            {
                                                try
                                                {
                                                    zippedFile.MD5 = Cryptographies.MD5.Generate(entryStream);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }

                                            using (System.IO.Stream entryStream = entry.Open())
                                            {
                                                try
                                                {
                                                    zippedFile.SHA1 = Cryptographies.SHA1.Generate(entryStream);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }

                                            diskFile.ZippedFiles.Add(zippedFile);

                                        }
                                    }
                                }
                            }
                            }
                            catch (System.IO.IOException)
                            {
                            }
                            catch (UnauthorizedAccessException)
                            {
                            }
                            catch (System.IO.InvalidDataException)
                            {
                            }

                        }

                    }

                    // Match the file against the categories shown.
                    if ((TrvRoms.Nodes != null) && (TrvRoms.Nodes.Count > 0))
                    {
                        // Only the categories shown in the tree are matched.
                        foreach (_TreeView.TreeViewNode node in TrvRoms.Nodes)
                            if (node is RootNode)
                                MatchDiskFiles((TreeViewNodeBase)node, mSelectedFolder, ref diskFiles);
                    }

                    Display_Throbber_Stop();

                    // Shown only when MatchDiskFiles inserted a new record.
                    if (mFoundRoms)
                    {
                        using (Dialogs.MessageBox message = new Dialogs.MessageBox())
                        {
                            message.Show("Roms have been found and have been saved to the system.", "Roms found", MessageBoxButtons.OK);
                        }
                    }

                }

            }

        }

        #endregion
    }
}
