using System;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// TextChangedEventArgs
    /// 
    /// Provides information about the text of a node that has changed
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        #region Store Variables
        /// <summary>
        /// mNode -- the node that has changed
        /// </summary>
        private TreeViewNode mNode;

        /// <summary>
        /// mText -- the new text within the node
        /// </summary>
        private string mText;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of TextChangedEventArgs
        /// </summary>
        /// <param name="node">
        /// node: The node that has changed
        /// </param>
        /// <param name="text">
        /// text: The new text that has been assigned to the node
        /// </param>
        public TextChangedEventArgs(TreeViewNode node, string text)
        {
            // The text is the value assigned, which may be null.
            mNode = node;
            mText = text;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Node
        /// 
        /// Get the node that has changed
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }

        /// <summary>
        /// Text
        /// 
        /// Get the new text within the node
        /// </summary>
        public string Text { get { return mText; } }
        #endregion
    }
}
