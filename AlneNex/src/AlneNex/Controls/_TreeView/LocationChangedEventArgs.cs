using System.Drawing;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// LocationChangedEventArgs
    /// 
    /// Provides information about a node when it has changed location
    /// </summary>
    public class LocationChangedEventArgs
    {
        #region Store Variables
        /// <summary>
        /// mNode -- The node that has changed
        /// </summary>
        private TreeViewNode mNode;

        /// <summary>
        /// mLocation -- The new location of the node
        /// </summary>
        private Point mLocation;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of LocationChangedEventArgs
        /// </summary>
        /// <param name="node">
        /// node: The node that has been changed
        /// </param>
        /// <param name="Location">
        /// Location: The new location of the node
        /// </param>
        public LocationChangedEventArgs(TreeViewNode node, Point Location)
        {
            mNode = node;
            mLocation = Location;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// Node
        /// 
        /// Get the node that has been changed
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }

        /// <summary>
        /// Location
        /// 
        /// Get the location of the node
        /// </summary>
        public Point Location { get { return mLocation; } }
        #endregion
    }
}
