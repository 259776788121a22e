using System;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// AddedEventArgs
    /// 
    /// Provide information about the node that has been added
    /// </summary>
    public class AddedEventArgs
    {
        #region Store Variables
        /// <summary>
        /// mNode -- holds information about the node
        /// </summary>
        private TreeViewNode mNode;

        /// <summary>
        /// mIndex -- holds the location of the node
        /// </summary>
        private int mIndex;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of AddedEventArgs
        /// </summary>
        /// <param name="node">
        /// node: The node that has been added
        /// </param>
        /// <param name="index">
        /// index: The location of the added node
        /// </param>
        public AddedEventArgs(TreeViewNode node, int index)
        {
            // CollectionBase passes the position the node was appended at.
            mNode = node;
            // The index is kept exactly as given, even if it is not the node's position.
            mIndex = index;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Node
        /// 
        /// Get the node is was added
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }

        /// <summary>
        /// Index
        /// 
        /// Get the location of where it was added
        /// </summary>
        public int Index { get { return mIndex; } }
        #endregion
    }
}
