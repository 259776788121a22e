using System;
using System.Drawing;

using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// The HoverCleared event arguments that accompany a HoverCleared event.
    /// </summary>
    public class HoverClearedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor for HoverClearedEventArgs class.
        /// </summary>
        public HoverClearedEventArgs(object item, Rectangle bounds)
        {
            // Bounds is where the item was when the hover ended. It is the area the handler can
            // redraw.
            this.Item = item;
            this.Bounds = bounds;
        }

        /// <summary>
        /// Holds the item that was hovered.
        /// </summary>
        public object Item { get; }
        /// <summary>
        /// Holds the bounds of where the item was.
        /// </summary>
        public Rectangle Bounds { get; }
    }
}
