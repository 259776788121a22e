using AlneNex.Controls._TableView.Columns;
using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.Columns
{
    /// <summary>
    /// Provides an implementation to define how a ColumnItem() object will be stored in a ColumnCollection() item stack.&lt;br/> 
    /// It inherits the Collection() object.
    /// </summary>
    public class ColumnCollection : Collection
    {

        /// <summary>
        /// Constructor for ColumnCollection class.
        /// </summary>
        public ColumnCollection(RowItem Owner) : base(Owner) { }

        /// <summary>
        /// Overrides the Add(Item) method, to handle the ColumnItem as a specific item type.
        /// </summary>
        /// <param name="item">The item object.</param>
        public new void Add(ColumnItem item)
        {
            // Forwards to Collection.Add, which sets Parent and then raises Added.
            base.Add(item);
        }
    }
}
