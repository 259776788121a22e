using System;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// InsertedEventArgs
    /// 
    /// Provides information of where and what node has been inserted
    /// </summary>
    public class InsertedEventArgs : EventArgs
    {
        #region Store Variables
        /// <summary>
        /// mIndex -- the location where the node has been added
        /// </summary>
        private int mIndex;

        /// <summary>
        /// mNode -- holds the node that has been inserted
        /// </summary>
        private TreeViewNode mNode;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of InsertedEventArgs
        /// </summary>
        /// <param name="index">
        /// index: The specified location where the node has been added
        /// </param>
        /// <param name="node">
        /// node: The node that has been added
        /// </param>
        public InsertedEventArgs(int index, TreeViewNode node)
        {
            mIndex = index;
            mNode = node;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Index
        /// 
        /// Gets the location where the node has been inserted
        /// </summary>
        public int Index { get { return mIndex; } }

        /// <summary>
        /// Node
        /// 
        /// Get the node that was added
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }
        #endregion
    }
}
