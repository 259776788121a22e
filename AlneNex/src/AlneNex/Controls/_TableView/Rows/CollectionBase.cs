using System;

using AlneNex.Controls._TableView.EventArgs;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.Rows
{
    /// <summary>
    /// Provides a base for creating collections, defining the behaviour for 
    /// how an item stack should be listed.
    /// </summary>
    public class CollectionBase : System.Collections.Generic.List<RowItem>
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
        /// Delegate for the Removed event.
        /// </summary>
        public delegate void RemovedEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Removed event, triggered when an item is removed.
        /// </summary>
        public event RemovedEventHandler Removed;
        /// <summary>
        /// Called when the Removed event occurs
        /// </summary>
        /// <param name="e">Does not currently store an event argument</param>
        protected virtual void OnRemoveAt(System.EventArgs e)
        {
            // If an event handler or delegate exists then invoke all subscribers
            Removed?.Invoke(this, e);
        }

        /// <summary>
        /// Delegate for the Clearing event.
        /// </summary>
        public delegate void ClearingEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Clearing event, triggered when the item stack is about to be cleared
        /// </summary>
        public event ClearingEventHandler Clearing;
        /// <summary>
        /// Called when the Clearing event occurs
        /// </summary>
        /// <param name="e">Does not currently store an event argument</param>
        protected virtual void OnClearing(System.EventArgs e)
        {
            // If an event handler or delegate exists then invoke all subscribers
            Clearing?.Invoke(this, e);
        }

        /// <summary>
        /// Delegate for the Cleared event.
        /// </summary>
        public delegate void ClearedEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Cleared event, triggered when the item stack has been cleared.
        /// </summary>
        public event ClearedEventHandler Cleared;
        /// <summary>
        /// Called when the Cleared event occurs
        /// </summary>
        /// <param name="e">Does not currently store an event argument</param>
        protected virtual void OnCleared(System.EventArgs e)
        {
            // If an event handler or delegate exists then invoke all subscribers
            Cleared?.Invoke(this, e);
        }

        /// <summary>
        /// Overrides the Add(Item) method, allowing us to raise events when an item is added.
        /// </summary>
        /// <param name="item">The item object.</param>
        public new void Add(RowItem item)
        {
            // Add the item to the actual collection
            base.Add(item);

            // Raise the Added event
            this.OnAdded(new AddedEventArgs(item, this.IndexOf(item)));
        }

        /// <summary>
        /// Overrides the RemoveAt(Index) method, allowing us to raise events when an item is removed by this index.
        /// </summary>
        /// <param name="index">The index of the item.</param>
        public new void RemoveAt(int index)
        {
            // Remove the item from the actual collection
            base.RemoveAt(index);

            // Raise the Removed event
            OnRemoveAt(System.EventArgs.Empty);
        }

        /// <summary>
        /// Overrides the Clear() method, allowing us to raise events when the stack is cleared.
        /// </summary>
        public new void Clear()
        {
            // Raise the Clearing event
            this.OnClearing(System.EventArgs.Empty);

            // Clear the actual collection
            base.Clear();

            // Raise the Cleared event
            this.OnCleared(System.EventArgs.Empty);
        }
    }
}
