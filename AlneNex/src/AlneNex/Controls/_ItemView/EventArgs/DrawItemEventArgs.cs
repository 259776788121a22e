using System.Drawing;

namespace AlneNex.Controls._ItemView.EventArgs
{
    /// <summary>
    /// The Draw event arguments that accompany a Paint() event.
    /// </summary>
    public class DrawItemEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stores the graphics object uniquely representing the control.
        /// </summary>
        private Graphics mGraphic;
        /// <summary>
        /// The ItemViewItem() object being drawn.
        /// </summary>
        private ItemViewItem mItem;
        /// <summary>
        /// Represents the bounds of where this item will be drawn.
        /// </summary>
        private Rectangle mBounds;

        /// <summary>
        /// Constructor for DrawItemEventArgs class.
        /// </summary>
        public DrawItemEventArgs(Graphics graphics, ItemViewItem item, Rectangle bounds)
        {
            // The bounds are fixed at construction. They are not re-read from the item.
            this.mGraphic = graphics;
            this.mItem = item;
            this.mBounds = bounds;
        }

        /// <summary>
        /// Property for accessing the Graphics element.
        /// </summary>
        public Graphics Graphics { get { return this.mGraphic; } }
        /// <summary>
        /// Property for accessing the ItemViewItem() element.
        /// </summary>
        public ItemViewItem Item { get { return this.mItem; } }
        /// <summary>
        /// Property for accessing the Rectangle bounds of the ItemViewItem() when drawn.
        /// </summary>
        public Rectangle Bounds { get { return this.mBounds; } }
    }
}
