/*
 * Drawing helpers with no state for the push button panel: fill a rectangle, outline it, and write
 * centred single-line text. Each call creates and disposes its own brush or pen, so callers pass
 * only colours.
 */
using AlneNex.Controls._ScrollBar;
using System.Windows.Forms;

using System.Drawing;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class PushButtonScrollablePanelRenderer
    {
        public static void DrawBackground(Graphics graphics, Color colour, Rectangle bounds)
        {
            using (SolidBrush brush = new SolidBrush(colour))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }

        public static void DrawBorder(Graphics graphics, Color colour, Rectangle bounds)
        {
            using (Pen pen = new Pen(colour))
            {
                // Graphics.DrawRectangle with a 1 px pen covers one pixel more than Width and
                // Height, so outlining the full client rectangle leaves the right and bottom edges
                // outside it.
                graphics.DrawRectangle(pen, bounds);
            }
        }

        public static void DrawText(Graphics graphics, string text, Font font, Color colour, Rectangle bounds)
        {
            // NoPadding removes TextRenderer's default side padding so centring uses the whole
            // bounds; SingleLine keeps long text on one line instead of wrapping.
            TextRenderer.DrawText(graphics, text, font, bounds, colour, TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }
}
