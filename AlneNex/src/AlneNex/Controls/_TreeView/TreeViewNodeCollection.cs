namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// TreeViewNodeCollection
    /// 
    /// Provides a collection of nodes for the TreeView
    /// </summary>
    public class TreeViewNodeCollection : Collection
    {
        #region Constructors
        /// <summary>
        /// Constructors
        /// 
        /// Create a new instance of TreeViewNodeCollection without an owner
        /// </summary>
        public TreeViewNodeCollection() { }

        /// <summary>
        /// Constructors
        /// 
        /// Create a new instance of TreeViewNodeCollection with an owner
        /// </summary>
        /// <param name="Owner">
        /// The owner of this collection
        /// </param>
        public TreeViewNodeCollection(object Owner) : base(Owner) { }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Add
        /// 
        /// Add a node to the collection
        /// </summary>
        /// <param name="item">
        /// item: The node to add
        /// </param>
        public new void Add(TreeViewNode item)
        {
            // Forwards to Collection.Add so the owner is still assigned as Parent.
            base.Add(item);
        }
        #endregion
    }
}
