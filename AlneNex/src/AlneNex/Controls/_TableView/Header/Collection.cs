namespace AlneNex.Controls._TableView.Header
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
        public new void Add(HeaderItem item)
        {
            // The owner is stamped on the header before base.Add. Handlers of Added, and
            // HeaderItem.Location, can then reach the table.
            item.Parent = this.mOwner;
            base.Add(item);
        }
    }
}
