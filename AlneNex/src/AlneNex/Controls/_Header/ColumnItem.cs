/*
 * Publishes a header column's size, location, text and value as public read-write properties over
 * ItemBase's protected accessor pairs.
 */
using System.Drawing;


namespace AlneNex.Controls._Header
{
    public class ColumnItem : ItemBase
    {
        public Size Size
        {
            get => GetSize;
            set => SetSize = value;
        }

        public Point Location
        {
            get => GetLocation;
            set => SetLocation = value;
        }

        public string Text
        {
            get => GetText;
            set => SetText = value;
        }

        public string Value
        {
            get => GetValue;
            set => SetValue = value;
        }

        /// <summary>
        /// Rebuilt from the stored location and size on every read and has no setter; change
        /// Location or Size to move or resize the column.
        /// </summary>
        public Rectangle Bounds => new Rectangle(GetLocation.X, GetLocation.Y, GetSize.Width, GetSize.Height);
    }
}
