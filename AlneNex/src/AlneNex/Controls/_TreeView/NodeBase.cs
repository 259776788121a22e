using System.Drawing;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// NodeBase
    /// 
    /// The Base class for any node within a TreeView or to be used within a TreeView
    /// </summary>
    public class NodeBase
    {
        #region NodeBase
        /// <summary>
        /// mCollapse -- holds if the node has been collapsed or not
        /// </summary>
        private bool mCollapse;

        /// <summary>
        /// mExpand -- holds if the node has been expanded or not
        /// </summary>
        private bool mExpand;

        /// <summary>
        /// mLocation -- holds information about the nodes location
        /// </summary>
        private Point mLocation;

        /// <summary>
        /// mParent -- holds information about what the node is within
        /// </summary>
        private object mParent;

        /// <summary>
        /// mSize -- holds information about the nodes size
        /// </summary>
        private System.Drawing.Size mSize;

        /// <summary>
        /// mText -- holds the text the node has
        /// </summary>
        private string mText;

        /// <summary>
        /// Allows default display of the node count
        /// </summary>
        private bool mDisplayCount;

        /// <summary>
        /// mNodes -- holds the nodes this node will have
        /// </summary>
        private Collection mNodes;

        /// <summary>
        /// A node created this way has null text until Text is set, and shows its child count by
        /// default.
        /// </summary>
        public NodeBase()
        {
            // Child counts are shown unless a caller turns DisplayCount off.
            mDisplayCount = true;
        }

        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of NodeBase
        /// </summary>
        /// <param name="Text">
        /// Text: The name of the node
        /// </param>
        public NodeBase(string Text)
        {
            // The text is stored as given, so a null name stays null.
            mText = Text;
            mDisplayCount = true;
        }
        #endregion
        #region Functions Implementation
        /// <summary>
        /// GetCollapsed
        /// 
        /// Get the current state of this node
        /// </summary>
        protected bool GetCollapsed { get { return mCollapse; } }

        /// <summary>
        /// CallCollapse
        /// 
        /// Collapse the node
        /// </summary>
        protected void CallCollapse()
        {
            // Both flags are kept opposite of each other, so a node is never expanded and
            // collapsed at once; a new node starts with both false.
            mCollapse = true;
            mExpand = false;
        }

        /// <summary>
        /// GetExpanded
        /// 
        /// Get the current state of this node
        /// </summary>
        protected bool GetExpanded { get { return mExpand; } }

        /// <summary>
        /// CallExpand
        /// 
        /// Expand the node
        /// </summary>
        protected void CallExpand()
        {
            // Expanding clears the collapsed flag, keeping the pair mutually exclusive.
            mExpand = true;
            mCollapse = false;
        }

        /// <summary>
        /// GetBounds
        /// 
        /// Get the current position and size of the node
        /// </summary>
        protected Rectangle GetBounds
        {
            get
            {
                // The bounds are built from the stored location and size on every call, so they
                // always reflect the latest values.
                return new Rectangle(mLocation.X, mLocation.Y, mSize.Width, mSize.Height);
            }
        }

        /// <summary>
        /// GetLocation
        /// 
        /// Get the current position of the node 
        /// </summary>
        protected Point GetLocation
        {
            get
            {
                return mLocation;
            }
        }

        /// <summary>
        /// SetLocation
        /// 
        /// Set the position to the specified coordinates
        /// </summary>
        protected Point SetLocation
        {
            set
            {
                // Point is a value type, so the equality check only skips a redundant assignment
                // and changes nothing observable.
                if (!mLocation.Equals(value))
                    mLocation = value;
            }
        }

        /// <summary>
        /// GetSize
        /// 
        /// Get the current Size of the node
        /// </summary>
        protected System.Drawing.Size GetSize
        {
            get
            {
                return mSize;
            }
        }

        /// <summary>
        /// SetSize
        /// 
        /// Set the size to the specified values
        /// </summary>
        protected System.Drawing.Size SetSize
        {
            set
            {
                // Size is a value type; the equality check only avoids a redundant store.
                if (!mSize.Equals(value))
                    mSize = value;
            }
        }

        /// <summary>
        /// GetText
        /// 
        /// Get the nodes text
        /// </summary>
        protected string GetText
        {
            get { return mText; }
        }

        /// <summary>
        /// SetText
        /// 
        /// Set the nodes text
        /// </summary>
        protected string SetText
        {
            set
            {
                // Comparing strings here uses value equality, so assigning equal text leaves the
                // field untouched.
                if (mText != value)
                    mText = value;
            }
        }

        /// <summary>
        /// Read by the renderer to decide between plain text and the bold "(count) text" layout.
        /// </summary>
        protected bool GetDisplayCount
        {
            get { return mDisplayCount; }
        }

        protected bool SetDisplayCount
        {
            set
            {
                // Only a changed value is stored; an equal value leaves the field as it was.
                if (mDisplayCount != value)
                    mDisplayCount = value;
            }
        }

        /// <summary>
        /// GetParent
        /// 
        /// Get the parent of the node
        /// </summary>
        protected object GetParent
        {
            get { return mParent; }
        }

        /// <summary>
        /// SetParent
        /// 
        /// Set the parent of the node
        /// </summary>
        protected object SetParent
        {
            set
            {
                // This is a reference comparison on object, so only a different instance replaces
                // the parent.
                if (mParent != value)
                    mParent = value;
            }
        }

        /// <summary>
        /// GetNodes
        /// 
        /// Get the nodes collection
        /// </summary>
        protected Collection GetNodes
        {
            get
            {
                // The child collection is created on first access, so asking for Nodes on a leaf
                // allocates an empty collection.
                if (mNodes == null)
                {
                    // The owner passed here becomes the Parent of every node later added through
                    // Add or AddRange.
                    mNodes = new Collection(this);
                    // The collection's events are forwarded through this node's own events with
                    // this node as sender.
                    mNodes.Added += new CollectionBase.AddedEventHandler(Nodes_Added);
                    mNodes.AddedRange += new CollectionBase.AddedRangeEventHandler(Nodes_AddedRange);
                    mNodes.Removed += new CollectionBase.RemovedEventHandler(Nodes_Removed);
                    mNodes.RemovedAt += new CollectionBase.RemovedAtEventHandler(Nodes_RemovedAt);
                }

                return mNodes;
            }
        }

        /// <summary>
        /// SetNodes
        /// 
        /// Set the nodes collection
        /// </summary>
        protected Collection SetNodes
        {
            set
            {
                // A collection assigned here is not given this node as owner and its events are
                // not hooked up, so nothing is forwarded from it.
                if (!(mNodes == value))
                    mNodes = value;
            }
        }

        /// <summary>
        /// Nodes_Added
        /// 
        /// An event to fire when a node is added
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that sent this event
        /// </param>
        /// <param name="e">
        /// e: The object sent with the specific event
        /// </param>
        private void Nodes_Added(object sender, AddedEventArgs e)
        {
            // Re-raised with this node as sender so listeners learn which parent changed.
            if (Added != null)
                Added(this, e);
        }

        /// <summary>
        /// Nodes_Removed
        /// 
        /// An event to fire when a node is removed
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that sent this event
        /// </param>
        /// <param name="e">
        /// e: The object sent with the specific event
        /// </param>
        private void Nodes_Removed(object sender, RemovedEventArgs e)
        {
            // Forwarded before the item leaves the list, because the collection raises Removed
            // first.
            if (Remove != null)
                Remove(this, e);
        }

        /// <summary>
        /// Nodes_RemovedAt
        /// 
        /// An event to fire when a node is removed at the specified location
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that sent this event
        /// </param>
        /// <param name="e">
        /// e: The object sent with the specific event
        /// </param>
        private void Nodes_RemovedAt(object sender, RemovedAtEventArgs e)
        {
            // Forwarded after the item is already gone, because the collection raises RemovedAt
            // after removal.
            if (RemoveAt != null)
                RemoveAt(this, e);
        }

        /// <summary>
        /// Nodes_AddedRange
        /// 
        /// An event to fire when a array of nodes are added
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that sent this event
        /// </param>
        /// <param name="e">
        /// e: The object sent with the specific event
        /// </param>
        private void Nodes_AddedRange(object sender, AddedRangeEventArgs e)
        {
            // The args carry the same array that was passed to AddRange.
            if (AddedRange != null)
                AddedRange(this, e);
        }
        #endregion
        #region Events
        /// <summary>
        /// There is no forwarding for Inserted, so inserts into the child collection raise nothing
        /// here.
        /// </summary>
        public event AddedEventHandler Added;

        public delegate void AddedEventHandler(object sender, AddedEventArgs e);

        public event AddedRangeEventHandler AddedRange;

        public delegate void AddedRangeEventHandler(object sender, AddedRangeEventArgs e);

        /// <summary>
        /// RemoveAt and Remove here correspond to the collection's RemovedAt and Removed events.
        /// </summary>
        public event RemoveAtEventHandler RemoveAt;

        public delegate void RemoveAtEventHandler(object sender, RemovedAtEventArgs e);

        public event RemoveEventHandler Remove;

        public delegate void RemoveEventHandler(object sender, RemovedEventArgs e);
        #endregion
    }
}
