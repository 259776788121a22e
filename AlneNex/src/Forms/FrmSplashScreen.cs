/*
 * A start screen that closes itself by one of two routes. In the first, timer1 is started by the
 * Shown handler and ticks after 2000 ms. In the second, a click lands on the form or on a label.
 * Both routes end in Close.
 */
using System;
using System.Windows.Forms;

namespace Forms
{
    /// <summary>
    /// Borderless start screen with the program's name and version. FrmMain_Shown opens it
    /// modally; it closes itself when the timer ticks, or at once on a click.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        public FrmSplashScreen(FrmMain owner)
        {
            InitializeComponent();
            // The main window owns the splash, so the splash stays above it while shown.
            this.Owner = owner;

            LblName.Text = Global.AppName;
            LblVersion.Text = Global.AppVersion;
        }

        #region Form Events

        /// <summary>
        /// The timer starts once the splash is on screen, so it is seen for the full interval.
        /// </summary>
        private void FrmSplashScreen_Shown(object sender, EventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// A click on the form or on either label closes the splash early.
        /// </summary>
        private void Splash_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Timer

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped first, so a further tick cannot call Close again while the form is closing.
            timer1.Stop();
            this.Close();
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LblName = new System.Windows.Forms.Label();
            this.LblVersion = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // LblName
            // 
            this.LblName.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblName.ForeColor = System.Drawing.Color.White;
            this.LblName.Location = new System.Drawing.Point(0, 60);
            this.LblName.Name = "LblName";
            this.LblName.Size = new System.Drawing.Size(480, 50);
            this.LblName.TabIndex = 0;
            this.LblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblName.Click += new System.EventHandler(this.Splash_Click);
            // 
            // LblVersion
            // 
            this.LblVersion.ForeColor = System.Drawing.Color.White;
            this.LblVersion.Location = new System.Drawing.Point(0, 120);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(480, 30);
            this.LblVersion.TabIndex = 1;
            this.LblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblVersion.Click += new System.EventHandler(this.Splash_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.ClientSize = new System.Drawing.Size(480, 220);
            this.Controls.Add(this.LblVersion);
            this.Controls.Add(this.LblName);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSplashScreen";
            this.Click += new System.EventHandler(this.Splash_Click);
            this.Shown += new System.EventHandler(this.FrmSplashScreen_Shown);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes timer1, which InitializeComponent added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label LblName;
        private System.Windows.Forms.Label LblVersion;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Created in InitializeComponent and null until then, which the check in Dispose allows
        /// for.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
