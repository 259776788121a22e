using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Infrastructure.TreeView;

namespace Forms
{
    /// <summary>
    /// Writes a file the user holds into a folder the user picks, and says when it is done or
    /// why it failed. An entry of a zip (its parent node is the zip) comes out of the parent's
    /// zip, because the entry has no path of its own; a loose file is copied.
    /// </summary>
    public class FrmExtract : Form
    {
        public FrmExtract(FileNode node) : this(node, "Extract", "extracted") { }

        /// <summary>
        /// FrmCopy is this form under its own words: a zip has no zip as its parent, so it is copied whole.
        /// </summary>
        protected FrmExtract(FileNode node, string action, string actionDone)
        {
            InitializeComponent();
            mNode = node;
            mAction = action;
            mActionDone = actionDone;

            // The same rule as FrmMain's TrvRoms_DrawNode tells an entry from a loose file.
            FileNode parentNode = node.Parent as FileNode;
            if (parentNode != null && parentNode.FileType == FileTypes.ZIP)
                mZipNode = parentNode;

            this.Text = string.Format("{0} [{1}]", action, node.Text);
            BtnExtract.Text = action + " to...";
            LblFile.Text = (mZipNode != null) ? string.Format("{0} in {1}", node.Text, mZipNode.FullName) : node.FullName;
        }

        private FileNode mNode;
        private FileNode mZipNode;
        private string mAction;
        private string mActionDone;

        #region Form Events

        /// <summary>
        /// The form closes once the file is written; after a failure it stays open for another try.
        /// </summary>
        private void BtnExtract_Click(object sender, EventArgs e)
        {
            Dialogs.FolderSelectDialog dialog = new Dialogs.FolderSelectDialog();
            dialog.Title = mAction + " to Folder";
            dialog.InitialDirectory = Path.GetDirectoryName((mZipNode ?? mNode).FullName);

            if (dialog.ShowDialog(this.Handle))
            {
                using (Dialogs.MessageBox message = new Dialogs.MessageBox())
                {
                    try
                    {
                        ExtractTo(dialog.FileName);
                        message.Show(string.Format("{0} has been {1} to {2}.", mNode.Text, mActionDone, dialog.FileName), mAction, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    catch (Exception exception)
                    {
                        message.Show(exception.Message, mAction + " failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A file of the same name already in the folder is not overwritten; the write fails
        /// instead. The scan records an entry by its name only, so the first entry of that name
        /// in the zip is taken.
        /// </summary>
        protected void ExtractTo(string folder)
        {
            if (mZipNode == null)
            {
                File.Copy(mNode.FullName, Path.Combine(folder, Path.GetFileName(mNode.FullName)), false);
                return;
            }

            using (FileStream stream = new FileStream(mZipNode.FullName, FileMode.Open, FileAccess.Read))
            using (ZipArchive archive = new ZipArchive(stream))
            {
                ZipArchiveEntry entry = archive.Entries.FirstOrDefault(F => F.Name == mNode.Text);
                if (entry == null)
                    throw new FileNotFoundException(string.Format("{0} is not in {1}.", mNode.Text, mZipNode.FullName));

                using (Stream source = entry.Open())
                using (FileStream destination = new FileStream(Path.Combine(folder, entry.Name), FileMode.CreateNew))
                    source.CopyTo(destination);
            }
        }

        private void InitializeComponent()
        {
            this.LblFile = new System.Windows.Forms.Label();
            this.BtnExtract = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblFile
            // 
            this.LblFile.AutoEllipsis = true;
            this.LblFile.ForeColor = System.Drawing.Color.White;
            this.LblFile.Location = new System.Drawing.Point(10, 12);
            this.LblFile.Name = "LblFile";
            this.LblFile.Size = new System.Drawing.Size(380, 40);
            this.LblFile.TabIndex = 0;
            // 
            // BtnExtract
            // 
            this.BtnExtract.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnExtract.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnExtract.FlatAppearance.BorderSize = 0;
            this.BtnExtract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnExtract.ForeColor = System.Drawing.Color.White;
            this.BtnExtract.Location = new System.Drawing.Point(210, 62);
            this.BtnExtract.Name = "BtnExtract";
            this.BtnExtract.Size = new System.Drawing.Size(87, 28);
            this.BtnExtract.TabIndex = 1;
            this.BtnExtract.Text = "Extract to...";
            this.BtnExtract.UseVisualStyleBackColor = false;
            this.BtnExtract.Click += new System.EventHandler(this.BtnExtract_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatAppearance.BorderSize = 0;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancel.ForeColor = System.Drawing.Color.White;
            this.BtnCancel.Location = new System.Drawing.Point(303, 62);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(87, 28);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = false;
            // 
            // FrmExtract
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(400, 102);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnExtract);
            this.Controls.Add(this.LblFile);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExtract";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblFile;
        private System.Windows.Forms.Button BtnExtract;
        private System.Windows.Forms.Button BtnCancel;
    }
}
