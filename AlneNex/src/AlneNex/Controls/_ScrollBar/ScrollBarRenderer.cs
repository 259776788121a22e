/*
 * Static painters for a custom scroll bar: the thumb, the two arrow buttons with triangle glyphs,
 * and the track on either side of the thumb. DrawArrows fills both arrow rectangles and hands each
 * to DrawGlyph. It picks left and right glyphs for a horizontal bar, or up and down for a vertical
 * one. Each method creates its own brush inside the call and disposes it before returning.
 */
using System.Windows.Forms;
using System.Drawing;

using AlneNex.Controls._ScrollBar;

namespace AlneNex.Controls._ScrollBar
{
    public class ScrollBarRenderer
    {
        /// <summary>
        /// The thumb is filled as a plain rectangle whatever the orientation.
        /// </summary>
        public static void DrawThumb(Graphics graphics, ScrollOrientation orientation, Color background, Rectangle bounds)
        {
            using (SolidBrush brush = new SolidBrush(background))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>
        /// upperbounds is the left or top button and lowerbounds the right or bottom one. Each is
        /// filled before its glyph, so the glyph lands on top. An orientation value other than the
        /// two handled draws nothing.
        /// </summary>
        public static void DrawArrows(Graphics graphics, ScrollOrientation orientation, Color background, Color glyphcolour, Rectangle upperbounds, Rectangle lowerbounds)
        {
            using (SolidBrush brush = new SolidBrush(background))
            {
                switch (orientation)
                {
                    case ScrollOrientation.HorizontalScroll:
                        graphics.FillRectangle(brush, upperbounds);
                        ScrollBarRenderer.DrawGlyph(graphics, GlyphDirectionTypes.Left, glyphcolour, upperbounds);

                        graphics.FillRectangle(brush, lowerbounds);
                        ScrollBarRenderer.DrawGlyph(graphics, GlyphDirectionTypes.Right, glyphcolour, lowerbounds);
                        break;
                    case ScrollOrientation.VerticalScroll:
                        graphics.FillRectangle(brush, upperbounds);
                        ScrollBarRenderer.DrawGlyph(graphics, GlyphDirectionTypes.Up, glyphcolour, upperbounds);

                        graphics.FillRectangle(brush, lowerbounds);
                        ScrollBarRenderer.DrawGlyph(graphics, GlyphDirectionTypes.Down, glyphcolour, lowerbounds);
                        break;
                }
            }
        }

        /// <summary>
        /// Paints the track on either side of the thumb. A part with zero or negative length
        /// (width when horizontal, height when vertical) is skipped, which happens when the thumb
        /// touches that end.
        /// </summary>
        public static void DrawTracks(Graphics graphics, ScrollOrientation orientation, Color trackcolour, Rectangle upperbounds, Rectangle lowerbounds)
        {
            // Only the length along the bar is tested; the other dimension is passed to
            // FillRectangle as given.
            switch (orientation)
            {
                case ScrollOrientation.HorizontalScroll:
                    using (SolidBrush track = new SolidBrush(trackcolour))
                    {
                        if (upperbounds.Width > 0) graphics.FillRectangle(track, upperbounds);
                        if (lowerbounds.Width > 0) graphics.FillRectangle(track, lowerbounds);
                    }
                    break;
                case ScrollOrientation.VerticalScroll:
                    using (SolidBrush track = new SolidBrush(trackcolour))
                    {
                        if (upperbounds.Height > 0) graphics.FillRectangle(track, upperbounds);
                        if (lowerbounds.Height > 0) graphics.FillRectangle(track, lowerbounds);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws a small filled triangle around a centre point. Up and Down glyphs are 8 px wide
        /// and 5 px tall; Left and Right glyphs are 7 px wide and 8 px tall.
        /// </summary>
        public static void DrawGlyph(Graphics graphics, GlyphDirectionTypes glyphdirectiontype, Color colour, Rectangle bounds)
        {
            int X, Y;
            // The brush is disposed in the finally block, so it is released even if FillPolygon
            // throws.
            SolidBrush sbrsh = new SolidBrush(colour);
            try
            {
                Point[] Points = null;

                switch (glyphdirectiontype)
                {
                    case GlyphDirectionTypes.Up:
                        // Centre is half of Right and Bottom. For bounds (0,0,17,17): X=8, Y=8,
                        // giving points (4,10), (8,5), (12,10).
                        X = (int)(bounds.Right * 0.5f);
                        Y = (int)(bounds.Bottom * 0.5f);

                        Points = new Point[] { new Point(X - 4, Y + 2),
                                       new Point(X, Y -3),
                                       new Point(X + 4, Y + 2) };
                        break;
                    case GlyphDirectionTypes.Right:
                        // X is offset by Left, but Y is half the height alone. For bounds
                        // (83,0,17,17): X=91, Y=8, giving (88,4), (95,8), (88,12).
                        X = bounds.Left + (int)(bounds.Width * 0.5f);
                        Y = (int)(bounds.Height * 0.5f);

                        Points = new Point[] { new Point(X - 3, Y - 4),
                                       new Point(X + 4, Y),
                                       new Point(X - 3, Y + 4) };
                        break;
                    case GlyphDirectionTypes.Down:
                        // Y is offset by bounds.Y, but X is half of Right. For bounds
                        // (0,83,17,17): X=8, Y=91, giving (4,89), (8,94), (12,89).
                        X = (int)(bounds.Right * 0.5f);
                        Y = bounds.Y + (int)(bounds.Height * 0.5f);

                        Points = new Point[] { new Point(X - 4, Y - 2),
                                       new Point(X, Y + 3),
                                       new Point(X + 4, Y - 2) };
                        break;
                    case GlyphDirectionTypes.Left:
                        // Uses the same centre as Up. For bounds (0,0,17,17): X=8, Y=8, giving
                        // (11,4), (4,8), (11,12).
                        X = (int)(bounds.Right * 0.5f);
                        Y = (int)(bounds.Bottom * 0.5f);

                        Points = new Point[] { new Point(X + 3, Y - 4),
                                       new Point(X - 4, Y),
                                       new Point(X + 3, Y + 4) };
                        break;
                }
                graphics.FillPolygon(sbrsh, Points);
            }
            finally { sbrsh?.Dispose(); }
        }
    }
}
