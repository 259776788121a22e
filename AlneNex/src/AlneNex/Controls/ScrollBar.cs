/*
 * Draws and drives a scroll bar made of five rectangles along one axis: an arrow at each end, a
 * track on either side of the thumb, and the thumb itself. CalculateBounds lays them out from
 * Value, Maximum, LargeChange and the control size, and HitTest maps a mouse press onto one of
 * them. The click handlers, wheel and keys step Value and then place the rectangles again. A drag
 * sets mIsThumbMoving on mouse down, moves the thumb in ThumbMoving on each mouse move measured
 * from the last saved mouse coordinate, and clears the flag on mouse up. Painting either passes
 * every rectangle and colour to a Draw handler when OwnerDraw is set, or calls ScrollBarRenderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.ComponentModel;

namespace AlneNex.Controls
{
    using AlneNex.Controls._ScrollBar;

    /// <summary>
    /// Any change to Value raises ValueChanged from the Value setter. Only user actions (drag,
    /// clicks, wheel, keys) also raise Scroll with the value before and after the step.
    /// </summary>
    public class ScrollBar : Control
    {

        #region Members
        /// <summary>
        /// True from a mouse down on the thumb until the next mouse up. While it is set, the
        /// Maximum and Value setters skip CalculateBounds, so the thumb position ThumbMoving has
        /// just set is not replaced by the computed layout.
        /// </summary>
        private bool mIsThumbMoving;

        /// <summary>
        /// Mouse coordinate along the scroll axis at the press or at the last in-range drag step;
        /// ThumbMoving adds the travel since this point to the thumb's edge. Only the coordinate
        /// for the current orientation is updated.
        /// </summary>
        private int mLastMouseY;
        private int mLastMouseX;

        private ScrollOrientation mOrientation;
        /// <summary>
        /// The five areas in order along the axis. In horizontal layout "Up" is the left arrow,
        /// "Down" the right one, and "Upper" the track left of the thumb.
        /// </summary>
        private Rectangle mArrowUpBounds;
        private Rectangle mUpperTrackBounds;
        private Rectangle mThumbBounds;
        private Rectangle mLowerTrackBounds;
        private Rectangle mArrowDownBounds;

        /// <summary>
        /// The Value setter and the layout use 0 as the low end of the range; Minimum is read only
        /// by ThumbMoving, when the thumb is dragged past the first arrow.
        /// </summary>
        private long mMinimum;
        private long mMaximum;
        private long mValue;
        /// <summary>
        /// Arrow lengths along the axis, taken from system metrics: the height is used in vertical
        /// layout, the width in horizontal layout.
        /// </summary>
        private int mArrowHeight;
        private int mArrowWidth;
        private bool mOwnerDraw;
        /// <summary>
        /// LargeChange is the step for track clicks and the mouse wheel, and it also sets the thumb
        /// length as a share of the track. SmallChange is the step for arrow clicks and for the
        /// arrow and page keys.
        /// </summary>
        private int mLargeChange;
        private int mSmallChange;

        /// <summary>
        /// Value before the latest user step; it is passed as the old value in the Scroll event.
        /// </summary>
        private long mOldValue;

        private Color mTrackColour;
        private Color mArrowsColour;
        private Color mThumbColour;
        private Color mArrowButtonsColour;

        #endregion

        #region EventHandlers

        /// <summary>
        /// Draw replaces the built-in painting only while OwnerDraw is true.
        /// </summary>
        public event EventHandler ValueChanged;
        public event ScrollBarEventHandler Scroll;
        public delegate void ScrollBarEventHandler(object sender, ScrollBarEventArgs e);
        public event DrawEventHandler Draw;
        public delegate void DrawEventHandler(object sender, DrawScrollBarEventArgs e);

        #endregion

        #region Constructors

        /// <summary>
        /// Starts vertical, with range 0 to 100, Value 50 and steps of 10 and 1. The styles do all
        /// drawing in WM_PAINT with double buffering and repaint on every resize. The last call
        /// requests an initial size of one arrow width by 200 pixels.
        /// </summary>
        public ScrollBar()
        {
            // Creates the components container that Dispose later releases.
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.OptimizedDoubleBuffer, true);

            UpdateStyles();

            mOrientation = ScrollOrientation.VerticalScroll;
            BackColor = Color.FromKnownColor(KnownColor.Control);
            mArrowHeight = SystemInformation.VerticalScrollBarArrowHeight;
            mArrowWidth = SystemInformation.HorizontalScrollBarArrowWidth;
            mMinimum = 0;
            mMaximum = 100;
            mValue = 50;
            mLargeChange = 10;
            mSmallChange = 1;
            mIsThumbMoving = false;

            mTrackColour = Color.Blue;
            mArrowsColour = Color.DarkGreen;
            mThumbColour = Color.FromKnownColor(KnownColor.Control);
            mArrowButtonsColour = Color.Yellow;

            this.SetBoundsCore(0, 0, mArrowWidth, 200, BoundsSpecified.None);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// A change in either direction swaps the control's width and height, because both branches
        /// pass Height as the new width. The layout is then rebuilt for the new axis.
        /// </summary>
        public ScrollOrientation Orientation
        {
            get
            {
                return mOrientation;
            }
            set
            {
                if (mOrientation != value)
                {
                    mOrientation = value;

                    if (mOrientation == ScrollOrientation.HorizontalScroll)
                        this.SetBoundsCore(Location.X, Location.Y, Size.Height, Size.Width, BoundsSpecified.None);
                    else
                        this.SetBoundsCore(Location.X, Location.Y, Size.Height, Size.Width, BoundsSpecified.None);

                    CalculateBounds();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// When true and no Draw handler is attached, OnPaint draws nothing beyond the background.
        /// </summary>
        public bool OwnerDraw
        {
            get
            {
                return mOwnerDraw;
            }
            set
            {
                mOwnerDraw = value;
                Refresh();
            }
        }

        /// <summary>
        /// Stored without any check against Maximum or Value.
        /// </summary>
        public long Minimum
        {
            get
            {
                return mMinimum;
            }
            set
            {
                mMinimum = value;
                CalculateBounds();
                Refresh();
            }
        }

        /// <summary>
        /// Not checked against Value, so a Value above the new Maximum stays until the next
        /// assignment. The layout is skipped during a drag so the dragged thumb keeps its place.
        /// </summary>
        public long Maximum
        {
            get
            {
                return mMaximum;
            }
            set
            {
                mMaximum = value;
                if (!mIsThumbMoving)
                {
                    CalculateBounds();
                    Invalidate();
                }

            }
        }

        /// <summary>
        /// Clamps the new value to the range 0 to Maximum; for example, with Maximum 100, assigning
        /// 150 stores 100 and assigning -5 stores 0. ValueChanged is raised before the layout is
        /// rebuilt. During a drag CalculateBounds is skipped because ThumbMoving has already placed
        /// the thumb. Refresh repaints at once.
        /// </summary>
        public long Value
        {
            get
            {
                return mValue;
            }
            set
            {
                if (mValue != value)
                {
                    if (value < 0)
                        value = 0;
                    else if (value > mMaximum)
                        value = mMaximum;

                    mValue = value;
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);

                    if (!mIsThumbMoving)
                    {
                        CalculateBounds();
                    }
                    Refresh();
                }
            }
        }

        public int SmallChange
        {
            get
            {
                return mSmallChange;
            }
            set
            {
                mSmallChange = value;
                CalculateBounds();
                Refresh();
            }
        }

        /// <summary>
        /// Rebuilds the layout because CalculateThumb uses LargeChange, so the thumb length changes
        /// with it.
        /// </summary>
        public int LargeChange
        {
            get
            {
                return mLargeChange;
            }
            set
            {
                mLargeChange = value;
                CalculateBounds();
                Refresh();
            }
        }

        /// <summary>
        /// The colour properties only repaint; they do not affect the layout.
        /// </summary>
        [Category("Appearance")]
        public Color TrackColour
        {
            get
            {
                return mTrackColour;
            }
            set
            {
                mTrackColour = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        public Color ArrowsColour
        {
            get
            {
                return mArrowsColour;
            }
            set
            {
                mArrowsColour = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        public Color ThumbColour
        {
            get
            {
                return mThumbColour;
            }
            set
            {
                mThumbColour = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        public Color ArrowButtonsColour
        {
            get
            {
                return mArrowButtonsColour;
            }
            set
            {
                mArrowButtonsColour = value;
                Refresh();
            }
        }


        #endregion

        #region Overriden Members
        /// <summary>
        /// Acts on the press according to HitTest: the thumb starts a drag, a track steps by
        /// LargeChange, an arrow steps by SmallChange. In horizontal layout the left and right
        /// handlers are used instead of top and bottom. A press outside all five areas changes
        /// nothing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTypes hittype = HitTest(e.X, e.Y);
            switch (hittype)
            {
                case HitTypes.Thumb:
                    mIsThumbMoving = true;
                    break;
                case HitTypes.UpperTrack:
                    if (mOrientation == ScrollOrientation.HorizontalScroll)
                        LeftTrack_Clicked(ClickTypes.Track);
                    else
                        TopTrack_Clicked(ClickTypes.Track);
                    break;
                case HitTypes.LowerTrack:
                    if (mOrientation == ScrollOrientation.HorizontalScroll)
                        RightTrack_Clicked(ClickTypes.Track);
                    else
                        BottomTrack_Clicked(ClickTypes.Track);
                    break;
                case HitTypes.ArrowUp:
                    if (mOrientation == ScrollOrientation.HorizontalScroll)
                        LeftTrack_Clicked(ClickTypes.Button);
                    else
                        TopTrack_Clicked(ClickTypes.Button);
                    break;
                case HitTypes.ArrowDown:
                    if (mOrientation == ScrollOrientation.HorizontalScroll)
                        RightTrack_Clicked(ClickTypes.Button);
                    else
                        BottomTrack_Clicked(ClickTypes.Button);
                    break;
            }
            // Saved after the step, for every kind of press, so that a drag measures its first
            // move from the press point.
            if (mOrientation == ScrollOrientation.HorizontalScroll)
                mLastMouseX = e.X;
            else
                mLastMouseY = e.Y;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mIsThumbMoving)
            {
                ThumbMoving(e.X, e.Y);
            }
        }

        /// <summary>
        /// Any button release ends a drag; the thumb stays where ThumbMoving left it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mIsThumbMoving = false;
        }

        /// <summary>
        /// The built-in path draws the tracks first, then the thumb, then the arrows on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mOwnerDraw)
            {
                if (Draw != null)
                    Draw(this, new DrawScrollBarEventArgs(e.Graphics, mOrientation, mTrackColour, mUpperTrackBounds, mLowerTrackBounds, mArrowButtonsColour, mArrowsColour, mArrowUpBounds, mArrowDownBounds, mThumbColour, mThumbBounds));
            }
            else
            {
                ScrollBarRenderer.DrawTracks(e.Graphics, mOrientation, mTrackColour, mUpperTrackBounds, mLowerTrackBounds);
                ScrollBarRenderer.DrawThumb(e.Graphics, mOrientation, mThumbColour, mThumbBounds);
                ScrollBarRenderer.DrawArrows(e.Graphics, mOrientation, mArrowButtonsColour, mArrowsColour, mArrowUpBounds, mArrowDownBounds);
            }
        }

        /// <summary>
        /// Keeps the thickness across the axis at the system scroll bar size; only the length
        /// follows the requested size. The layout is rebuilt for the new length.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (mOrientation == ScrollOrientation.HorizontalScroll)
                this.Height = SystemInformation.HorizontalScrollBarHeight;
            else
                this.Width = SystemInformation.VerticalScrollBarWidth;

            CalculateBounds();
        }

        /// <summary>
        /// Both arrow and page keys step by SmallChange, since each calls the click handlers with
        /// ClickTypes.Button. Up and PageUp move toward 0 in either orientation; Left and Right are
        /// not handled here and go to the base. An exception thrown during the step, including one
        /// from ValueChanged or Scroll handlers, is caught and reported as a key not processed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keydata)
        {
            try
            {
                switch (keydata)
                {
                    case Keys.Up:
                    case Keys.PageUp:
                        if (mOrientation == ScrollOrientation.HorizontalScroll)
                            LeftTrack_Clicked(ClickTypes.Button);
                        else
                            TopTrack_Clicked(ClickTypes.Button);
                        break;
                    case Keys.Down:
                    case Keys.PageDown:
                        if (mOrientation == ScrollOrientation.HorizontalScroll)
                            RightTrack_Clicked(ClickTypes.Button);
                        else
                            BottomTrack_Clicked(ClickTypes.Button);
                        break;
                    default:
                        return base.ProcessDialogKey(keydata);
                }

                // Claims the scrolling keys listed above; Tab, Enter and the other dialog keys go
                // on to the base, which passes them to the form.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// One LargeChange step per wheel message, whatever the size of Delta. A positive Delta
        /// moves toward 0; zero or negative moves toward Maximum.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta > 0)
            {
                if (mOrientation == ScrollOrientation.HorizontalScroll)
                    LeftTrack_Clicked(ClickTypes.Track);
                else
                    TopTrack_Clicked(ClickTypes.Track);
            }
            else
            {
                if (mOrientation == ScrollOrientation.HorizontalScroll)
                    RightTrack_Clicked(ClickTypes.Track);
                else
                    BottomTrack_Clicked(ClickTypes.Track);
            }
        }
        #endregion

        #region Private methods
        #region Bounds calculators

        /// <summary>
        /// Checks the areas in order along the axis and returns the first one containing the point.
        /// An empty track rectangle contains no point, so a press there falls through to the later
        /// checks.
        /// </summary>
        private HitTypes HitTest(int x, int y)
        {
            if (mArrowUpBounds.Contains(x, y))
                return HitTypes.ArrowUp;
            else if (mUpperTrackBounds.Contains(x, y))
                return HitTypes.UpperTrack;
            else if (mThumbBounds.Contains(x, y))
                return HitTypes.Thumb;
            else if (mLowerTrackBounds.Contains(x, y))
                return HitTypes.LowerTrack;
            else if (mArrowDownBounds.Contains(x, y))
                return HitTypes.ArrowDown;
            else
                return HitTypes.None;
        }

        /// <summary>
        /// Thumb length is the track length between the arrows times LargeChange / Maximum, and at
        /// least 17 pixels. Example with arrows of 20: Height 400 gives (400 − 40) / (100 / 10) =
        /// 36; Height 200 gives 16, which is raised to 17. It returns 0 when Maximum or LargeChange
        /// is 0.
        /// </summary>
        private int CalculateThumb()
        {
            int newthumbheight = 0;
            if ((Maximum == 0) | (LargeChange == 0))
                return newthumbheight;
            switch (mOrientation)
            {
                case ScrollOrientation.HorizontalScroll:
                    newthumbheight = (int)((Width - (mArrowWidth * 2)) / (Convert.ToSingle(Maximum) / Convert.ToSingle(LargeChange)));
                    break;
                case ScrollOrientation.VerticalScroll:
                    newthumbheight = (int)((Height - (mArrowHeight * 2)) / (Convert.ToSingle(Maximum) / Convert.ToSingle(LargeChange)));
                    break;
            }
            return newthumbheight < 17 ? 17 : (newthumbheight >= 0 ? newthumbheight : 0);
        }

        /// <summary>
        /// Rebuilds all five rectangles. The thumb start moves across the track length not covered
        /// by the arrows and the thumb, in proportion to Value / Maximum, and the two tracks fill
        /// the gaps between the arrows and the thumb.
        /// </summary>
        private void CalculateBounds()
        {
            int thumbheight = CalculateThumb();

            switch (mOrientation)
            {
                // The horizontal layout puts the thumb after the left arrow, moved along the free
                // track length by Value / Maximum like the vertical one.
                case ScrollOrientation.HorizontalScroll:
                    mArrowUpBounds = new Rectangle(0, 0, mArrowWidth, Height);
                    mThumbBounds = new Rectangle(mArrowWidth, 0, thumbheight, Height);
                    // When Maximum is 0 this offset is skipped, leaving the thumb right after the
                    // left arrow.
                    if (Maximum != 0)
                        mThumbBounds.X += (int)(Convert.ToSingle(Width - (mArrowWidth * 2 + thumbheight)) * (Convert.ToSingle(mValue) / Convert.ToSingle(Maximum)));
                    mUpperTrackBounds = new Rectangle(mArrowWidth, 0, mThumbBounds.Left - mArrowWidth, Height);
                    mLowerTrackBounds = new Rectangle(mThumbBounds.Left + mThumbBounds.Width, 0, Width - (mThumbBounds.Left + mThumbBounds.Width + mArrowWidth), Height);
                    mArrowDownBounds = new Rectangle(Width - mArrowWidth, 0, mArrowWidth, Height);
                    break;
                case ScrollOrientation.VerticalScroll:
                    // Example: Height 200, arrows 20, thumb 17, Value 50, Maximum 100. Then
                    // p_height = 200 − 57 = 143 and the thumb top = 20 + 71 = 91, so the upper
                    // track runs from 20 to 91 and the lower track from 108 to 180.
                    int p_height = Height - (mArrowHeight * 2 + thumbheight);
                    float percent = Convert.ToSingle(mValue) / Convert.ToSingle(Maximum);
                    int thumbstart = mArrowHeight + (int)(Convert.ToSingle(p_height) * percent);
                    // When the control is shorter than both arrows plus the thumb, p_height is
                    // negative and the start could fall above the control; this holds it at the
                    // top edge.
                    if (thumbstart < 0)
                        thumbstart = 0;
                    mThumbBounds = new Rectangle(0, thumbstart, Width, thumbheight);
                    mArrowUpBounds = new Rectangle(0, 0, Width, mArrowHeight);
                    mArrowDownBounds = new Rectangle(0, Height - mArrowHeight, Width, mArrowHeight);
                    mUpperTrackBounds = new Rectangle(0, mArrowHeight, Width, mThumbBounds.Top - mArrowHeight);
                    mLowerTrackBounds = new Rectangle(0, mThumbBounds.Bottom, Width, Height - (mThumbBounds.Bottom + mArrowHeight));
                    break;
            }
        }
        #endregion

        #region Thumb Moving methods

        /// <summary>
        /// Moves the thumb by the mouse travel since the last recorded point, then derives Value
        /// from its new position. A move past either end sets Value to Minimum or Maximum and
        /// rebuilds the layout, but only if the thumb is not already at that end, so further moves
        /// beyond the end raise no more Scroll events. In that case the last mouse point is not
        /// updated.
        /// </summary>
        private void ThumbMoving(int x, int y)
        {
            int newpos;
            switch (mOrientation)
            {
                case ScrollOrientation.HorizontalScroll:
                    // Proposed left edge: the current left edge plus the mouse travel since
                    // mLastMouseX.
                    newpos = x + mThumbBounds.Left - mLastMouseX;
                    if (newpos < mArrowWidth)
                    {
                        if (mThumbBounds.Left != mArrowWidth)
                        {
                            mOldValue = Value;
                            Value = Minimum;
                            CalculateBounds();
                            Invalidate();
                            if (Scroll != null)
                                Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
                        }
                    }
                    else if (newpos > Width - (mThumbBounds.Width + mArrowWidth))
                    {
                        if (mThumbBounds.Left != Width - mThumbBounds.Width - mArrowWidth)
                        {
                            mOldValue = Value;
                            Value = Maximum;
                            CalculateBounds();
                            Invalidate();
                            if (Scroll != null)
                                Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
                        }
                    }
                    else
                    {
                        // In range: move the thumb, reshape both tracks around it and record the
                        // mouse point for the next step. The Value assignment below does not
                        // rebuild the layout because a drag is in progress.
                        mThumbBounds = new Rectangle(newpos, 0, mThumbBounds.Width, Height);
                        mUpperTrackBounds = new Rectangle(mArrowWidth, 0, mThumbBounds.Left - mArrowWidth, Height);
                        mLowerTrackBounds = new Rectangle(mThumbBounds.Right, 0, Width - (mThumbBounds.Right + mArrowWidth), Height);
                        this.Invalidate();
                        mLastMouseX = x;
                        // Value is Maximum × (offset from the left arrow) / (free length): with
                        // Width 200, arrows 20 and thumb 17 the free length is 143, so a left edge
                        // of 91 gives 100 / 143 × 71 = 49.65, truncated to 49.
                        int p_height = Width - (mArrowWidth * 2) - mThumbBounds.Width;
                        mOldValue = Value;
                        Value = (long)((Maximum / (Convert.ToSingle(p_height))) * (mThumbBounds.Left - mArrowWidth));
                        if (Scroll != null)
                            Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
                    }
                    break;
                case ScrollOrientation.VerticalScroll:
                    // Proposed top edge: the current top plus the mouse travel since mLastMouseY.
                    newpos = y + mThumbBounds.Top - mLastMouseY;

                    if (newpos < mArrowHeight)
                    {
                        if (mThumbBounds.Top != mArrowHeight)
                        {
                            mOldValue = Value;
                            Value = Minimum;
                            CalculateBounds();
                            Invalidate();
                            if (Scroll != null)
                                Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
                        }
                    }
                    else if (newpos > Height - (mThumbBounds.Height + mArrowHeight))
                    {
                        if (mThumbBounds.Top != Height - mThumbBounds.Height - mArrowHeight)
                        {
                            mOldValue = Value;
                            Value = Maximum;
                            CalculateBounds();
                            Invalidate();
                            if (Scroll != null)
                                Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
                        }
                    }
                    else
                    {
                        // In range: move the thumb, reshape both tracks and record the mouse
                        // point. The value is then mapped from the thumb's offset below the top
                        // arrow, as in the horizontal case.
                        mThumbBounds = new Rectangle(mThumbBounds.X, newpos, mThumbBounds.Width, mThumbBounds.Height);
                        mUpperTrackBounds = new Rectangle(0, mArrowHeight, Width, mThumbBounds.Top - mArrowHeight);
                        mLowerTrackBounds = new Rectangle(0, mThumbBounds.Bottom, Width, Height - (mThumbBounds.Bottom + mArrowHeight));
                        this.Invalidate();
                        mLastMouseY = y;
                        int p_height = Height - (mArrowHeight * 2) - mThumbBounds.Height;
                        mOldValue = Value;
                        Value = (long)((Maximum / (Convert.ToSingle(p_height))) *
                            (mThumbBounds.Top - mArrowHeight));
                        if (Scroll != null)
                            Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
                    }
                    break;
            }
        }

        #endregion

        #region Click methods

        /// <summary>
        /// Steps Value toward 0 by LargeChange for a track or SmallChange for an arrow, stopping at
        /// 0. The Value setter has already rebuilt the layout; the code below then sets the thumb
        /// and tracks again from the new Value. When Value is already 0 or below, it only repaints.
        /// </summary>
        private void TopTrack_Clicked(ClickTypes clicktype)
        {
            int newpos;
            if (Value > 0)
            {
                mOldValue = Value;
                if (clicktype == ClickTypes.Track)
                {
                    if ((Value - LargeChange) < 0)
                        Value = 0;
                    else
                        Value -= LargeChange;
                }
                else
                {
                    if ((Value - SmallChange) < 0)
                        Value = 0;
                    else
                        Value -= SmallChange;
                }

                // At 0 the thumb sits directly under the top arrow and the upper track is empty.
                if (Value == 0)
                {
                    newpos = mArrowHeight;
                    mThumbBounds = new Rectangle(mThumbBounds.X, newpos, mThumbBounds.Width, mThumbBounds.Height);
                    mUpperTrackBounds = new Rectangle(0, mArrowHeight, Width, 0);
                    mLowerTrackBounds = new Rectangle(0, newpos + mThumbBounds.Height, Width, Height - mArrowHeight - (mThumbBounds.Top + mThumbBounds.Height));
                }
                else
                {
                    //Calculate thumb Position
                    newpos = (int)(((Value / Convert.ToDouble(Maximum))
                                * (mArrowDownBounds.Top - mThumbBounds.Height - mArrowHeight)) + mArrowHeight);
                    // The position above is Value / Maximum of the space between the top arrow and
                    // the down arrow minus the thumb. Example: Value 40, Maximum 100, down arrow
                    // top 180, thumb 17, arrows 20 gives 0.4 × 143 + 20 = 77.2, truncated to 77.
                    mThumbBounds = new Rectangle(mThumbBounds.X, newpos, mThumbBounds.Width, mThumbBounds.Height);
                    mUpperTrackBounds = new Rectangle(0, mArrowHeight, Width, mThumbBounds.Top - mArrowHeight);
                    mLowerTrackBounds = new Rectangle(0, newpos + mThumbBounds.Height, Width, Height - mArrowHeight - (mThumbBounds.Top + mThumbBounds.Height));
                }
                if (Scroll != null)
                    Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
            }
            Invalidate();
        }

        /// <summary>
        /// Mirror of TopTrack_Clicked: steps toward Maximum and stops there. When Value is already
        /// at Maximum or above, it only repaints.
        /// </summary>
        private void BottomTrack_Clicked(ClickTypes clicktype)
        {
            int newpos;
            if (Value < Maximum)
            {
                mOldValue = Value;

                if (clicktype == ClickTypes.Track)
                {
                    if ((Value + LargeChange) > Maximum)
                        Value = Maximum;
                    else
                        Value += LargeChange;
                }
                else
                {
                    if ((Value + SmallChange) > Maximum)
                        Value = Maximum;
                    else
                        Value += SmallChange;
                }

                // At Maximum the thumb ends exactly at the top of the down arrow.
                if (Value == Maximum)
                {
                    newpos = mArrowDownBounds.Top - mThumbBounds.Height;
                    mThumbBounds = new Rectangle(mThumbBounds.X, newpos, mThumbBounds.Width, mThumbBounds.Height);
                    mUpperTrackBounds = new Rectangle(0, mArrowHeight, Width, mThumbBounds.Y - mArrowHeight);
                    mLowerTrackBounds = new Rectangle(0, newpos + mThumbBounds.Height, Width, Height - mArrowHeight - (mThumbBounds.Bottom));
                }
                else
                {
                    newpos = (int)(((Value / Convert.ToDouble(Maximum))
                                * (mArrowDownBounds.Top - mThumbBounds.Height - mArrowHeight)) + mArrowHeight);
                    mThumbBounds = new Rectangle(mThumbBounds.X, newpos, mThumbBounds.Width, mThumbBounds.Height);
                    mUpperTrackBounds = new Rectangle(0, mArrowHeight, Width, mThumbBounds.Top - mArrowHeight);
                    mLowerTrackBounds = new Rectangle(0, newpos + mThumbBounds.Height, Width, Height - mArrowHeight - (mThumbBounds.Bottom));
                }
                if (Scroll != null)
                    Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
            }
            Invalidate();
        }

        /// <summary>
        /// Horizontal counterpart of TopTrack_Clicked: measures along X with mArrowWidth and the
        /// right arrow's Left edge, and at 0 places the thumb right after the left arrow.
        /// </summary>
        private void LeftTrack_Clicked(ClickTypes clicktype)
        {
            int newpos;
            if (Value > 0)
            {
                mOldValue = Value;

                if (clicktype == ClickTypes.Track)
                {
                    if ((Value - LargeChange) < 0)
                        Value = 0;
                    else
                        Value -= LargeChange;
                }
                else
                {
                    if ((Value - SmallChange) < 0)
                        Value = 0;
                    else
                        Value -= SmallChange;

                }
                if (Value == 0)
                {
                    newpos = mArrowWidth;
                    mThumbBounds = new Rectangle(newpos, 0, mThumbBounds.Width, Height);
                    mUpperTrackBounds = new Rectangle(mArrowWidth, 0, mThumbBounds.Left - mArrowWidth, Height);
                    mLowerTrackBounds = new Rectangle(newpos + mThumbBounds.Width, 0, Width - mArrowWidth - mThumbBounds.Right, Height);
                }
                else
                {
                    newpos = (int)(((Value / Convert.ToDouble(Maximum))
                                * (mArrowDownBounds.Left - mThumbBounds.Width - mArrowWidth)) + mArrowWidth);
                    mThumbBounds = new Rectangle(newpos, 0, mThumbBounds.Width, Height);
                    mUpperTrackBounds = new Rectangle(mArrowWidth, 0, mThumbBounds.Left - mArrowWidth, Height);
                    mLowerTrackBounds = new Rectangle(newpos + mThumbBounds.Width, 0, Width - mArrowWidth - mThumbBounds.Right, Height);
                }
                if (Scroll != null)
                    Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
            }
            Invalidate();
        }

        /// <summary>
        /// Horizontal counterpart of BottomTrack_Clicked; at Maximum the thumb ends at the right
        /// arrow's Left edge.
        /// </summary>
        private void RightTrack_Clicked(ClickTypes clicktype)
        {
            int newpos;
            if (Value < Maximum)
            {
                mOldValue = Value;

                if (clicktype == ClickTypes.Track)
                {
                    if ((Value + LargeChange) > Maximum)
                        Value = Maximum;
                    else
                        Value += LargeChange;
                }
                else
                {
                    if ((Value + SmallChange) > Maximum)
                        Value = Maximum;
                    else
                        Value += SmallChange;
                }

                if (Value == Maximum)
                {
                    newpos = mArrowDownBounds.Left - mThumbBounds.Width;
                    mThumbBounds = new Rectangle(newpos, 0, mThumbBounds.Width, Height);
                    mUpperTrackBounds = new Rectangle(mArrowWidth, 0, mThumbBounds.Left - mArrowWidth, Height);
                    mLowerTrackBounds = new Rectangle(newpos + mThumbBounds.Width, 0, Width - mArrowWidth - mThumbBounds.Right, Height);
                }
                else
                {
                    newpos = (int)(((Value / Convert.ToDouble(Maximum))
                                * (mArrowDownBounds.Left - mThumbBounds.Width - mArrowWidth)) + mArrowWidth);
                    mThumbBounds = new Rectangle(newpos, 0, mThumbBounds.Width, Height);
                    mUpperTrackBounds = new Rectangle(mArrowWidth, 0, mThumbBounds.Left - mArrowWidth, Height);
                    mLowerTrackBounds = new Rectangle(newpos + mThumbBounds.Width, 0, Width - mArrowWidth - mThumbBounds.Right, Height);
                }
                if (Scroll != null)
                    Scroll(this, new ScrollBarEventArgs(mOldValue, Value));
            }
            Invalidate();
        }
        #endregion

        #endregion

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose; nothing here adds components to
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
