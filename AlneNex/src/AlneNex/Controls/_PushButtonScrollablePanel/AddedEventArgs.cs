/*
 * Carries a push button and the list index it was reported at to handlers of the Added event.
 */
using System;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class AddedEventArgs : EventArgs
    {
        public AddedEventArgs(PushButton pushbutton, int index)
        {
            PushButton = pushbutton;
            Index = index;
        }
        public PushButton PushButton { get; }
        public int Index { get; }
    }
}
