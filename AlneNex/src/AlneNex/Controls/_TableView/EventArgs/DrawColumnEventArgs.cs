using System;
using System.Drawing;

using AlneNex.Controls._TableView.Columns;
using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// The DrawColumn event arguments that accompany a Paint() event.
    /// </summary>
    public class DrawColumnEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stores the graphics object uniquely representing the control.
        /// </summary>
        private Graphics mGraphic;
        /// <summary>
        /// The ColumnItem() object being drawn.
        /// </summary>
        private object mItem;
        /// <summary>
        /// Represents the bounds of where this item will be drawn.
        /// </summary>
        private Rectangle mBounds;

        /// <summary>
        /// Stores the bool value representing whether gridlines should be shown.
        /// </summary>
        private bool mGridLines;
        /// <summary>
        /// Stores the colour to render the gridlines as.
        /// </summary>
        private Color mGridColour;
        /// <summary>
        /// Stores the thickness of the lines in pixels.
        /// </summary>
        private float mGridThickness;

        /// <summary>
        /// Constructor for DrawColumnEventArgs class.
        /// </summary>
        public DrawColumnEventArgs( Graphics graphics, object item, Rectangle bounds, bool gridlines, Color gridcolour, float gridthickness) {
            this.mGraphic = graphics;
            this.mItem = item;
            this.mBounds = bounds;
            this.mGridLines = gridlines;
            this.mGridColour = gridcolour;
            this.mGridThickness = gridthickness;
        }

        /// <summary>
        /// Property for accessing the Graphics element.
        /// </summary>
        public Graphics Graphics { get { return this.mGraphic; } }
        /// <summary>
        /// Property for accessing the ColumnItem() element.
        /// </summary>
        public object Item { get { return this.mItem; } }
        /// <summary>
        /// Property for accessing the Rectangle bounds of the ColumnItem() when drawn.
        /// </summary>
        public Rectangle Bounds { get { return this.mBounds; } }

        /// <summary>
        /// Property for accessing the Bool indicator of gridlines.
        /// </summary>
        public bool Gridlines { get { return this.mGridLines; } }
        /// <summary>
        /// Property for accessing the Colour to define the gridlines as.
        /// </summary>
        public Color GridColour { get { return this.mGridColour; } }
        /// <summary>
        /// Property for accessing the thickness of the lines.
        /// </summary>
        public float GridThickness { get { return this.mGridThickness; } }

        /// <summary>
        /// Method for drawing the gridlines with specific arguments.
        /// </summary>
        public void DrawGridlines() {
            // Nothing is drawn unless gridlines were enabled when the arguments were built.
            if ( this.mGridLines )
                TableRenderer.DrawGridLines( this.mGraphic, this.mGridColour, this.mGridThickness, this.mBounds);
        }
    }
}
