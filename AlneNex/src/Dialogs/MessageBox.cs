/*
 * A dark-themed modal dialog used in place of the standard message box. Each Show overload records
 * the text, caption, buttons and icon, plays a beep and opens the form with ShowDialog. On Load
 * the form sizes itself to the measured text, moves the label right when an icon is shown, and
 * positions only the chosen buttons. Paint draws the system icon at the top left. An optional
 * one-second timer counts down on the OK button and then closes the dialog. A button click stops
 * the timer and closes the form; ShowDialog then returns that button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace Dialogs
{
    public class MessageBox : Form
    {
        /// <summary>
        /// Plays a system sound through user32; the argument selects which sound.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool MessageBeep(uint type);

        public MessageBox()
        {
            InitializeComponent();
            mGap = 10;
            // Read after InitializeComponent so it picks up the designer's button height, 28 px.
            // Load uses it for both the bottom margin and the button offset.
            mButtonHeight = BtnOk.Height;
            mMinimumWidth = 150;
            ProposedMaximumWidth = 600;
        }

        private MessageBoxIcon mIcon = MessageBoxIcon.None;
 
        /// <summary>
        /// Caps the wrapping width when the message is measured; longer text wraps onto more lines
        /// instead of widening the form.
        /// </summary>
        private int ProposedMaximumWidth = 0;

        private int mMinimumWidth;
        private int mGap;
        private int mButtonHeight;
        private string mText;
        private MessageBoxButtons mButtons;
        private string mCaption;
        private int mSeconds;

        /// <summary>
        /// Caption stays null and the icon None. Buttons keep their current value, which on a new
        /// instance is OK, the enum's zero value.
        /// </summary>
        public DialogResult Show(string text)
        {
            mText = text;
            MessageBox.MessageBeep(0);
            return ShowDialog();
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon Icon, int Seconds)
        {
            mText = text;
            mCaption = caption;
            mButtons = buttons;
            mIcon = Icon;
            mSeconds = Seconds;

            // Trace for Seconds=3: the button first reads "3 Sec". Ticks show 3, 2 and 1 while
            // counting down to 0, and the fourth tick closes the form about four seconds after it
            // opens. A value of 0 or less starts no countdown.
            if (mSeconds > 0)
            {
                BtnOk.Text = mSeconds.ToString() + " Sec";
                timer1.Interval = 1000;
                timer1.Enabled = true;
                timer1.Start();
            }
            MessageBox.MessageBeep(30);

            return ShowDialog();
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            mText = text;
            mCaption = caption;
            mButtons = buttons;
            mIcon = MessageBoxIcon.None;
            MessageBox.MessageBeep(30);
            return ShowDialog();
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon Icon)
        {
            mText = text;
            mCaption = caption;
            mButtons = buttons;
            mIcon = Icon;
            MessageBox.MessageBeep(30);
            return ShowDialog();
        }

        #region Form Events

        private void MessageBox_Load(object sender, EventArgs e)
        {
            // Frame sizes are taken before any resizing, so the form size can be derived from the
            // client area wanted.
            int HeightBorder = this.Height - this.ClientRectangle.Height;
            int WidthBorder = this.Width - this.ClientRectangle.Width;

            this.Text = mCaption;
            LblMessage.Text = mText;

            // Measuring is limited to ProposedMaximumWidth with word wrap, so the returned height
            // grows with the number of wrapped lines.
            Size MessageSize = System.Windows.Forms.TextRenderer.MeasureText(mText, this.Font, new Size(ProposedMaximumWidth, int.MaxValue), TextFormatFlags.WordBreak);

            if (mIcon != MessageBoxIcon.None)
            {
                // LblMessage.Left is still the designer's 10 here. Order matters: it becomes 50
                // only afterwards. For a 200x13 message and a 16 px frame, width = max(150,
                // 60+200+20+16) = 296.
                this.Width = Math.Max(mMinimumWidth, 60 + MessageSize.Width + LblMessage.Left * 2 + WidthBorder);
                LblMessage.Left = 50;

                LblMessage.Width = MessageSize.Width;
                LblMessage.Height = MessageSize.Height;

                // The client area ends two button heights below the label, which leaves room for
                // the buttons with a 14 px margin under them.
                this.Height = LblMessage.Bottom + mButtonHeight * 2 + HeightBorder;

            }
            else
            {
                // For a 200x13 message and a 16 px frame, width = max(150, 200+20+16) = 236.
                this.Width = Math.Max(mMinimumWidth, MessageSize.Width + LblMessage.Left * 2 + WidthBorder);
                LblMessage.Width = MessageSize.Width;
                LblMessage.Height = MessageSize.Height;

                this.Height = LblMessage.Bottom + mButtonHeight * 2 + HeightBorder;
            }

            // Buttons are right-aligned. The gap from the right edge and between buttons is
            // LblMessage.Left, which is 50 with an icon and 10 without. Each button's top is the
            // client height minus its height minus half a button height. Other button sets leave
            // all buttons hidden.
            switch (mButtons)
            {
                case MessageBoxButtons.OK:
                    BtnOk.Location = new Point(this.ClientRectangle.Width - BtnOk.Width - LblMessage.Left, this.ClientRectangle.Height - (BtnOk.Height + (int)(mButtonHeight * 0.5f)));
                    BtnOk.Visible = true;
                    break;
                case MessageBoxButtons.OKCancel:
                    BtnCancel.Location = new Point(this.ClientRectangle.Width - BtnCancel.Width - LblMessage.Left, this.ClientRectangle.Height - (BtnOk.Height + (int)(mButtonHeight * 0.5f)));
                    BtnCancel.Visible = true;
                    BtnOk.Location = new Point(BtnCancel.Location.X - BtnOk.Width - LblMessage.Left, this.ClientRectangle.Height - (BtnNo.Height + (int)(mButtonHeight * 0.5f)));
                    BtnOk.Visible = true;
                    break;

                case MessageBoxButtons.YesNo:
                    BtnNo.Location = new Point(this.ClientRectangle.Width - BtnNo.Width - LblMessage.Left, this.ClientRectangle.Height - (BtnNo.Height + (int)(mButtonHeight * 0.5f)));
                    BtnNo.Visible = true;
                    BtnYes.Location = new Point(BtnNo.Location.X - BtnYes.Width - LblMessage.Left, this.ClientRectangle.Height - (BtnYes.Height + (int)(mButtonHeight * 0.5f)));
                    BtnYes.Visible = true;
                    break;
            }
        }

        private void MessageBox_Paint(object sender, PaintEventArgs e)
        {
            if (this.mIcon != MessageBoxIcon.None)
            {
                // MessageBoxIcon aliases share values. Error, Hand and Stop are one value and draw
                // the Hand icon. Warning equals Exclamation, and Information equals Asterisk.
                if (mIcon == MessageBoxIcon.Error || mIcon == MessageBoxIcon.Error) e.Graphics.DrawIcon(SystemIcons.Hand, 10, 10);
                else if (mIcon == MessageBoxIcon.Question) e.Graphics.DrawIcon(SystemIcons.Question, 10, 10);
                else if (mIcon == MessageBoxIcon.Exclamation || mIcon == MessageBoxIcon.Stop) e.Graphics.DrawIcon(SystemIcons.Exclamation, 10, 10);
                else if (mIcon == MessageBoxIcon.Asterisk || mIcon == MessageBoxIcon.Asterisk) e.Graphics.DrawIcon(SystemIcons.Asterisk, 10, 10);
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Stopping the timer first keeps a countdown from ticking after the dialog closes. The
            // clicked button's DialogResult becomes the value Show returns.
            timer1.Stop();
            this.Close();
        }
        #endregion

        #region Timer

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The count is shown before it is decremented, so the label never reads "0 Sec"; the
            // tick that finds 0 closes the form.
            if (mSeconds == 0)
            {
                timer1.Stop();
                timer1.Enabled = false;
                this.Close();
            }
            else
            {
                BtnOk.Text = mSeconds.ToString() + " Sec";
                mSeconds--;
            }
        }
        #endregion

        /// <summary>
        /// All four buttons start hidden and share Button_Clicked, and each carries the
        /// DialogResult that Show returns when it is clicked. The timer is owned by components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnYes = new System.Windows.Forms.Button();
            this.BtnNo = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.LblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnOk.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.FlatAppearance.BorderSize = 0;
            this.BtnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnOk.ForeColor = System.Drawing.Color.White;
            this.BtnOk.Location = new System.Drawing.Point(9, 53);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(87, 28);
            this.BtnOk.TabIndex = 0;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = false;
            this.BtnOk.Visible = false;
            this.BtnOk.Click += new System.EventHandler(this.Button_Clicked);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnCancel.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatAppearance.BorderSize = 0;
            this.BtnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancel.ForeColor = System.Drawing.Color.White;
            this.BtnCancel.Location = new System.Drawing.Point(102, 53);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(87, 28);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = false;
            this.BtnCancel.Visible = false;
            this.BtnCancel.Click += new System.EventHandler(this.Button_Clicked);
            // 
            // BtnYes
            // 
            this.BtnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnYes.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnYes.FlatAppearance.BorderSize = 0;
            this.BtnYes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnYes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnYes.ForeColor = System.Drawing.Color.White;
            this.BtnYes.Location = new System.Drawing.Point(288, 53);
            this.BtnYes.Name = "BtnYes";
            this.BtnYes.Size = new System.Drawing.Size(87, 28);
            this.BtnYes.TabIndex = 2;
            this.BtnYes.Text = "YES";
            this.BtnYes.UseVisualStyleBackColor = false;
            this.BtnYes.Visible = false;
            this.BtnYes.Click += new System.EventHandler(this.Button_Clicked);
            // 
            // BtnNo
            // 
            this.BtnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnNo.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.BtnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.BtnNo.FlatAppearance.BorderSize = 0;
            this.BtnNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnNo.ForeColor = System.Drawing.Color.White;
            this.BtnNo.Location = new System.Drawing.Point(195, 53);
            this.BtnNo.Name = "BtnNo";
            this.BtnNo.Size = new System.Drawing.Size(87, 28);
            this.BtnNo.TabIndex = 3;
            this.BtnNo.Text = "NO";
            this.BtnNo.UseVisualStyleBackColor = false;
            this.BtnNo.Visible = false;
            this.BtnNo.Click += new System.EventHandler(this.Button_Clicked);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LblMessage
            // 
            this.LblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMessage.BackColor = System.Drawing.Color.Transparent;
            this.LblMessage.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMessage.ForeColor = System.Drawing.Color.White;
            this.LblMessage.Location = new System.Drawing.Point(10, 12);
            this.LblMessage.Name = "LblMessage";
            this.LblMessage.Size = new System.Drawing.Size(365, 26);
            this.LblMessage.TabIndex = 5;
            this.LblMessage.Text = "label1";
            // 
            // MessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.ClientSize = new System.Drawing.Size(384, 92);
            this.Controls.Add(this.LblMessage);
            this.Controls.Add(this.BtnNo);
            this.Controls.Add(this.BtnYes);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBox";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MessageBox";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MessageBox_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageBox_Paint);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it also releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnYes;
        private System.Windows.Forms.Button BtnNo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label LblMessage;
        private System.ComponentModel.IContainer components = null;
    }
}
