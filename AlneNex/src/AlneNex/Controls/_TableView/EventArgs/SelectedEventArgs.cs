using System;
using System.Drawing;
using System.Windows.Forms;

using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// The Selected event arguments that accompany a Selected event.
    /// </summary>
    public class SelectedEventArgs : System.EventArgs
    {
        /// <summary>
        ///  Holds the MouseButton that was used in the Selected event.
        /// </summary>
        private MouseButtons mMouseButtons;

        /// <summary>
        /// Holds the number of times the item was clicked
        /// </summary>
        private int mClicks;

        /// <summary>
        /// Holds the scroll wheel scroll rate
        /// </summary>
        private int mDelta;

        /// <summary>
        /// Holds the position on screen the mouse clicked.
        /// </summary>
        private Point mLocation;
        /// <summary>
        /// Where the cursor was horizontally, when clicked.
        /// </summary>
        private int mX;        
        /// <summary>
        /// Where the cursor was vertically, when clicked.
        /// </summary>
        private int mY;

        /// <summary>
        /// Constructor for SelectedEventArgs class.
        /// </summary>
        public SelectedEventArgs( object item, MouseEventArgs e, Rectangle bounds )
        {
            this.Item = item;

            // A null MouseEventArgs leaves the button as None, the clicks, delta and coordinates
            // at 0, and Location empty. Selections raised without a mouse event therefore still
            // carry the item and its bounds.
            if ( e != null ) {
                this.mMouseButtons = e.Button;
                this.mClicks = e.Clicks;
                this.mDelta = e.Delta;
                this.mLocation = e.Location;
                this.mX = e.X;
                this.mY = e.Y;
            }

            this.Bounds = bounds;
        }

        /// <summary>
        /// Holds the item that was selected.
        /// </summary>
        public object Item { get; }
        /// <summary>
        /// Property allowing us to determine which mouse button was clicked.
        /// </summary>
        public MouseButtons MouseButtons { get { return this.mMouseButtons; } }
        /// <summary>
        /// Property allowing us to determine how many times the user clicked a specific row.
        /// </summary>
        public int Clicks { get { return this.mClicks; } }
        /// <summary>
        /// Property allowing us to determine the scroll rate of the mouse wheel.
        /// </summary>
        public int Delta { get { return this.mDelta; } }
        /// <summary>
        /// Property showing the precise position of where the mouse clicked.
        /// </summary>
        public Point Location { get { return this.mLocation; } }
        /// <summary>
        /// Property showing the X position of where the mouse clicked.
        /// </summary>
        public int X { get { return this.mX; } }
        /// <summary>
        /// Property showing the Y position of where the mouse clicked.
        /// </summary>
        public int Y { get { return this.mY; } }
        /// <summary>
        /// Holds the bounds of where the item is.
        /// </summary>
        public Rectangle Bounds { get; }
        /// <summary>
        /// For determining if the SelectedArgs have been updated since a cycle.
        /// </summary>
        public bool Updated { get; set; }
    }
}
