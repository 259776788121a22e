namespace AlneNex.Controls._TableView.Rows
{
    /// <summary>
    /// Provides an implementation to define how a RowItem() object will be stored in a RowCollection() item stack.&lt;br/> 
    /// It inherits the Collection() object.
    /// </summary>
    public class RowCollection : Collection
    {
        /// <summary>
        /// Constructor for RowCollection class.
        /// </summary>
        public RowCollection(TableView Owner) : base(Owner) { }        
    }
}
