namespace Updater
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.LblTitle = new System.Windows.Forms.Label();
            this.TimProgress = new System.Windows.Forms.Timer(this.components);
            this.PbrFile = new AlneNex.Controls.CircleProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Location = new System.Drawing.Point(337, 269);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(420, 35);
            this.LblTitle.TabIndex = 4;
            this.LblTitle.Text = "label1";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TimProgress
            // 
            this.TimProgress.Interval = 1;
            // 
            // PbrFile
            // 
            this.PbrFile.BackColor = System.Drawing.Color.Black;
            this.PbrFile.BarThickness = ((byte)(20));
            this.PbrFile.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PbrFile.ForeColor = System.Drawing.Color.White;
            this.PbrFile.Gap = ((byte)(10));
            this.PbrFile.InnerProgressBackgroundColour = System.Drawing.Color.DarkRed;
            this.PbrFile.InnerProgressBarColour = System.Drawing.Color.Red;
            this.PbrFile.InnerProgressMaximum = ((long)(100));
            this.PbrFile.InnerProgressRailColour = System.Drawing.Color.Red;
            this.PbrFile.InnerProgressValue = ((long)(0));
            this.PbrFile.Location = new System.Drawing.Point(56, 75);
            this.PbrFile.Margin = new System.Windows.Forms.Padding(9);
            this.PbrFile.Name = "PbrFile";
            this.PbrFile.OuterProgressBackgroundColour = System.Drawing.Color.DarkBlue;
            this.PbrFile.OuterProgressBarColour = System.Drawing.Color.DeepSkyBlue;
            this.PbrFile.OuterProgressMaximum = ((long)(100));
            this.PbrFile.OuterProgressRailColour = System.Drawing.Color.Blue;
            this.PbrFile.OuterProgressValue = ((long)(0));
            this.PbrFile.Padding = new System.Windows.Forms.Padding(5);
            this.PbrFile.RailThickness = ((byte)(4));
            this.PbrFile.Size = new System.Drawing.Size(250, 250);
            this.PbrFile.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(337, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(420, 170);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.PbrFile);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Timer TimProgress;
        private AlneNex.Controls.CircleProgressBar PbrFile;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
