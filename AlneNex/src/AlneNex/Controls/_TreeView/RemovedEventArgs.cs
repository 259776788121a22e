using System;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// RemovedEventArgs
    /// 
    /// Provides information about when a node has been removed
    /// </summary>
    public class RemovedEventArgs : EventArgs
    {
        #region Store Variables
        /// <summary>
        /// mOwner -- the parent of the node that has been removed
        /// </summary>
        private object mOwner;

        /// <summary>
        /// mNode -- the node that has been removed
        /// </summary>
        private TreeViewNode mNode;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of RemovedEventArgs
        /// </summary>
        /// <param name="owner">
        /// owner: The parent of the node that has been removed
        /// </param>
        /// <param name="node">
        /// node: The node that will be removed
        /// </param>
        public RemovedEventArgs(object owner, TreeViewNode node)
        {
            mOwner = owner;
            mNode = node;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Owner
        /// 
        /// Gets the parent of the node that has been removed
        /// </summary>
        public object Owner { get { return mOwner; } set { mOwner = value; } }

        /// <summary>
        /// Node
        /// 
        /// Get the node that has been removed
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }
        #endregion
    }
}
