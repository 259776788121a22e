using System.Drawing;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// SizeChangedEventArgs
    /// 
    /// Provides information about the size of the control
    /// </summary>
    public class SizeChangedEventArgs
    {
        #region Store Variables
        /// <summary>
        /// mNode -- holds information about the node
        /// </summary>
        private TreeViewNode mNode;

        /// <summary>
        /// mSize -- holds information about the mSize
        /// </summary>
        private System.Drawing.Size mSize;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new item of SizeChangedEventArgs 
        /// </summary>
        /// <param name="node">
        /// node: The node to update 
        /// </param>
        /// <param name="size">
        /// size: The new size of the node 
        /// </param>
        public SizeChangedEventArgs(TreeViewNode node, Size size)
        {
            // The size is the value requested, stored even when it matches the node's existing
            // size.
            mNode = node;
            mSize = size;
        }
        #endregion

        #region Function Implementation
        /// <summary>
        /// Node
        /// 
        /// Get the node
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }

        /// <summary>
        /// Size
        /// 
        /// Get the size of the node
        /// </summary>
        public System.Drawing.Size Size { get { return mSize; } }
        #endregion
    }
}
