/*
 * Static drawing helpers for CircleProgressBar: one rotates the coordinate system about the centre
 * of a rectangle, the other draws text centred both ways in it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._CircleProgressBar
{
    public class CircleProgressBarRenderer
    {
        public static void Rotate(Graphics graphics, float angle, Rectangle bounds)
        {
            // Translating to the centre, rotating, then translating back turns the drawing about
            // the rectangle's centre rather than the origin.
            graphics.TranslateTransform(bounds.X + bounds.Width * 0.5f, bounds.Y + bounds.Height * 0.5f);
            graphics.RotateTransform(angle);
            graphics.TranslateTransform(-(bounds.X + bounds.Width * 0.5f), -(bounds.Y + bounds.Height * 0.5f));
        }

        public static void DrawText(Graphics graphics, string text, Font font, Color color, Rectangle bounds)
        {
            TextRenderer.DrawText(graphics, text, font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }
}
