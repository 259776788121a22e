/*
 * Read-only data carriers for custom header painting. DrawColumnEventArgs holds a graphics
 * surface, a column's title and value, and a separate rectangle for each. DrawTitleEventArgs holds
 * a graphics surface with a single title and its rectangle. All values are fixed at construction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._Header
{
    public class DrawColumnEventArgs
    {
        private Graphics mGraphic;
        private string mTitle;
        private string mValue;
        private Rectangle mTitleBounds;
        private Rectangle mValueBounds;
        /// <summary>
        /// The two rectangles are stored exactly as given; nothing checks that they fit inside each
        /// other or stay apart.
        /// </summary>
        public DrawColumnEventArgs(Graphics graphics, string title, string value, Rectangle titlebounds, Rectangle valuebounds)
        {
            mGraphic = graphics;
            mTitle = title;
            mValue = value;
            mTitleBounds = titlebounds;
            mValueBounds = valuebounds;
        }

        public Graphics Graphics => mGraphic;
        public string Title => mTitle;
        public string Value => mValue;
        public Rectangle TitleBounds => mTitleBounds;
        public Rectangle ValueBounds => mValueBounds;
    }

    public class DrawTitleEventArgs
    {
        public DrawTitleEventArgs(Graphics graphics, string title, Rectangle bounds)
        {
            Graphics = graphics;
            Title = title;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }
        public string Title { get; }
        public Rectangle Bounds { get; }
    }
}
