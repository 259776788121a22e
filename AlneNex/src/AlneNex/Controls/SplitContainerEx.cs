/*
 * Paints the splitter of a standard split container itself: an optional solid fill, a dark edge,
 * and a gripper at the splitter's centre when the splitter can be moved. Each colour property
 * repaints at once, and all drawing goes through SplitContainerRenderer in OnPaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace AlneNex.Controls
{
    using AlneNex.Controls._SplitContainerEx;

    public class SplitContainerEx : SplitContainer
    {
        #region Members
        private Color mSplitterColour;
        private bool mSplitterColorize;
        private Color mGripperColour;
        #endregion

        #region Constructors
        public SplitContainerEx()
            : base()
        {

            // UserPaint makes this control draw itself, so OnPaint below does the drawing.
            this.SetStyle(ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint, true);

            this.UpdateStyles();

            mGripperColour = Color.White;

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// When false, the splitter keeps the container's background and only the edge and gripper
        /// are drawn.
        /// </summary>
        [Category("Apperance")]
        [Description("Enables/diable colouring of the splitter bar")]
        public bool SplitterColorize
        {
            get
            {
                return mSplitterColorize;
            }
            set
            {
                mSplitterColorize = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Used only while SplitterColorize is true.
        /// </summary>
        [Category("Apperance")]
        [Description("The colour the splitter bar should be")]
        [DefaultValue(typeof(Color), "Transparent"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SplitterColour
        {
            get
            {
                return mSplitterColour;
            }
            set
            {
                mSplitterColour = value;
                this.Refresh();
            }
        }

        [Category("Apperance")]
        [DefaultValue(typeof(Color), "White")]
        public Color GripperColour
        {
            get
            {
                return mGripperColour;
            }
            set
            {
                mGripperColour = value;
                this.Refresh();
            }
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Draws only within SplitterRectangle. A fixed splitter gets the edge but no gripper.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int verticalcentre, horizontalcentre;
            Rectangle bounds = this.SplitterRectangle;
            if (mSplitterColorize)
                SplitContainerRenderer.DrawBackground(e.Graphics, mSplitterColour, bounds);

            SplitContainerRenderer.DrawEdge(e.Graphics, this.Orientation, Color.FromArgb(20, 20, 20), bounds);
            if (this.IsSplitterFixed)
                return;
            // Gripper centre, rounded down: a splitter at Y 100 with height 5 gives 100 +
            // floor(2.5) = 102.
            verticalcentre = this.SplitterRectangle.Y + (int)(Math.Floor((double)(this.SplitterRectangle.Height * .5f)));
            horizontalcentre = bounds.X + (int)(Math.Floor((double)(bounds.Width * .5f)));
            SplitContainerRenderer.DrawGripper(e.Graphics, this.Orientation, verticalcentre, horizontalcentre, mGripperColour);
        }
        #endregion
    }
}
