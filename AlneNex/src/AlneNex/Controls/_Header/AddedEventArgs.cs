/*
 * Carries a header column and the list index it was reported at to handlers of the Added event.
 */
using System;

namespace AlneNex.Controls._Header
{
    public class AddedEventArgs : EventArgs
    {
        public AddedEventArgs(ColumnItem column, int index)
        {
            Column = column;
            Index = index;
        }

        public ColumnItem Column { get; }
        public int Index { get; }
    }
}
