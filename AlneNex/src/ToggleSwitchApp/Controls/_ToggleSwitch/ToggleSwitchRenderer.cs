/*
 * Stateless GDI+ helpers for painting a toggle switch: each static method draws one layer into the
 * given Graphics and disposes the brushes, pens and paths it creates, except the path
 * CreateCurvedPath returns, which the caller owns. CreateCurvedPath makes the rounded track that
 * DrawColourBackground fills, DrawText puts the label on the side that matches the state,
 * DrawToggle paints the knob, and DrawDisabled lays a grey veil over a rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace ToggleSwitchApp.Controls._ToggleSwitch
{
    public class ToggleSwitchRenderer
    {
        public static GraphicsPath CreateCurvedPath(Rectangle bounds)
        {
            // Cap width is 45% of the width, at most 28, truncated: width 50 gives 22.5 and so 22,
            // width 100 gives 45, capped to 28.
            float width = (int)Math.Min(bounds.Width * .45f, 28);
            GraphicsPath path = new GraphicsPath();

            Rectangle arc = new Rectangle(bounds.X, bounds.Y, (int)width, bounds.Height);
            // Angles run clockwise from the x-axis, so 90 to 270 draws the left half-ellipse, the
            // second arc draws the right one from the top, and CloseAllFigures adds the straight
            // top and bottom edges.
            path.AddArc(arc, 90, 180);

            arc = new Rectangle(bounds.Right - (int)width, bounds.Y, (int)width, bounds.Height);
            path.AddArc(arc, 270, 180);

            path.CloseAllFigures();

            return path;
        }

        public static void DrawBackGround(Graphics graphic, Color colourtop, Color colourbottom, Rectangle bounds)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, colourtop, colourbottom, LinearGradientMode.Vertical))
            {
                graphic.FillRectangle(brush, bounds);
            }
        }

        public static void DrawColourBackground(Graphics graphic, ToggleState state, Color colouron, Color coloroff, GraphicsPath path)
        {
            if (path != null)
            {
                using (SolidBrush brush = new SolidBrush((state == ToggleState.On) ? colouron : coloroff))
                {
                    // A faint 2-pixel pen (alpha 10) is drawn under the 1-pixel DarkGray outline.
                    using (Pen linepen = new Pen(Color.FromArgb(10, Color.Black), 2))
                    {
                        graphic.FillPath(brush, path);
                        graphic.DrawPath(linepen, path);
                        graphic.DrawPath(Pens.DarkGray, path);
                    }
                }
            }
        }

        public static void DrawText(Graphics graphic, ToggleState state, Font font, string texton, Color colouron, string textoff, Color colouroff, Rectangle bounds)
        {
            Color color = (state == ToggleState.On) ? colouron : colouroff;
            Point point;
            // NoPadding and an unbounded size give the natural one-line size, and drawing uses the
            // same flags so the placement matches.
            Size s = TextRenderer.MeasureText((state == ToggleState.On) ? texton : textoff, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);

            if (state == ToggleState.On)
            {
                // The vertical offset uses bounds.Height alone, not bounds.Y: height 30 and text
                // height 14 give y = 8.
                point = new Point(bounds.X + 10, (int)((bounds.Height - s.Height) * .5f));
            } 
            else
            {
                // Right-aligned 10 pixels from the right edge: Right 100 and text width 30 give x
                // = 60.
                point = new Point(bounds.Right - (s.Width + 10), (int)((bounds.Height - s.Height) * .5f));
            }

            TextRenderer.DrawText(graphic, ((state == ToggleState.On) ? texton : textoff), font, point, color, TextFormatFlags.NoPadding);
        }

        public static void DrawToggle(Graphics graphic, ToggleState state, Rectangle onbounds, Rectangle offbounds)
        {
            Rectangle bounds = (state == ToggleState.On) ? onbounds : offbounds;

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(32, Color.Black)))
            {
                // A translucent copy shifted 2 pixels right and down acts as a shadow under the
                // white knob.
                graphic.FillEllipse(brush, new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width, bounds.Height));
            } 

            graphic.FillEllipse(Brushes.White, bounds);

            // The inner circle is inset 2 pixels on each side and shaded from grey at the top to
            // white at the bottom.
            Rectangle circleBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(circleBounds);
                using (LinearGradientBrush brush = new LinearGradientBrush(circleBounds, Color.FromArgb(208, 208, 208), Color.White, LinearGradientMode.Vertical))
                {
                    graphic.FillPath(brush, path);
                }
            }
        }

        public static void DrawDisabled(Graphics graphic, Rectangle bounds)
        {
            // Alpha 225 of 255 nearly hides what is underneath.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(225, Color.DarkGray)))
            {
                graphic.FillRectangle(brush, bounds);
            }
        }
    }
}
