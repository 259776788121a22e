/*
 * Public face of a push button. It exposes the text, location, size, press state and owning panel
 * stored in PushButtonBase. It works out its own position by looking itself up in the owning
 * panel's PushButtons list on each read.
 */
using AlneNex.Controls._ScrollBar;
using System.Windows.Forms;
using System;

using System.Drawing;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class PushButton : PushButtonBase
    {
        public PushButton()
        {

        }

        public string Text
        {
            get => GetText;
            set => SetText = value;
        }

        public Point Location
        {
            get => GetLoction;
            set => SetLocation = value;
        }

        public Size Size
        {
            get => GetSize;
            set => SetSize = value;
        }

        public int Width => GetSize.Width;

        public int Height => GetSize.Height;

        public int Index
        {
            get
            {
                // With no parent set, this returns -1, the same value IndexOf gives for a missing
                // item.
                if (GetParent == null) return -1;

                return GetParent.PushButtons.IndexOf(this);
            }
        }

        /// <summary>
        /// True only for the Pushed state; every other PushState reads as not pressed.
        /// </summary>
        public bool IsPressed => GetPushState == PushState.Pushed ? true : false;

        /// <summary>
        /// Stores the new state without raising any event or repaint, so the caller must refresh
        /// the panel itself.
        /// </summary>
        public void State(PushState value) => SetPushState = value;

        public PushButtonScrollablePanel Parent
        {
            get => GetParent;
            set => SetParent = value;
        }
    }
}
