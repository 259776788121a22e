/*
 * The about dialog's constructor fills its two labels from Global once InitializeComponent has
 * built the controls.
 */
using System.Windows.Forms;

namespace Forms
{
    /// <summary>
    /// Shows the program's name and version; the Close button carries DialogResult.OK, so it closes
    /// the form without a handler.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            // Must come first, because the labels are created here and are null before it.
            InitializeComponent();

            LblName.Text = Global.AppName;
            LblVersion.Text = Global.AppVersion;
        }

        private void InitializeComponent()
        {
            this.LblName = new System.Windows.Forms.Label();
            this.LblVersion = new System.Windows.Forms.Label();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblName
            // 
            this.LblName.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblName.ForeColor = System.Drawing.Color.White;
            this.LblName.Location = new System.Drawing.Point(10, 20);
            this.LblName.Name = "LblName";
            this.LblName.Size = new System.Drawing.Size(340, 34);
            this.LblName.TabIndex = 0;
            this.LblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblVersion
            // 
            this.LblVersion.ForeColor = System.Drawing.Color.White;
            this.LblVersion.Location = new System.Drawing.Point(10, 58);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(340, 24);
            this.LblVersion.TabIndex = 1;
            this.LblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnClose
            // 
            this.BtnClose.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnClose.FlatAppearance.BorderSize = 0;
            this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnClose.ForeColor = System.Drawing.Color.White;
            this.BtnClose.Location = new System.Drawing.Point(263, 100);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(87, 28);
            this.BtnClose.TabIndex = 2;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = false;
            // 
            // FrmAbout
            // 
            this.AcceptButton = this.BtnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.LblVersion);
            this.Controls.Add(this.LblName);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblName;
        private System.Windows.Forms.Label LblVersion;
        private System.Windows.Forms.Button BtnClose;
    }
}
