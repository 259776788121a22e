/*
 * A list of header columns that raises Added after each item is appended through its own Add. The
 * event passes the item and its position.
 */
using System;
using System.Collections.Generic;

namespace AlneNex.Controls._Header
{
    public class ColumnCollection : List<ColumnItem>
    {
        public event AddedEventHandler Added;
        public delegate void AddedEventHandler(object sender, AddedEventArgs e);
        protected virtual void OnAdded(AddedEventArgs e) => Added?.Invoke(this, e);

        /// <summary>
        /// This hides List.Add rather than overriding it, so adding through a
        /// List&lt;ColumnItem&gt; reference appends silently.
        /// </summary>
        public new void Add(ColumnItem item)
        {
            base.Add(item);

            // IndexOf returns the first match, so re-adding an item already in the list reports
            // its earlier index, not the last slot.
            OnAdded(new AddedEventArgs(item, base.IndexOf(item)));
        }
    }
}
