namespace AlneNex.Controls._TableView.Rows
{
    /// <summary>
    /// Provides a base for creating collections, defining the behaviour for 
    /// how an item stack should be listed.  Inherits the extended 
    /// CollectionBase class.
    /// </summary>
    public class Collection : CollectionBase
    {
        /// <summary>
        /// Holds the object that will own all items in the item stack.
        /// </summary>
        private TableView mOwner;

        /// <summary>
        /// Constructor for Collection class.
        /// </summary>
        public Collection()
        {
        }

        /// <summary>
        /// Constructor for Collection class.
        /// </summary>
        /// <param name="Owner">The owner of the item collection.</param>
        public Collection(TableView Owner)
        {
            this.mOwner = Owner;
        }

        /// <summary>
        /// The Owner property.
        /// </summary>
        public TableView Owner { get { return this.mOwner; } }

        /// <summary>
        /// Overrides the Add(Item) method, allowing us to define that this collection
        /// will allow the item to be added to a specific owner.
        /// </summary>
        /// <param name="item">The item object.</param>
        public new void Add(RowItem item)
        {
            // Parent is assigned before base.Add so that handlers of the Added event already see
            // the row attached to this table. A collection built with the parameterless
            // constructor gives its rows a null Parent.
            item.Parent = this.mOwner;
            base.Add(item);
        }

        /// <summary>
        /// Overrides the Clear() method, clearing the item stack.
        /// </summary>
        public new void Clear()
        {
            // base.Clear raises Clearing before the list is emptied and Cleared after it. Handlers
            // of Clearing can still read the rows.
            base.Clear();
        }
    }
}
