/*
 * Draws two concentric circular progress rings on a square area of a WinForms user control, and
 * shows both percentages in the middle as "outer|inner" text. The outer and inner rings each have
 * their own value, maximum and three colours. Every property setter stores its value and calls
 * Refresh, which repaints at once through OnPaint. OnPaint derives all ring rectangles from the
 * client size, Padding, RailThickness, BarThickness and Gap. The value and maximum setters re-run
 * themselves on the UI thread when called from another thread, so a background worker can drive
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlneNex.Controls._CircleProgressBar;

namespace AlneNex.Controls
{
    public partial class CircleProgressBar : UserControl
    {
        /// <summary>
        /// Byte fields, so each is at most 255; the BarThickness and RailThickness setters narrow
        /// the accepted range further.
        /// </summary>
        byte mBarThickness;
        byte mRailThickness;
        byte mGap;

        /// <summary>
        /// The setters keep the value within 0 and the maximum.
        /// </summary>
        long mOuterProgressValue;
        long mOuterProgressMaximum;

        Color mOuterProgressBackgroundColour;
        Color mOuterProgressRailColour;
        Color mOuterProgressBarColour;
        
        long mInnerProgressMaximum;
        long mInnerProgressValue;
        Color mInnerProgressBackgroundColour;
        Color mInnerProgressRailColour;
        Color mInnerProgressBarColour;
       
        public CircleProgressBar()
        {
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together let OnPaint draw
            // everything into one buffer without flicker, and ResizeRedraw repaints the rings
            // whenever the control is resized.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            // These are the defaults until a host sets the properties, as the form's designer code
            // does.
            mGap = 10;
            mBarThickness = 10;
            mRailThickness = 4;
            
            mOuterProgressValue = 50;
            mOuterProgressMaximum = 100;
            mOuterProgressBackgroundColour = Color.DarkBlue;
            mOuterProgressRailColour = Color.Blue;
            mOuterProgressBarColour = Color.DeepSkyBlue;

            mInnerProgressValue = 25;
            mInnerProgressMaximum = 100;
            mInnerProgressBackgroundColour = Color.DarkRed;
            mInnerProgressRailColour = Color.Red;
            mInnerProgressBarColour = Color.LightGreen;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Brush in the back colour, used to blank the inside of each ring after its pie has
            // been filled.
            var br = new SolidBrush(BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Both size and size2 come out as the smaller of width and height, so bounds is a
            // square starting at the padding's top-left. For example, 250x250 with padding 5 gives
            // (5,5,240,240).
            var size = ClientRectangle.Width > ClientRectangle.Height ? ClientRectangle.Height : ClientRectangle.Width;
            var size2 = ClientRectangle.Height > ClientRectangle.Width ? ClientRectangle.Width : ClientRectangle.Height;
            var bounds = new Rectangle(Padding.Left, Padding.Top, size - (Padding.Left + Padding.Right), size2 - (Padding.Top + Padding.Bottom));

            // Rotating -90 degrees about the centre of bounds moves GDI+ angle 0 from the right to
            // the top, so each pie starts at twelve o'clock and sweeps clockwise.
            CircleProgressBarRenderer.Rotate(e.Graphics, -90, bounds);
           
            Pen myPen;

            // draw the outer wheel
            myPen = new Pen(mOuterProgressRailColour, mRailThickness);

            // With bounds (5,5,240,240), RailThickness 4 and BarThickness 20, outerRect is inset
            // by half the rail width to (7,7,236,236), so the rail pen, which is centred on the
            // ellipse, stays inside bounds. outerRect2, the band's inner edge, is (27,27,196,196).
            var outerRect = new Rectangle(bounds.X + (int)(mRailThickness * 0.5f), bounds.Y + (int)(mRailThickness * 0.5f), bounds.Width - mRailThickness, bounds.Height - mRailThickness);
            var outerRect2 = new Rectangle(outerRect.X + mBarThickness, outerRect.Y + mBarThickness, outerRect.Width - (mBarThickness * 2), outerRect.Height - (mBarThickness * 2));

            // outerBarRect, (17,17,216,216) in the same example, runs along the middle of the band
            // between the two rail ellipses.
            var outerBarRect = new Rectangle(outerRect.X + (int)(mBarThickness * 0.5f), outerRect.Y + (int)(mBarThickness * 0.5f), outerRect.Width - mBarThickness, outerRect.Height - mBarThickness);
            var outerBarRect2 = new Rectangle(outerRect2.X, outerRect2.Y, outerRect2.Width, outerRect2.Height);

            // Rail...
            var outerRectInFillPart = new Rectangle(outerRect.X + (int)(mRailThickness * 0.25f), outerRect.Y + (int)(mRailThickness * 0.25f), outerRect.Width - (int)(mRailThickness * 0.5f), outerRect.Height - (int)(mRailThickness * 0.5f));

            // The background colour is drawn as a pen twice the rail width along the band's centre
            // line.
            using (var backBrush = new Pen(mOuterProgressBackgroundColour, mRailThickness * 2))
            {
                e.Graphics.DrawEllipse(backBrush, outerBarRect);
            }

            // draw border
            e.Graphics.DrawEllipse(myPen, outerRect);
            // The sweep in degrees: 50 of 100 gives 180. The pie fills from the centre over a
            // rectangle inset only a quarter of the rail width, (8,8,234,234) in the example, and
            // the back-colour ellipse on outerBarRect2 then erases its inner part, leaving only
            // the arc inside the band.
            float scale360 = (360f / mOuterProgressMaximum) * mOuterProgressValue;

            // draw counter
            using (var fillBrush = new SolidBrush(mOuterProgressBarColour))
            {
                // 0 is the right hand side...
                e.Graphics.FillPie(fillBrush, outerRectInFillPart, 0, scale360 < 360 ? scale360 : 360);
            }

            // fill circle
            e.Graphics.FillEllipse(br, outerBarRect2);

            // draw the border
            e.Graphics.DrawEllipse(myPen, outerRect2);
            // Disposed here because myPen is reassigned to a new pen for the inner ring.
            myPen.Dispose();

            // draw the inner wheel
            myPen = new Pen(mInnerProgressRailColour, mRailThickness);

            // The inner ring nests inside outerBarRect2, leaving Gap plus half the rail width on
            // each side. With Gap 10 it is (39,39,172,172), and InnerWheel2 is (59,59,132,132).
            var InnerWheel = new Rectangle(outerBarRect2.X + mGap + (int)(mRailThickness * 0.5f), outerBarRect2.Y + mGap + (int)(mRailThickness * 0.5f), outerBarRect2.Width - (mGap * 2 + mRailThickness), outerBarRect2.Height - (mGap * 2 + mRailThickness));
            var InnerWheel2 = new Rectangle(InnerWheel.X + mBarThickness, InnerWheel.Y + mBarThickness, InnerWheel.Width - (mBarThickness * 2), InnerWheel.Height - (mBarThickness * 2));

            // The inner band's centre line, (49,49,152,152) in the example, where the inner
            // background pen is drawn.
            var innerBar = new Rectangle(InnerWheel.X + (int)(mBarThickness * 0.5f), InnerWheel.Y + (int)(mBarThickness * 0.5f), InnerWheel.Width - mBarThickness, InnerWheel.Height - mBarThickness);
            var innerBar2 = new Rectangle(InnerWheel2.X, InnerWheel2.Y, InnerWheel2.Width, InnerWheel2.Height);

            // Rail...
            var innerRectInFillPart = new Rectangle(InnerWheel.X + (int)(mRailThickness * 0.25f), InnerWheel.Y + (int)(mRailThickness * 0.25f), InnerWheel.Width - (int)(mRailThickness * 0.5f), InnerWheel.Height - (int)(mRailThickness * 0.5f));

            // Restore the back
            using (var backBrush = new Pen(mInnerProgressBackgroundColour, (mRailThickness + mRailThickness)))
            {
                e.Graphics.DrawEllipse(backBrush, innerBar);
            }

            // draw border
            e.Graphics.DrawEllipse(myPen, InnerWheel);

            // Same degree formula as the outer ring; the FillPie below caps the sweep at 360.
            scale360 = 360f / mInnerProgressMaximum * mInnerProgressValue;

            // draw counter
            using (var fillBrush = new SolidBrush(mInnerProgressBarColour))
            {
                // 0 is the right hand side...
                e.Graphics.FillPie(fillBrush, innerRectInFillPart, 0, (scale360 < 360 ? scale360 : 360));
            }

            // fill circle
            e.Graphics.FillEllipse(br, innerBar2);

            // draw the border
            e.Graphics.DrawEllipse(myPen, InnerWheel2);
            myPen.Dispose();
            // The percentages in the text are truncated to int, so 1 of 3 shows 33; the defaults
            // of 50 of 100 and 25 of 100 show "50|25".
            br.Dispose();
            br = null;
           
            // draw the percentage text
            CircleProgressBarRenderer.DrawText(e.Graphics, string.Format("{0}|{1}", 
                (int)((100f / mOuterProgressMaximum) * mOuterProgressValue), 
                (int)((100f / mInnerProgressMaximum) * mInnerProgressValue))
                , Font, ForeColor, bounds);
        }

        void DrawCircle(Rectangle bounds,float radius,Color colour,int thichness)
        {

        }

        /// <summary>
        /// Hides the base Padding so that a change repaints at once; OnPaint subtracts the padding
        /// from the square it draws in.
        /// </summary>
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }

            set
            {
                base.Padding = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance (Outer Progress)")]
        public long OuterProgressValue
        {
            get
            {
                return mOuterProgressValue;
            }

            set
            {
                // Invoke waits for the UI thread to run the delegate, which calls this same setter
                // again; there InvokeRequired is false, so the value is stored and painted on the
                // UI thread.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate { OuterProgressValue = value; }));
                }
                else
                {
                    mOuterProgressValue = value;

                    // Clamped into range: -5 becomes 0, and 150 with a maximum of 100 becomes 100.
                    if (mOuterProgressValue < 0)
                        mOuterProgressValue = 0;

                    if (mOuterProgressValue > mOuterProgressMaximum)
                        mOuterProgressValue = mOuterProgressMaximum;

                    Refresh();
                }
            }
        }

        [CategoryAttribute("Appearance (Outer Progress)")]
        public long OuterProgressMaximum
        {
            get
            {
                return mOuterProgressMaximum;
            }

            set
            {
                if(InvokeRequired)
                    Invoke(new MethodInvoker(delegate { OuterProgressMaximum = value; }));
                else
                {
                    // The maximum is stored unchecked and only pulls a larger value down to it, so
                    // value 80 with a new maximum of 50 becomes 50 and stays 50 if the maximum is
                    // raised again.
                    mOuterProgressMaximum = value;

                    if (mOuterProgressValue > mOuterProgressMaximum)
                        mOuterProgressValue = mOuterProgressMaximum;

                    Refresh();
                }
            }
        }

        [CategoryAttribute("Appearance (Outer Progress)")]
        [DescriptionAttribute("The Bar Bases Colour of the Outer Progress")]
        public Color OuterProgressBackgroundColour
        {
            get
            {
                return mOuterProgressBackgroundColour;
            }

            set
            {
                // Unlike the value and maximum setters, this colour setter does not marshal to the
                // UI thread.
                mOuterProgressBackgroundColour = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance (Outer Progress)")]
        [DescriptionAttribute("The Bar Rail/Side Colour of the Outer Progress")]
        public Color OuterProgressRailColour
        {
            get
            {
                return mOuterProgressRailColour;
            }

            set
            {
                mOuterProgressRailColour = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance (Outer Progress)")]
        [DescriptionAttribute("The Bar Colour of the Outer Progress")]
        public Color OuterProgressBarColour
        {
            get
            {
                return mOuterProgressBarColour;
            }

            set
            {
                mOuterProgressBarColour = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance (Inner Progress)")]
        public long InnerProgressValue
        {
            get
            {
                return mInnerProgressValue;
            }

            set
            {
                if(InvokeRequired)
                   Invoke(new MethodInvoker(delegate { InnerProgressValue = value; }));
                else
                {
                    // Same clamping to 0 and the maximum as OuterProgressValue.
                    mInnerProgressValue = value;

                    if (mInnerProgressValue < 0)
                        mInnerProgressValue = 0;

                    if (mInnerProgressValue > mInnerProgressMaximum)
                        mInnerProgressValue = mInnerProgressMaximum;

                    Refresh();
                }
            }
        }

        [CategoryAttribute("Appearance (Inner Progress)")]
        public long InnerProgressMaximum
        {
            get
            {
                return mInnerProgressMaximum;
            }

            set
            {
                if(InvokeRequired)
                    Invoke(new MethodInvoker(delegate { InnerProgressMaximum = value; }));
                else
                {
                    mInnerProgressMaximum = value;

                    // The current value is lowered to a smaller new maximum, as for the outer
                    // ring.
                    if (mInnerProgressValue > mInnerProgressMaximum)
                        mInnerProgressValue = mInnerProgressMaximum;

                    Refresh();
                }
            }
        }

        [CategoryAttribute("Appearance (Inner Progress)")]
        [DescriptionAttribute("The Bar Bases Colour of the Inner Progress")]
        public Color InnerProgressBackgroundColour
        {
            get
            {
                return mInnerProgressBackgroundColour;
            }

            set
            {
                mInnerProgressBackgroundColour = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance (Inner Progress)")]
        [DescriptionAttribute("The Bar Rail/Side Colour of the Inner Progress")]
        public Color InnerProgressRailColour
        {
            get
            {
                return mInnerProgressRailColour;
            }

            set
            {
                mInnerProgressRailColour = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance (Inner Progress)")]
        [DescriptionAttribute("The Bar Colour of the Inner Progress")]
        public Color InnerProgressBarColour
        {
            get
            {
                return mInnerProgressBarColour;
            }

            set
            {
                mInnerProgressBarColour = value;
                Refresh();
            }
        }

        [CategoryAttribute("Appearance")]
        [DescriptionAttribute("Gap between the outer/inner progress bars")]
        public byte Gap
        {
            get
            {
                return mGap;
            }

            set
            {
                // Accepted only up to a third of the control's current width; at width 250 that is
                // 83. A larger value is ignored and the old gap is kept.
                if (value <= Size.Width / 3f)
                {
                    mGap = value;
                    Refresh();
                }
            }
        }

        [CategoryAttribute("Appearance")]
        [DescriptionAttribute("How thick the bars should be")]
        public byte BarThickness
        {
            get
            {
                return mBarThickness;
            }

            set
            {
                // Values below 5 are ignored and leave the thickness unchanged.
                if (value >= 5)
                {
                    mBarThickness = value;
                    Refresh();
                }
            }
        }

        [CategoryAttribute("Appearance")]
        [DescriptionAttribute("How thick the rail(the edge) should be")]
        public byte RailThickness
        {
            get
            {
                return mRailThickness;
            }

            set
            {
                // Only 1 to 10 is accepted; other values are ignored.
                if (value >= 1 && value <= 10)
                {
                    mRailThickness = value;
                    Refresh();
                }
            }
        }

        public void ResetInnerProgressBar()
        {
        }
    }
}
