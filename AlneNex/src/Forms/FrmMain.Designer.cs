namespace Forms
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.CmsFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer2 = new AlneNex.Controls.SplitContainerEx();
            this.TrvRoms = new AlneNex.Controls.TreeView();
            this.splitContainer3 = new AlneNex.Controls.SplitContainerEx();
            this.PnlToolBar = new System.Windows.Forms.Panel();
            this.BtnSettings = new System.Windows.Forms.Button();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.BtnAbout = new System.Windows.Forms.Button();
            this.TvwView = new AlneNex.Controls.TableView();
            this.HdrGame = new AlneNex.Controls.Header();
            this.PbsCategories = new AlneNex.Controls.PushButtonScrollablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.PnlToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // CmsFile
            // 
            this.CmsFile.BackColor = System.Drawing.SystemColors.Control;
            this.CmsFile.Name = "contextMenuStrip1";
            this.CmsFile.Size = new System.Drawing.Size(61, 4);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.GripperColour = System.Drawing.Color.White;
            this.splitContainer2.Location = new System.Drawing.Point(12, 77);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.TrvRoms);
            this.splitContainer2.Panel1MinSize = 300;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1160, 770);
            this.splitContainer2.SplitterColorize = true;
            this.splitContainer2.SplitterColour = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.SplitterWidth = 12;
            this.splitContainer2.TabIndex = 0;
            // 
            // TrvRoms
            // 
            this.TrvRoms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.TrvRoms.BorderColour = System.Drawing.Color.Black;
            this.TrvRoms.CountColour = System.Drawing.Color.Yellow;
            this.TrvRoms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrvRoms.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TrvRoms.ForeColor = System.Drawing.Color.White;
            this.TrvRoms.HotTracking = true;
            this.TrvRoms.HoverColour = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TrvRoms.Indent = 19;
            this.TrvRoms.LineColour = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.TrvRoms.LiveHover = false;
            this.TrvRoms.Location = new System.Drawing.Point(0, 0);
            this.TrvRoms.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.TrvRoms.Name = "TrvRoms";
            this.TrvRoms.NodeHeight = 24;
            this.TrvRoms.OwnerDraw = true;
            this.TrvRoms.ShowLines = true;
            this.TrvRoms.Size = new System.Drawing.Size(300, 770);
            this.TrvRoms.TabIndex = 1;
            this.TrvRoms.DrawNode += new AlneNex.Controls.TreeView.DrawNodeEventHandler(this.TrvRoms_DrawNode);
            this.TrvRoms.SelectedNodeChanged += new AlneNex.Controls.TreeView.SelectedNodeChangedEventHandler(this.TrvRoms_SelectedNodeChanged);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.GripperColour = System.Drawing.Color.White;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer3.Panel1.Controls.Add(this.PnlToolBar);
            this.splitContainer3.Panel1MinSize = 64;
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.splitContainer3.Panel2.Controls.Add(this.TvwView);
            this.splitContainer3.Panel2.Controls.Add(this.HdrGame);
            this.splitContainer3.Size = new System.Drawing.Size(848, 770);
            this.splitContainer3.SplitterColorize = true;
            this.splitContainer3.SplitterColour = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.splitContainer3.SplitterDistance = 71;
            this.splitContainer3.SplitterWidth = 12;
            this.splitContainer3.TabIndex = 0;
            // 
            // PnlToolBar
            // 
            this.PnlToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.PnlToolBar.Controls.Add(this.BtnSettings);
            this.PnlToolBar.Controls.Add(this.BtnSearch);
            this.PnlToolBar.Controls.Add(this.BtnAbout);
            this.PnlToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlToolBar.Location = new System.Drawing.Point(0, 0);
            this.PnlToolBar.Margin = new System.Windows.Forms.Padding(4);
            this.PnlToolBar.Name = "PnlToolBar";
            this.PnlToolBar.Size = new System.Drawing.Size(848, 71);
            this.PnlToolBar.TabIndex = 0;
            // 
            // BtnSettings
            // 
            this.BtnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSettings.FlatAppearance.BorderSize = 0;
            this.BtnSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("BtnSettings.Image")));
            this.BtnSettings.Location = new System.Drawing.Point(736, 11);
            this.BtnSettings.Margin = new System.Windows.Forms.Padding(4);
            this.BtnSettings.Name = "BtnSettings";
            this.BtnSettings.Size = new System.Drawing.Size(48, 48);
            this.BtnSettings.TabIndex = 6;
            this.BtnSettings.UseVisualStyleBackColor = true;
            this.BtnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
            // 
            // BtnSearch
            // 
            this.BtnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSearch.Enabled = false;
            this.BtnSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.BtnSearch.FlatAppearance.BorderSize = 0;
            this.BtnSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSearch.Image = ((System.Drawing.Image)(resources.GetObject("BtnSearch.Image")));
            this.BtnSearch.Location = new System.Drawing.Point(8, 11);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(48, 48);
            this.BtnSearch.TabIndex = 5;
            this.BtnSearch.UseVisualStyleBackColor = true;
            this.BtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // BtnAbout
            // 
            this.BtnAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnAbout.FlatAppearance.BorderSize = 0;
            this.BtnAbout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnAbout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnAbout.Image = ((System.Drawing.Image)(resources.GetObject("BtnAbout.Image")));
            this.BtnAbout.Location = new System.Drawing.Point(792, 11);
            this.BtnAbout.Margin = new System.Windows.Forms.Padding(4);
            this.BtnAbout.Name = "BtnAbout";
            this.BtnAbout.Size = new System.Drawing.Size(48, 48);
            this.BtnAbout.TabIndex = 0;
            this.BtnAbout.UseVisualStyleBackColor = true;
            this.BtnAbout.Click += new System.EventHandler(this.BtnAbout_Click);
            // 
            // TvwView
            // 
            this.TvwView.AutomaticallyResize = false;
            this.TvwView.BackColor = System.Drawing.Color.Transparent;
            this.TvwView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TvwView.GridColour = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.TvwView.GridLines = true;
            this.TvwView.GridThickness = 2F;
            this.TvwView.HeaderHeight = 30;
            this.TvwView.HotTracking = false;
            this.TvwView.Location = new System.Drawing.Point(0, 80);
            this.TvwView.Name = "TvwView";
            this.TvwView.OwnerDraw = true;
            this.TvwView.RowEvenColour = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.TvwView.RowHeight = 45;
            this.TvwView.RowHoveredColour = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.TvwView.RowOddColour = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.TvwView.Size = new System.Drawing.Size(848, 607);
            this.TvwView.TabIndex = 2;
            this.TvwView.ColumnDraw += new AlneNex.Controls.TableView.DrawColumnEventHandler(this.TvwView_ColumnDraw);
            this.TvwView.RowDraw += new AlneNex.Controls.TableView.DrawRowEventHandler(this.TvwView_RowDraw);
            this.TvwView.HeaderDraw += new AlneNex.Controls.TableView.DrawHeaderEventHandler(this.TvwView_HeaderDraw);
            // 
            // HdrGame
            // 
            this.HdrGame.BackColor = System.Drawing.Color.Transparent;
            this.HdrGame.Dock = System.Windows.Forms.DockStyle.Top;
            this.HdrGame.Location = new System.Drawing.Point(0, 0);
            this.HdrGame.Name = "HdrGame";
            this.HdrGame.OwnerDraw = true;
            this.HdrGame.Size = new System.Drawing.Size(848, 80);
            this.HdrGame.TabIndex = 1;
            this.HdrGame.DrawColumn += new AlneNex.Controls.Header.DrawColumnEventHandler(this.HdrGame_DrawColumn);
            this.HdrGame.DrawTitle += new AlneNex.Controls.Header.DrawTitleEventHandler(this.HdrGame_DrawTitle);
            // 
            // PbsCategories
            // 
            this.PbsCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PbsCategories.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.PbsCategories.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.PbsCategories.Gap = 10;
            this.PbsCategories.Location = new System.Drawing.Point(12, 12);
            this.PbsCategories.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PbsCategories.MinimumButtonWidth = 50;
            this.PbsCategories.Name = "PbsCategories";
            this.PbsCategories.OwnerDraw = true;
            this.PbsCategories.Padding = new System.Windows.Forms.Padding(9);
            this.PbsCategories.Size = new System.Drawing.Size(1160, 49);
            this.PbsCategories.TabIndex = 3;
            this.PbsCategories.DrawItem += new AlneNex.Controls.PushButtonScrollablePanel.DrawItemEventHandler(this.PbsCategories_DrawItem);
            this.PbsCategories.PushButtonStateChanged += new AlneNex.Controls.PushButtonScrollablePanel.PushButtonStateChangedEventHandler(this.PbsCategories_PushButtonStateChanged);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.ClientSize = new System.Drawing.Size(1184, 861);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.PbsCategories);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(1200, 900);
            this.Name = "FrmMain";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.PnlToolBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private AlneNex.Controls.SplitContainerEx splitContainer2;
        private System.Windows.Forms.Panel PnlToolBar;
        private System.Windows.Forms.Button BtnAbout;
        private AlneNex.Controls.SplitContainerEx splitContainer3;
        private System.Windows.Forms.ContextMenuStrip CmsFile;
        private System.Windows.Forms.Button BtnSearch;
        private AlneNex.Controls.PushButtonScrollablePanel PbsCategories;
        private AlneNex.Controls.TreeView TrvRoms;
        private AlneNex.Controls.Header HdrGame;
        internal AlneNex.Controls.TableView TvwView;
        private System.Windows.Forms.Button BtnSettings;
    }
}
