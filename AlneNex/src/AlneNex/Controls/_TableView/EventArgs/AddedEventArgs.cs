using System;

namespace AlneNex.Controls._TableView.EventArgs
{
    /// <summary>
    /// The Added event arguments that accompany and Add event.
    /// </summary>
    public class AddedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor for AddedEventArgs class.
        /// </summary>
        public AddedEventArgs(object item, int index)
        {
            // Index comes from IndexOf at raise time. If the same item is added twice, it is the
            // position of the first occurrence.
            this.Item = item;
            this.Index = index;
        }

        /// <summary>
        /// Holds the item that was added.
        /// </summary>
        public object Item { get; }

        /// <summary>
        /// Holds the index pertaining to the item that was added.
        /// </summary>
        public int Index { get; }
    }
}
