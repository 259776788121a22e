/*
 * Outlines a table area with a rectangle drawn by a pen of the given colour and thickness.
 */
using System.Drawing;

namespace AlneNex.Controls._TableView
{
    public class TableRenderer
    {
        public static void DrawGridLines(Graphics graphics, Color colour, float thickness, Rectangle bounds)
        {
            // The using block disposes the pen once the outline is drawn.
            using (Pen pen = new Pen(colour, thickness))
            {
                graphics.DrawRectangle(pen, bounds);
            }
        }
    }
}
