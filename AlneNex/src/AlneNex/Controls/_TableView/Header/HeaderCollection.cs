namespace AlneNex.Controls._TableView.Header
{
    /// <summary>
    /// Provides an implementation to define how a HeaderItem() object will be stored in a HeaderCollection() item stack.&lt;br/> 
    /// It inherits the Collection() object.
    /// </summary>
    public class HeaderCollection : Collection
    {
        /// <summary>
        /// Constructor for HeaderCollection class.
        /// </summary>
        public HeaderCollection(TableView Owner) : base(Owner) { }

        /// <summary>
        /// Overrides the Add(Item) method, to handle the HeaderItem as a specific item type.
        /// </summary>
        /// <param name="item">The item object.</param>
        public new void Add(HeaderItem item)
        {
            // Forwards to Collection.Add, which sets Parent and then raises Added.
            base.Add(item);          
        }
    }
}
