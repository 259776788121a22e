/*
 * Keeps an item's size, location, text and value in private fields. Each is reachable only through
 * a protected get-only and set-only pair, so derived types choose what to publish.
 */
using System.Drawing;

namespace AlneNex.Controls._Header
{
    public class ItemBase
    {
        private Size mSize;
        private Point mLocaton;
        private string mText;
        private string mValue;

        protected Size GetSize => mSize;
        protected Size SetSize { set => mSize = value; }

        protected Point GetLocation => mLocaton;
        protected Point SetLocation { set => mLocaton = value; }
        
        protected string GetText => mText;
        /// <summary>
        /// Assignment happens only when the new string differs by value; null is compared like any
        /// other string.
        /// </summary>
        protected string SetText { set { if (mText != value) mText = value; } }

        protected string GetValue => mValue;
        protected string SetValue { set { if (mValue != value) mValue = value; } }
    }
}
