namespace AlneNex.Controls._ScrollBar
{
    /// <summary>
    /// The ScrollBar event arguments for the Scroll event.
    /// </summary>
    public class ScrollBarEventArgs
    {
        /// <summary>
        /// Constructor for ScrollBarEventArgs class.
        /// </summary>
        public ScrollBarEventArgs(long oldvalue, long newvalue)
        {
            // OldValue and NewValue are the scroll values before and after the change. Their
            // difference gives the direction and distance scrolled.
            this.OldValue = oldvalue;
            this.NewValue = newvalue;
        }

        public long OldValue { get; }
        public long NewValue { get; }
    }
}
