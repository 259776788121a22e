using System;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// RemovedAtEventArgs
    /// 
    /// Provides information about when a node has been removed
    /// </summary>
    public class RemovedAtEventArgs : EventArgs
    {
        #region Store Variables
        /// <summary>
        /// mOwner -- holds information about where the node was
        /// </summary>
        private object mOwner;

        /// <summary>
        /// mIndex -- the location of the node
        /// </summary>
        private int mIndex;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of RemovedAtEventArgs
        /// </summary>
        /// <param name="owner">
        /// owner: The parent of the node that has been removed
        /// </param>
        /// <param name="index">
        /// index: The location of the node that has been removed
        /// </param>
        public RemovedAtEventArgs(object owner, int index)
        {
            mOwner = owner;
            mIndex = index;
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
        /// Index
        /// 
        /// Gets the location of the node that has been removed
        /// </summary>
        public int Index { get { return mIndex; } }
        #endregion
    }
}
