using System;
using System.Drawing;

using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// Carries one row's drawing state: the hover target, the mouse position and the three
    /// background colours to choose from.
    /// </summary>
    public class DrawRowEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stores the graphics object uniquely representing the control.
        /// </summary>
        private Graphics mGraphic;
        /// <summary>
        /// Represents the RowItem being drawn.
        /// </summary>
        private RowItem mRow;
        /// <summary>
        /// Represents whether Row HotTracking is enabled.
        /// </summary>
        private bool mHotTracking;
        /// <summary>
        /// Stores the RowItem that the cursor is currently hovering over.
        /// </summary>
        private RowItem mHoverRow;
        /// <summary>
        /// Stores the current position of the mouse.
        /// </summary>
        private Point mMouseLocation;
        /// <summary>
        /// Represents the bounds of where this item will be drawn.
        /// </summary>
        private Rectangle mBounds;

        /// <summary>
        /// Stores the background colour of a row when it's hovered.
        /// </summary>
        private Color mRowHoveredColour;
        /// <summary>
        /// Stores the background colour of a row when it's odd.
        /// </summary>
        private Color mRowOddColour;
        /// <summary>
        /// Stores the background colour of a row when it's even.
        /// </summary>
        private Color mRowEvenColour;

        /// <summary>
        /// Constructor for DrawRowEventArgs class.
        /// </summary>
        public DrawRowEventArgs(Graphics graphics, RowItem row, bool hottracking, RowItem hoverrow, Point mouselocation, Rectangle bounds, Color rowhoveredcolour, Color rowoddcolour, Color rowevencolour)
        {
            // Every value is captured at construction. Later changes to the table do not update
            // these arguments.
            this.mGraphic = graphics;
            this.mRow = row;
            this.mHotTracking = hottracking;
            this.mHoverRow = hoverrow;
            this.mMouseLocation = mouselocation;
            this.mBounds = bounds;
            this.mRowHoveredColour = rowhoveredcolour;
            this.mRowOddColour = rowoddcolour;
            this.mRowEvenColour = rowevencolour;
        }

        /// <summary>
        /// Property for accessing the Graphics element.
        /// </summary>
        public Graphics Graphics { get { return this.mGraphic; } }
        /// <summary>
        /// Property for accessing the RowItem element.
        /// </summary>
        public RowItem Row { get { return this.mRow; } }
        /// <summary>
        /// Property for accessing the bool value of HotTracking.
        /// </summary>
        public bool HotTracking { get { return this.mHotTracking; } }
        /// <summary>
        /// Property for determining whether the cursor is currently hovering over this RowItem.
        /// </summary>
        public bool IsHoveredRow { get { return this.mRow == this.mHoverRow; } }
        /// <summary>
        /// Property for accessing the position of the mouse.
        /// </summary>
        public Point MouseLocation { get { return this.mMouseLocation; } }
        /// <summary>
        /// Property for accessing the Rectangle bounds of the RowItem when drawn.
        /// </summary>
        public Rectangle Bounds { get { return this.mBounds; } }
        /// <summary>
        /// Colour to display when the cursor is hovering over the RowItem.
        /// </summary>
        public Color RowHoveredColour { get { return this.mRowHoveredColour; } }
        /// <summary>
        /// Colour to display when the RowItem is odd.
        /// </summary>
        public Color RowOddColour { get { return this.mRowOddColour; } }
        /// <summary>
        /// Colour to display when the RowItem is even.
        /// </summary>
        public Color RowEvenColour { get { return this.mRowEvenColour; } }
    }
}
