using System;
using System.Drawing;

using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// The Hover event arguments that accompany a Hover event.
    /// </summary>
    public class HoverEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor for HoverEventArgs class.
        /// </summary>
        public HoverEventArgs( object item, int x, int y, Rectangle bounds )
        {
            // X and Y are cursor coordinates, kept separately from the item's Bounds.
            this.Item = item;
            this.X = x;
            this.Y = y;
            this.Bounds = bounds;
        }

        /// <summary>
        /// the X cursor position.
        /// </summary>
        public int X { get; }
        /// <summary>
        /// the Y cursor position.
        /// </summary>
        public int Y { get; }
        /// <summary>
        /// Holds the item being hovered over.
        /// </summary>
        public object Item { get; }
        /// <summary>
        /// Holds the bounds of where the item is.
        /// </summary>
        public Rectangle Bounds { get; }
        /// <summary>
        /// For determining if the HoverArgs have been updated since a cycle.
        /// </summary>
        public bool Updated { get; set; }
    }
}
