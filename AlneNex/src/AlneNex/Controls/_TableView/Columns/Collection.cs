using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.Columns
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
        private RowItem mOwner;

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
        public Collection(RowItem Owner)
        {
            this.mOwner = Owner;
        }

        /// <summary>
        /// The Owner property.
        /// </summary>
        public RowItem Owner { get { return this.mOwner; } }

        /// <summary>
        /// Overrides the Add(Item) method, allowing us to define that this collection
        /// will allow the item to be added to a specific owner.
        /// </summary>
        /// <param name="item">The item object.</param>
        public new void Add(ColumnItem item)
        {
            // The owning row is set before base.Add. Column Location and Size navigate from it to
            // the table, so they fail on a column without a row.
            item.Parent = this.mOwner;
            base.Add(item);
        }
    }
}
