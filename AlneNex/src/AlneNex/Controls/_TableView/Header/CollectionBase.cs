using System;

using AlneNex.Controls._TableView.EventArgs;
using AlneNex.Controls._TableView.Header;

namespace AlneNex.Controls._TableView.Header
{
    /// <summary>
    /// Provides a base for creating collections, defining the behaviour for 
    /// how an item stack should be listed.
    /// </summary>
    public class CollectionBase : System.Collections.Generic.List<HeaderItem>
    {
        /// <summary>
        /// Delegate for the Added event.
        /// </summary> 
        public delegate void AddedEventHandler(object sender, AddedEventArgs e);

        /// <summary>
        /// Added event, triggered when an item is added.
        /// </summary>    
        public event AddedEventHandler Added;
        /// <summary>
        /// Called when the Added event occurs
        /// </summary>
        /// <param name="e">Stores the item and index that was added.</param>
        protected virtual void OnAdded(AddedEventArgs e)
        {
            // If an event handler or delegate exists then invoke all subscribers
            Added?.Invoke(this, e);
        }

        /// <summary>
        /// Overrides the Add(Item) method, allowing us to raise events when an item is added.
        /// </summary>
        /// <param name="item">The item object.</param>
        public new void Add(HeaderItem item)
        {
            // Add the item to the actual collection
            base.Add(item);

            // Raise the Added event
            this.OnAdded(new AddedEventArgs(item, this.IndexOf(item)));
        }
    }
}
