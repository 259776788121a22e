/*
 * Lays out a horizontal strip of toggle buttons, drawn by the control itself, and adds a ScrollBar
 * docked at the bottom when the buttons are wider than the control. Adding a button, changing Gap
 * or MinimumButtonWidth, or resizing runs Calculate_HsbBar. That method sums the widths into
 * mButtonsWidth, sets the bar's range, then calls Calculate_PushButtons to place each button.
 * Scrolling reruns only the placement. Painting and hit testing both use the Location and Size
 * stored on each button by that placement. A left click toggles the button under the mouse and
 * raises PushButtonStateChanged, and in owner-draw mode DrawItem replaces the built-in renderer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._PushButtonScrollablePanel;
using AlneNex.Controls._ScrollBar;

namespace AlneNex.Controls
{
    public class PushButtonScrollablePanel : System.Windows.Forms.Control
    {
        /// <summary>
        /// Created in InitializeComponent and docked to the bottom; Calculate_HsbBar and
        /// Calculate_PushButtons read and write it, so it must exist before any layout runs.
        /// </summary>
        internal ScrollBar HsbBar;

        private bool mOwnerDraw;
        private PushButtonCollection mPushButtons;
        private int mGap;
        /// <summary>
        /// Lower bound on a button's width; both layout methods take the larger of this and the
        /// width measured for the button's text in the control's Font.
        /// </summary>
        private int mMinimumButtonWidth;

        /// <summary>
        /// Width of all buttons with their gaps and the padding, before scrolling.
        /// </summary>
        private int mButtonsWidth;

        #region Events

        public delegate void DrawItemEventHandler(object sender, _PushButtonScrollablePanel.DrawItemEventArgs e);
        [Category("Behavior"), Description("Occurs in owner-draw mode, when a push button needs to be drawn.")]
        public event DrawItemEventHandler DrawItem;

        protected virtual void OnDrawItem(_PushButtonScrollablePanel.DrawItemEventArgs e)
        {
            if (DrawItem != null)
                DrawItem(this, e);
        }

        public delegate void PushButtonStateChangedEventHandler(object sender, PushButtonStateChangedEventArgs e);
        [Category("Behavior"), Description("Event raised when a push button is pushed or released.")]
        public event PushButtonStateChangedEventHandler PushButtonStateChanged;

        protected virtual void OnPushButtonStateChanged(PushButtonStateChangedEventArgs e)
        {
            if (PushButtonStateChanged != null)
                PushButtonStateChanged(this, e);
        }
        #endregion

        public PushButtonScrollablePanel()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // Runs after the styles are set and creates HsbBar, which the Gap and
            // MinimumButtonWidth setters and OnResize reach through Calculate_HsbBar.
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Controls whether the system or the user paints the push buttons.
        /// </summary>
        [Category("Behavior"), Description("Controls whether the system or the user paints the push buttons.")]
        public bool OwnerDraw
        {
            get { return mOwnerDraw; }
            set
            {
                mOwnerDraw = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The space between two push buttons.
        /// </summary>
        [Category("Layout"), Description("The space between two push buttons.")]
        public int Gap
        {
            get { return mGap; }
            set
            {
                mGap = value;
                // A new gap changes the total width, so the bar range and every button position
                // are worked out again before the repaint.
                Calculate_HsbBar();
                Invalidate();
            }
        }

        /// <summary>
        /// The narrowest a push button gets; a longer text makes it wider.
        /// </summary>
        [Category("Layout"), Description("The narrowest a push button gets; a longer text makes it wider.")]
        public int MinimumButtonWidth
        {
            get { return mMinimumButtonWidth; }
            set
            {
                mMinimumButtonWidth = value;
                Calculate_HsbBar();
                Invalidate();
            }
        }

        /// <summary>
        /// True while any push button is pushed.
        /// </summary>
        [Browsable(false)]
        public bool IsPushed => mPushButtons != null && mPushButtons.Exists(pushbutton => pushbutton.IsPressed);

        #endregion

        public PushButtonCollection PushButtons
        {
            get
            {
                // Created on first access with this panel as owner; the Added handler is attached
                // only at that moment, so it is attached once.
                if (mPushButtons == null)
                {
                    mPushButtons = new PushButtonCollection(this);
                    mPushButtons.Added += new AlneNex.Controls._PushButtonScrollablePanel.CollectionBase.AddedEventHandler(PushButtons_Added);
                }

                return mPushButtons;
            }
        }

        private void PushButtons_Added(object sender, AddedEventArgs e)
        {
            // An added button widens the strip, so the bar range and placement are redone before
            // repainting.
            Calculate_HsbBar();
            Invalidate();
        }

        /// <summary>
        /// Sums the button widths and shows the bar when they are wider than the control. Maximum
        /// is the overflow: 28 buttons of 50 pixels with gaps of 10 and a padding of 9 give 1688
        /// pixels, so a width of 1160 scrolls by up to 528.
        /// </summary>
        private void Calculate_HsbBar()
        {
            // Starts from the left plus right padding; each button then adds its width and one
            // gap, and the extra gap counted after the last button is taken off once the loop
            // ends.
            mButtonsWidth = Padding.Horizontal;
            if (mPushButtons != null && mPushButtons.Count > 0)
            {
                foreach (PushButton pushbutton in mPushButtons)
                    mButtonsWidth += Math.Max(mMinimumButtonWidth, TextRenderer.MeasureText(pushbutton.Text, Font).Width) + mGap;

                mButtonsWidth -= mGap;
            }

            // On overflow the bar shows and scrolls up to the surplus; otherwise everything fits,
            // so the offset goes back to zero and the bar hides.
            if (mButtonsWidth > Width)
            {
                HsbBar.Maximum = mButtonsWidth - Width;
                HsbBar.Visible = true;
            }
            else
            {
                HsbBar.Value = 0;
                HsbBar.Visible = false;
            }

            // Placement runs last because it reads the new mButtonsWidth and HsbBar.Value.
            Calculate_PushButtons();
        }

        /// <summary>
        /// Places the buttons left to right, shifted left by the scroll value. While the bar shows,
        /// it takes the place of the bottom padding.
        /// </summary>
        private void Calculate_PushButtons()
        {
            if (mPushButtons != null && mPushButtons.Count > 0)
            {
                // Example: Height 60, Padding.Top 5, Padding.Bottom 5 and a bar 17 high give
                // buttons 60 - 5 - 17 = 38 high while the strip overflows, and 50 high when it
                // fits.
                int height = Height - Padding.Top - (mButtonsWidth > Width ? Math.Max(Padding.Bottom, HsbBar.Height) : Padding.Bottom);
                int x = Padding.Left - (int)HsbBar.Value;
                foreach (PushButton pushbutton in mPushButtons)
                {
                    pushbutton.Location = new Point(x, Padding.Top);
                    // Uses the same width formula as Calculate_HsbBar, so the summed width and the
                    // placed buttons agree; a change to one needs the same change in the other.
                    pushbutton.Size = new Size(Math.Max(mMinimumButtonWidth, TextRenderer.MeasureText(pushbutton.Text, Font).Width), height);
                    x += pushbutton.Width + mGap;
                }
            }
        }

        private void _PushButton_Draw(Graphics graphics, PushButton pushbutton, Rectangle bounds)
        {
            // Without owner draw a pushed button shows inverted colours.
            if (mOwnerDraw)
                OnDrawItem(new _PushButtonScrollablePanel.DrawItemEventArgs(graphics, pushbutton, bounds));
            else
            {
                PushButtonScrollablePanelRenderer.DrawBackground(graphics, pushbutton.IsPressed ? ForeColor : BackColor, bounds);
                PushButtonScrollablePanelRenderer.DrawBorder(graphics, ForeColor, new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1));
                PushButtonScrollablePanelRenderer.DrawText(graphics, pushbutton.Text, Font, pushbutton.IsPressed ? BackColor : ForeColor, bounds);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A left click toggles the button between pushed and default. It is repainted before
            // the event, as the handler may load for a while.
            PushButton pushbutton = HitTest(e.X, e.Y);
            // Only a left click that lands on a button acts; any other click does nothing beyond
            // the base handling.
            if (e.Button == MouseButtons.Left && pushbutton != null)
            {
                // The new state is chosen from IsPressed, so each click flips the button.
                pushbutton.State(pushbutton.IsPressed ? PushState.Default : PushState.Pushed);
                Refresh();

                OnPushButtonStateChanged(new PushButtonStateChangedEventArgs(pushbutton));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (mPushButtons != null && mPushButtons.Count > 0)
            {
                foreach (PushButton pushbutton in mPushButtons)
                {
                    Rectangle bounds = new Rectangle(pushbutton.Location, pushbutton.Size);
                    // Buttons scrolled fully out of view are skipped.
                    if (bounds.Right >= 0 && !(bounds.Left > Width))
                        _PushButton_Draw(e.Graphics, pushbutton, bounds);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Any resize scrolls back to the first button before the bar range is recalculated.
            HsbBar.Value = 0;
            Calculate_HsbBar();
        }

        /// <summary>
        /// Returns the first button whose placed rectangle holds the point, so it depends on
        /// Calculate_PushButtons having run; gives null when the collection is missing, empty or no
        /// button is hit.
        /// </summary>
        private PushButton HitTest(int x, int y)
        {
            if (mPushButtons != null && mPushButtons.Count > 0)
            {
                foreach (PushButton pushbutton in mPushButtons)
                {
                    if (new Rectangle(pushbutton.Location, pushbutton.Size).Contains(x, y))
                        return pushbutton;
                }
            }

            return null;
        }

        private void HsbBar_Scroll(object sender, ScrollBarEventArgs e)
        {
            // Scrolling changes only the offset, so the total width and bar range stay as they are
            // and just the positions are redone.
            Calculate_PushButtons();
            Invalidate();
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates the hidden bottom-docked bar and hooks its Scroll event; the Maximum set here is
        /// replaced by Calculate_HsbBar once the buttons overflow.
        /// </summary>
        private void InitializeComponent()
        {
            this.HsbBar = new ScrollBar();
            this.SuspendLayout();
            // 
            // HsbBar
            // 
            this.HsbBar.ArrowButtonsColour = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.HsbBar.ArrowsColour = Color.White;
            this.HsbBar.Dock = DockStyle.Bottom;
            this.HsbBar.LargeChange = 60;
            this.HsbBar.Maximum = 100;
            this.HsbBar.Minimum = 0;
            this.HsbBar.Name = "HsbBar";
            this.HsbBar.Orientation = ScrollOrientation.HorizontalScroll;
            this.HsbBar.SmallChange = 10;
            this.HsbBar.TabIndex = 0;
            this.HsbBar.ThumbColour = Color.White;
            this.HsbBar.TrackColour = Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.HsbBar.Value = 0;
            this.HsbBar.Visible = false;
            this.HsbBar.Scroll += new ScrollBar.ScrollBarEventHandler(this.HsbBar_Scroll);
            // 
            // PushButtonScrollablePanel
            // 
            this.Controls.Add(this.HsbBar);
            this.Name = "PushButtonScrollablePanel";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
