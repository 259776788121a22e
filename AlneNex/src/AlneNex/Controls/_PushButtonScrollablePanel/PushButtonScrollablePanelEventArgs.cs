/*
 * Event data for the push button panel. DrawItemEventArgs passes a graphics surface, a button and
 * the rectangle to paint it in. PushButtonStateChangedEventArgs names the button whose press state
 * changed. Both are fixed at construction and read-only.
 */
using System;

using System.Drawing;

using AlneNex.Controls._PushButtonScrollablePanel;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class DrawItemEventArgs : EventArgs
    {
        private Graphics mGraphic;
        private PushButton mPushButton;
        private Rectangle mBounds;
        public DrawItemEventArgs(Graphics graphics, PushButton pushbutton, Rectangle bounds)
        {
            mGraphic = graphics;
            mPushButton = pushbutton;
            mBounds = bounds;
        }

        public Graphics Graphics => mGraphic;
        public PushButton PushButton => mPushButton;
        public Rectangle Bounds => mBounds;
    }

    public class PushButtonStateChangedEventArgs : EventArgs
    {
        public PushButtonStateChangedEventArgs(PushButton pushbutton)
        {
            PushButton = pushbutton;
        }
        public PushButton PushButton { get; }

    }
}
