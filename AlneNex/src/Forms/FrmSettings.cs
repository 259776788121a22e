/*
 * Settings dialog for the rom table's grid. The constructor fills the thickness list with 1 to 5.
 * Load shows the stored row and only then wires the change handlers. Each later change reads the
 * row again and saves a clone with the new values. The owner's TvwView gets the new values only if
 * that update succeeds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ToggleSwitchApp.Controls._ToggleSwitch;

namespace Forms
{
    /// <summary>
    /// Grid lines on or off and their thickness for the rom table. Each change is saved to the
    /// settings row and applied to the owner's TvwView at once, as FrmMain_Shown applies them at
    /// start.
    /// </summary>
    public class FrmSettings : Form
    {
        public FrmSettings(FrmMain owner)
        {
            InitializeComponent();
            mOwner = owner;

            // Each item's ID and text are the same number, so the ID can be compared with the
            // stored TableThickness and cast to a byte.
            for (int thickness = 1; thickness <= 5; thickness++)
                CboThickness.Items.Add(new ComboBoxItem(thickness, thickness.ToString()));
        }

        private FrmMain mOwner;

        #region Form Events

        /// <summary>
        /// The change handlers are wired only after the stored values are shown, so showing them
        /// saves nothing.
        /// </summary>
        private void FrmSettings_Load(object sender, EventArgs e)
        {
            // With no settings row, the controls keep their designer defaults but are still wired
            // below.
            Database.User.SettingItem setting = Database.User.Settings.Find();
            if (setting != null)
            {
                // Any nonzero TableLines turns the toggle on.
                TglGridLines.State = Convert.ToBoolean(setting.TableLines) ? ToggleState.On : ToggleState.Off;
                // A stored thickness outside 1 to 5 matches no item, so FirstOrDefault gives null
                // and nothing is selected.
                CboThickness.SelectedItem = CboThickness.Items.Cast<ComboBoxItem>().FirstOrDefault(F => F.ID == setting.TableThickness);
            }

            TglGridLines.StateChanged += Setting_Changed;
            CboThickness.SelectedIndexChanged += Setting_Changed;
        }

        /// <summary>
        /// The other fields of the row are carried over. A stored thickness that is not in the
        /// list stays as it is until one is picked.
        /// </summary>
        private void Setting_Changed(object sender, EventArgs e)
        {
            // Without a row nothing is saved and the table is left as it is.
            Database.User.SettingItem setting = Database.User.Settings.Find();
            if (setting != null)
            {
                ComboBoxItem item = CboThickness.SelectedItem as ComboBoxItem;
                // On is stored as 1 and Off as 0.
                byte tableLines = (byte)(TglGridLines.State == ToggleState.On ? 1 : 0);
                byte tableThickness = (item != null) ? (byte)item.ID : setting.TableThickness;

                // When Update returns false, the owner's table keeps its previous grid settings.
                if (Database.User.Settings.Update(setting.Clone(tableLines, tableThickness, setting.TableColour, setting.DefaultCategory, setting.ExpandCategories)))
                {
                    // Both setters repaint the table.
                    mOwner.TvwView.GridThickness = tableThickness;
                    mOwner.TvwView.GridLines = Convert.ToBoolean(tableLines);
                }
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.LblGridLines = new System.Windows.Forms.Label();
            this.TglGridLines = new AlneNex.Controls.ToggleSwitch();
            this.LblThickness = new System.Windows.Forms.Label();
            this.CboThickness = new System.Windows.Forms.ComboBox();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblGridLines
            // 
            this.LblGridLines.ForeColor = System.Drawing.Color.White;
            this.LblGridLines.Location = new System.Drawing.Point(10, 16);
            this.LblGridLines.Name = "LblGridLines";
            this.LblGridLines.Size = new System.Drawing.Size(150, 28);
            this.LblGridLines.TabIndex = 0;
            this.LblGridLines.Text = "Grid lines";
            this.LblGridLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TglGridLines
            // 
            this.TglGridLines.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TglGridLines.Location = new System.Drawing.Point(188, 16);
            this.TglGridLines.Name = "TglGridLines";
            this.TglGridLines.Size = new System.Drawing.Size(62, 28);
            this.TglGridLines.TabIndex = 1;
            // 
            // LblThickness
            // 
            this.LblThickness.ForeColor = System.Drawing.Color.White;
            this.LblThickness.Location = new System.Drawing.Point(10, 56);
            this.LblThickness.Name = "LblThickness";
            this.LblThickness.Size = new System.Drawing.Size(150, 28);
            this.LblThickness.TabIndex = 2;
            this.LblThickness.Text = "Grid thickness";
            this.LblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CboThickness
            // 
            this.CboThickness.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.CboThickness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboThickness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CboThickness.ForeColor = System.Drawing.Color.White;
            this.CboThickness.Location = new System.Drawing.Point(188, 59);
            this.CboThickness.Name = "CboThickness";
            this.CboThickness.Size = new System.Drawing.Size(62, 23);
            this.CboThickness.TabIndex = 3;
            // 
            // BtnClose
            // 
            this.BtnClose.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnClose.FlatAppearance.BorderSize = 0;
            this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnClose.ForeColor = System.Drawing.Color.White;
            this.BtnClose.Location = new System.Drawing.Point(163, 100);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(87, 28);
            this.BtnClose.TabIndex = 4;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = false;
            // 
            // FrmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(260, 140);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.CboThickness);
            this.Controls.Add(this.LblThickness);
            this.Controls.Add(this.TglGridLines);
            this.Controls.Add(this.LblGridLines);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.FrmSettings_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblGridLines;
        private AlneNex.Controls.ToggleSwitch TglGridLines;
        private System.Windows.Forms.Label LblThickness;
        private System.Windows.Forms.ComboBox CboThickness;
        private System.Windows.Forms.Button BtnClose;
    }
}
