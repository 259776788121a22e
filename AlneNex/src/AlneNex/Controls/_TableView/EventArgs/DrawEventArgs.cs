using System;
using System.Drawing;

using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// The Draw event arguments that accompany a Paint() event.
    /// </summary>
    public class DrawEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stores the graphics object uniquely representing the control.
        /// </summary>
        private Graphics mGraphic;
        /// <summary>
        /// The HeaderItem() object being drawn.
        /// </summary>
        private object mItem;
        /// <summary>
        /// Represents the bounds of where this item will be drawn.
        /// </summary>
        private Rectangle mBounds;

        /// <summary>
        /// Constructor for DrawEventArgs class.
        /// </summary>
        public DrawEventArgs(Graphics graphics, object item, Rectangle bounds)
        {
            this.mGraphic = graphics;
            this.mItem = item;
            this.mBounds = bounds;
        }

        /// <summary>
        /// Property for accessing the Graphics element.
        /// </summary>
        public Graphics Graphics { get { return this.mGraphic; } }
        /// <summary>
        /// Property for accessing the HeaderItem() element.
        /// </summary>
        public object Item { get { return this.mItem; } }
        /// <summary>
        /// Property for accessing the Rectangle bounds of the HeaderItem() when drawn.
        /// </summary>
        public Rectangle Bounds { get { return this.mBounds; } }
    }
}
