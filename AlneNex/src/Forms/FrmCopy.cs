using System;
using System.IO;
using System.Windows.Forms;
using Infrastructure.TreeView;

namespace Forms
{
    /// <summary>
    /// Copies a zip the user holds into a folder the user picks, and says when it is done or why
    /// it failed.
    /// </summary>
    public class FrmCopy : Form
    {
        public FrmCopy(FileNode node)
        {
            InitializeComponent();
            mNode = node;

            this.Text = string.Format("Copy [{0}]", node.Text);
            LblFile.Text = node.FullName;
        }

        private FileNode mNode;

        #region Form Events

        /// <summary>
        /// The form closes once the copy is done; after a failure it stays open for another try.
        /// </summary>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            Dialogs.FolderSelectDialog dialog = new Dialogs.FolderSelectDialog();
            dialog.Title = "Copy to Folder";
            dialog.InitialDirectory = Path.GetDirectoryName(mNode.FullName);

            if (dialog.ShowDialog(this.Handle))
            {
                using (Dialogs.MessageBox message = new Dialogs.MessageBox())
                {
                    try
                    {
                        CopyTo(dialog.FileName);
                        message.Show(string.Format("{0} has been copied to {1}.", mNode.Text, dialog.FileName), "Copy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    catch (Exception exception)
                    {
                        message.Show(exception.Message, "Copy failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A file of the same name already in the folder is not overwritten; the copy fails instead.
        /// </summary>
        private void CopyTo(string folder)
        {
            File.Copy(mNode.FullName, Path.Combine(folder, Path.GetFileName(mNode.FullName)), false);
        }

        private void InitializeComponent()
        {
            this.LblFile = new System.Windows.Forms.Label();
            this.BtnCopy = new System.Windows.Forms.Button();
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
            // BtnCopy
            // 
            this.BtnCopy.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCopy.FlatAppearance.BorderSize = 0;
            this.BtnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCopy.ForeColor = System.Drawing.Color.White;
            this.BtnCopy.Location = new System.Drawing.Point(210, 62);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(87, 28);
            this.BtnCopy.TabIndex = 1;
            this.BtnCopy.Text = "Copy to...";
            this.BtnCopy.UseVisualStyleBackColor = false;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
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
            // FrmCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(400, 102);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnCopy);
            this.Controls.Add(this.LblFile);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCopy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblFile;
        private System.Windows.Forms.Button BtnCopy;
        private System.Windows.Forms.Button BtnCancel;
    }
}
