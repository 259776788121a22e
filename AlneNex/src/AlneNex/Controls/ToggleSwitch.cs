/*
 * Draws a rounded on/off switch and flips between its two states when pressed. OnResize computes
 * and caches the clipping region, the inner track path and the two glyph rectangles. OnPaint only
 * reads those cached values and hands them, with the current state, colours and texts, to
 * ToggleSwitchRenderer. A mouse press on an enabled control toggles the state, raises StateChanged
 * and repaints. Setting State in code repaints without raising the event. The control owns the
 * track path and releases it when it is replaced or when the control is disposed.
 */
#region Usings

using ToggleSwitchApp.Controls._ToggleSwitch;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion


namespace AlneNex.Controls
{
    public class ToggleSwitch : Control
    {
        #region Private Vars

        /// <summary>
        /// Starts as On in the constructor. OnMouseDown and the State setter are the only places
        /// that change it.
        /// </summary>
        private ToggleState mState;
        private string mToggleTextOn;
        private string mToggleTextOff;
        private Color mToggleTextColourOn;
        private Color mToggleTextColourOff;
        private Color mToggleColourOn;
        private Color mToggleColourOff;
        /// <summary>
        /// The inner track, inset 3 pixels on every side of the client area. It is rebuilt on every
        /// resize.
        /// </summary>
        private Rectangle mColourBackgroundBounds;
        /// <summary>
        /// Owned by this control. It is disposed before each replacement in OnResize and again in
        /// Dispose.
        /// </summary>
        private GraphicsPath mColorBackGroundPath;
        private Rectangle mToggleGlyhOnBounds;
        private Rectangle mToggleGlyhOffBounds;
        private int mPadding = 2;
        /// <summary>
        /// Stays 0 until the first OnResize sets it to the track height minus twice the padding.
        /// </summary>
        private int mToggleSize = 0;

        #endregion

        #region Public EventHandlers

        public delegate void StateChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised only by a mouse press, so listeners are not told when State is assigned from
        /// code.
        /// </summary>
        public event StateChangedEventHandler StateChanged;

        #endregion


        public ToggleSwitch()
        {
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together let OnPaint draw
            // everything into a buffer. ResizeRedraw repaints the whole control whenever its size
            // changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // Without this style, assigning Color.Transparent to BackColor further down throws an
            // ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            SetStyle(ControlStyles.StandardClick, true);
            UpdateStyles();

            // Double clicks are not reported as DoubleClick events, so the switch responds to
            // single presses.
            SetStyle(ControlStyles.StandardDoubleClick, false);
            UpdateStyles();

            // Setting the size here changes it from the empty default, which runs OnResize and
            // builds the geometry that painting needs.
            InitializeComponent();

            base.Text = string.Empty;
            this.BackColor = Color.Transparent;

            mState = ToggleState.On;
            mToggleTextOn = "ON";
            mToggleTextOff = "OFF";
            mToggleTextColourOn = Color.White;
            mToggleTextColourOff = Color.DarkGray;
            mToggleColourOn = Color.FromArgb(79, 184, 69);
            mToggleColourOff = Color.FromArgb(207, 208, 209);

            mPadding = 2;
            mToggleSize = 10;
        }

        #region Public Properties

        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ToggleState State
        {
            get
            {
                return mState;
            }
            set
            {
                mState = value;
                // Refresh repaints at once, unlike the Invalidate used by some setters below,
                // which only queues a repaint. No StateChanged event is raised here.
                Refresh();
            }
        }

