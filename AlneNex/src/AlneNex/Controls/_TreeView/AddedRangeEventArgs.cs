namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// AddedRangeEventArgs
    /// 
    /// Provides information about one or more nodes that have been added
    /// </summary>
    public class AddedRangeEventArgs
    {
        #region Store Variables
        /// <summary>
        /// mNodes -- the nodes that have been added
        /// </summary>
        private TreeViewNode[] mNodes;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of AddedRangeEventArgs
        /// </summary>
        /// <param name="nodes">
        /// nodes: The nodes that have been added
        /// </param>
        public AddedRangeEventArgs(TreeViewNode[] nodes)
        {
            // The array is stored by reference, so later changes to it show through Nodes.
            mNodes = nodes;
        }
        #endregion

        #region Function Implementation
        /// <summary>
        /// Nodes
        /// 
        /// Gets the nodes that have been added
        /// </summary>
        public TreeViewNode[] Nodes { get { return mNodes; } }
        #endregion
    }
}
