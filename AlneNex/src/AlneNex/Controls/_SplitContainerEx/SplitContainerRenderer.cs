using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AlneNex.Controls._SplitContainerEx
{
    /// <summary>
    /// SplitContainerRenderer class, responsible for drawing a custom 
    /// object, with custom glyphs and a background.
    /// </summary>
    public class SplitContainerRenderer
    {
        /// <summary>
        /// Draws the background for the control.
        /// </summary>
        /// <param name="graphics">The graphics object that draws the control.</param>
        /// <param name="colour">The colour of the control.</param>
        /// <param name="bounds">The boundary of the control.</param>
        public static void DrawBackground(Graphics graphics, Color colour, Rectangle bounds)
        {
            // The brush is disposed after the fill, so each call creates its own GDI object.
            using ( SolidBrush background = new SolidBrush(colour) ) {
                graphics.FillRectangle(background, bounds);
            }
        }

        /// <summary>
        /// Draws a shadow border for the control.
        /// </summary>
        /// <param name="graphics">The graphics object that draws the control.</param>
        /// <param name="orientation">The horizontal or vertical orientation of the split bar</param>
        /// <param name="colour">The colour of the border.</param>
        /// <param name="bounds">The boundary of the control.</param>
        public static void DrawEdge(Graphics graphics, Orientation orientation, Color colour, Rectangle bounds)
        {
            using ( Pen edge = new Pen(colour) ) {
                if ( orientation == Orientation.Vertical ) {
                    // Right and Bottom lie one pixel outside the rectangle. The -1 keeps the lines
                    // inside the bounds.
                    graphics.DrawLine(edge, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 1);
                    graphics.DrawLine(edge, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                } else {
                    graphics.DrawLine(edge, bounds.Left, bounds.Top, bounds.Right - 1, bounds.Top);
                    graphics.DrawLine(edge, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// Draws the glyphs for the control.
        /// </summary>
        /// <param name="graphics">The graphics object that draws the control.</param>
        /// <param name="orientation">The horizontal or vertical orientation of the split bar</param>
        /// <param name="verticalcentre">The vertical centre of the glyphs.</param>
        /// <param name="horizontalcentre">The horizontal centre of the glyphs.</param>
        /// <param name="colour">The colour of the glyph.</param>
        public static void DrawGripper(Graphics graphics, Orientation orientation, int verticalcentre, int horizontalcentre, Color colour)
        {
            using ( Pen gripPen = new Pen(colour) ) {
                if ( orientation == Orientation.Vertical ) {
                    // A vertical bar draws 7 rows of two-pixel dashes, at y offsets -6 to +6 in
                    // steps of 2, with 6 dashes per row at x offsets -11, -7, -3, 1, 5 and 9.
                    for ( int y = verticalcentre - 6; y <= verticalcentre + 6; y += 2 ) {
                        for ( int x = horizontalcentre - 11; x <= horizontalcentre + 9; x += 4 )
                            graphics.DrawLine(gripPen, x, y, x + 1, y );
                    }
                } else {
                    // A horizontal bar draws 5 rows, at offsets -4 to +4, with 6 dashes per row at
                    // x offsets -10 to +10 in steps of 4.
                    for ( int y = verticalcentre - 4; y <= verticalcentre + 4; y += 2 ) {
                        for ( int x = horizontalcentre - 10; x <= horizontalcentre + 10; x += 4 )
                            graphics.DrawLine(gripPen, x, y, x + 1, y);
                    }
                }
            }
        }
    }
}