        [Browsable(true)]
        [Category("Appearance Toggle On")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ToggleTextOn
        {
            get
            {
                return mToggleTextOn;
            }
            set
            {
                mToggleTextOn = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance Toggle On")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ToggleColourOn
        {
            get
            {
                return mToggleColourOn;
            }
            set
            {
                mToggleColourOn = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance Toggle On")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ToggleTextColourOn
        {
            get
            {
                return mToggleTextColourOn;
            }
            set
            {
                mToggleTextColourOn = value;
                Refresh();
            }
        }

        [Browsable(true)]
        [Category("Appearance Toggle Off")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ToggleTextOff
        {
            get
            {
                return mToggleTextOff;
            }
            set
            {
                mToggleTextOff = value;
                Refresh();
            }
        }

        [Browsable(true)]
        [Category("Appearance Toggle Off")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ToggleColourOff
        {
            get
            {
                return mToggleColourOff;
            }
            set
            {
                mToggleColourOff = value;
                Refresh();
            }
        }

        [Browsable(true)]
        [Category("Appearance Toggle Off")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ToggleTextColourOff
        {
            get
            {
                return mToggleTextColourOff;
            }
            set
            {
                mToggleTextColourOff = value;
                Refresh();
            }
        }

        #endregion

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text { get { return string.Empty; } set { } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// The state flips on the press, not on release, so a click that ends outside the control
        /// still counts.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.Enabled)
            {
                // StateChanged fires after the new state is stored, so handlers reading State see
                // the new value, and the repaint follows them.
                this.mState = this.mState == ToggleState.On ? ToggleState.Off : ToggleState.On;
                if (this.StateChanged != null) this.StateChanged(this, System.EventArgs.Empty);
                this.Refresh();
            }
        }

        /// <summary>
        /// Painting reads only geometry cached by OnResize and never computes it itself.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            try
            {
                // The layers are drawn from back to front: the outer background, the coloured
                // track, the glyph, and then the text.
                ToggleSwitchRenderer.DrawBackGround(e.Graphics,
                                                    Color.FromArgb(228, 228, 228),
                                                    Color.White,
                                                    this.ClientRectangle);

                ToggleSwitchRenderer.DrawColourBackground(e.Graphics,
                                                            this.mState,
                                                            this.mToggleColourOn,
                                                            this.mToggleColourOff,
                                                            this.mColorBackGroundPath);

                ToggleSwitchRenderer.DrawToggle(e.Graphics,
                                                 this.mState,
                                                 this.mToggleGlyhOnBounds,
                                                 this.mToggleGlyhOffBounds);

                ToggleSwitchRenderer.DrawText(e.Graphics,
                                  this.mState,
                                  this.Font,
                                  this.mToggleTextOn,
                                  this.mToggleTextColourOn,
                                  this.mToggleTextOff,
                                  this.mToggleTextColourOff,
                                  this.ClientRectangle);

                // The disabled overlay is drawn last so it covers every earlier layer.
                if (this.Enabled == false) ToggleSwitchRenderer.DrawDisabled(e.Graphics, this.ClientRectangle);
            }
            catch (Exception)
            {
                // Any exception thrown while drawing ends that frame's drawing at the point where
                // it happened.
                System.Console.WriteLine("");
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The curved path is needed only to build the Region, so the using block disposes it
            // afterwards. The Region clips both drawing and mouse hits to the rounded shape.
            using (GraphicsPath GP = ToggleSwitchRenderer.CreateCurvedPath(ClientRectangle))
            {
                if (Region != null)
                {
                    // The previous Region is disposed before it is replaced, so its handle does
                    // not stay alive until finalization.
                    Region.Dispose();
                    Region = null;
                }
                Region = new Region(GP);
            }

            // ClientRectangle always starts at 0,0, so Bottom equals Height. At 62x28 this gives
            // the track (3, 3, 56, 22).
            mColourBackgroundBounds = new Rectangle(ClientRectangle.X + 3, ClientRectangle.Y + 3, ClientRectangle.Width - 6, ClientRectangle.Bottom - 6);

            if (mColorBackGroundPath != null) { mColorBackGroundPath.Dispose(); mColorBackGroundPath = null; }

            mColorBackGroundPath = ToggleSwitchRenderer.CreateCurvedPath(mColourBackgroundBounds);
            // At 62x28 the glyph size is 22 - 2 * 2 = 18.
            mToggleSize = this.mColourBackgroundBounds.Height - (this.mPadding * 2);
            // The On glyph is right-aligned. Its X is the track's right edge minus the glyph size
            // and twice the padding. At 62x28 that is 59 - (18 + 4) = 37.
            mToggleGlyhOnBounds = new Rectangle(mColourBackgroundBounds.Right - (mToggleSize + this.mPadding * 2),
                                                    mColourBackgroundBounds.Y + this.mPadding,
                                                    this.mToggleSize,
                                                    this.mToggleSize);
            // The Off glyph is left-aligned at twice the padding from the track's left edge. At
            // 62x28 it sits at (7, 5) with size 18x18.
            mToggleGlyhOffBounds = new Rectangle(mColourBackgroundBounds.X + this.mPadding * 2,
                                                    mColourBackgroundBounds.Y + this.mPadding,
                                                    this.mToggleSize,
                                                    this.mToggleSize);
        }

        #region Component Designer generated code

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
            // The track path is not part of components, so it needs its own release here.
            if (disposing && mColorBackGroundPath != null)
                mColorBackGroundPath.Dispose();
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// The 62x28 size is the layout that the worked numbers in OnResize assume.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(62, 28);
        }

        #endregion

        #endregion
    }
}
