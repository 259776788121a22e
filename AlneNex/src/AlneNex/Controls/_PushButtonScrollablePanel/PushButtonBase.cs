/*
 * Holds a push button's text, size, location, press state and parent panel in private fields. Each
 * is reachable only through protected get-only and set-only property pairs, which PushButton wraps
 * as public members. No value is validated; every setter stores what it is given.
 */
using AlneNex.Controls._ScrollBar;
using System.Windows.Forms;

using System.Drawing;

using AlneNex.Controls._PushButtonScrollablePanel;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class PushButtonBase
    {
        private string mText;
        private Size mSize;
        private Point mLocation;
        private PushState mPushState;
        private PushButtonScrollablePanel mParent;
        public PushButtonBase()
        {

        }

        protected Size GetSize => mSize;
        protected Size SetSize { set => mSize = value; }

        protected Point GetLoction => mLocation;
        protected Point SetLocation { set => mLocation = value; }

        protected string GetText => mText;
        protected string SetText { set => mText = value; }

        protected PushState GetPushState => mPushState;
        protected PushState SetPushState { set => mPushState = value; }

        protected PushButtonScrollablePanel GetParent => mParent;
        /// <summary>
        /// The parent is replaced only when the new value compares unequal, so assigning the same
        /// panel again changes nothing.
        /// </summary>
        protected PushButtonScrollablePanel SetParent { set { if (mParent != value) mParent = value; } }
    }
}
