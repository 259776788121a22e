using System;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// TreeViewHitTestInfo
    /// 
    /// Provides information about the TreeView
    /// </summary>
    public class TreeViewHitTestInfo
    {
        #region Store Variables
        /// <summary>
        /// mIndex -- The location of the selected node
        /// </summary>
        private int mIndex;

        /// <summary>
        /// mNode -- Details of the node
        /// </summary>
        private object mNode;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of TreeViewHitTestInfo
        /// </summary>
        /// <param name="index">
        /// index: The location of the node
        /// </param>
        /// <param name="node">
        /// node: The node
        /// </param>
        public TreeViewHitTestInfo(int index, TreeViewNode node)
        {
            mIndex = index;
            // The node is stored as object and cast back on read.
            mNode = node;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Index
        /// 
        /// Get the node location
        /// </summary>
        public int Index { get { return mIndex; } }

        /// <summary>
        /// Node
        /// 
        /// Get the node details
        /// </summary>
        public TreeViewNode Node { get { return (TreeViewNode)mNode; } }
        #endregion
    }
}
