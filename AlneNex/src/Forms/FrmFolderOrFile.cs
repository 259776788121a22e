/*
 * A chooser with two buttons that forwards the user's choice to the FrmMain it was given. The
 * owner is stored at construction, and each button's click handler calls back into it with this
 * form as the argument.
 */
using System;
using System.Windows.Forms;

namespace Forms
{
    /// <summary>
    /// Asks whether to scan a folder or a single file. Each choice hands the scan to the owner,
    /// whose Folder_Click and File_Click hide and close this form themselves.
    /// </summary>
    public class FrmFolderOrFile : Form
    {
        public FrmFolderOrFile(FrmMain owner)
        {
            InitializeComponent();
            mOwner = owner;
        }

        /// <summary>
        /// Set once in the constructor and dereferenced by both click handlers.
        /// </summary>
        private FrmMain mOwner;

        #region Form Events

        private void BtnFolder_Click(object sender, EventArgs e)
        {
            mOwner.Folder_Click(this);
        }

        private void BtnFile_Click(object sender, EventArgs e)
        {
            mOwner.File_Click(this);
        }
        #endregion

        private void InitializeComponent()
        {
            this.LblMessage = new System.Windows.Forms.Label();
            this.BtnFolder = new System.Windows.Forms.Button();
            this.BtnFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblMessage
            // 
            this.LblMessage.ForeColor = System.Drawing.Color.White;
            this.LblMessage.Location = new System.Drawing.Point(10, 12);
            this.LblMessage.Name = "LblMessage";
            this.LblMessage.Size = new System.Drawing.Size(280, 40);
            this.LblMessage.TabIndex = 0;
            this.LblMessage.Text = "Search a folder, or a single file, for roms.";
            // 
            // BtnFolder
            // 
            this.BtnFolder.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnFolder.FlatAppearance.BorderSize = 0;
            this.BtnFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnFolder.ForeColor = System.Drawing.Color.White;
            this.BtnFolder.Location = new System.Drawing.Point(110, 62);
            this.BtnFolder.Name = "BtnFolder";
            this.BtnFolder.Size = new System.Drawing.Size(87, 28);
            this.BtnFolder.TabIndex = 1;
            this.BtnFolder.Text = "Folder";
            this.BtnFolder.UseVisualStyleBackColor = false;
            this.BtnFolder.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // BtnFile
            // 
            this.BtnFile.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnFile.FlatAppearance.BorderSize = 0;
            this.BtnFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnFile.ForeColor = System.Drawing.Color.White;
            this.BtnFile.Location = new System.Drawing.Point(203, 62);
            this.BtnFile.Name = "BtnFile";
            this.BtnFile.Size = new System.Drawing.Size(87, 28);
            this.BtnFile.TabIndex = 2;
            this.BtnFile.Text = "File";
            this.BtnFile.UseVisualStyleBackColor = false;
            this.BtnFile.Click += new System.EventHandler(this.BtnFile_Click);
            // 
            // FrmFolderOrFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.ClientSize = new System.Drawing.Size(300, 102);
            this.Controls.Add(this.BtnFile);
            this.Controls.Add(this.BtnFolder);
            this.Controls.Add(this.LblMessage);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFolderOrFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblMessage;
        private System.Windows.Forms.Button BtnFolder;
        private System.Windows.Forms.Button BtnFile;
    }
}
