using System;
using System.ComponentModel;
using System.Drawing;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// TreeViewNode
    /// 
    /// Basic node for use within a TreeView
    /// </summary>
    public class TreeViewNode : NodeBase
    {
        #region Constructors
        /// <summary>
        /// A parameterless node has null text, no parent and an unset location and size.
        /// </summary>
        public TreeViewNode() { }

        /// <summary>
        /// Constructor
        /// 
        /// Create a new instance of TreeViewNode
        /// </summary>
        /// <param name="Text">
        /// Text: The display text when the node is drawn
        /// </param>
        public TreeViewNode(string Text) : this() { SetText = Text; }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// IsExpanded
        /// 
        /// Gets if this node has been expanded or not
        /// </summary>
        public bool IsExpanded { get { return GetExpanded; } }

        /// <summary>
        /// Expand
        /// 
        /// Expand this node
        /// </summary>
        public void Expand()
        {
            // ExpandChanged fires even if the node was already expanded.
            CallExpand();
            if (ExpandChanged != null)
                ExpandChanged(this, new EventArgs());
        }

        /// <summary>
        /// IsCollapsed
        /// 
        /// Gets if this node has been collapsed or not
        /// </summary>
        public bool IsCollapsed { get { return GetCollapsed; } }

        /// <summary>
        /// Collapse
        /// 
        /// Collapse this node
        /// </summary>
        public void Collapse()
        {
            // Collapse shares ExpandChanged with Expand; handlers read IsExpanded to tell them
            // apart.
            CallCollapse();
            if (ExpandChanged != null)
                ExpandChanged(this, new EventArgs());
        }

        /// <summary>
        /// Parent
        /// 
        /// Gets/Sets where this node is currently contained
        /// </summary>
        public object Parent
        {
            get { return GetParent; }
            // Setting this does not move the node between collections; it only changes what Level
            // and the line drawing walk through.
            set { SetParent = value; }
        }

        /// <summary>
        /// Text
        /// 
        /// Gets/Sets the text of this node
        /// </summary>
        public string Text
        {
            get { return GetText; }
            set
            {
                SetText = value;
                // TextChanged fires on every set, even when the text is unchanged.
                OnTextChanged(new TextChangedEventArgs(this, value));
            }
        }

        public bool DisplayCount
        {
            get { return GetDisplayCount; }
            set { SetDisplayCount = value; }
        }

        /// <summary>
        /// Location
        /// 
        /// Gets/Sets the current location of this node
        /// </summary>
        public Point Location
        {
            get { return GetLocation; }
            set
            {
                SetLocation = value;
                // LocationChanged fires on every set, even for the same point.
                OnLocationChanged(new LocationChangedEventArgs(this, value));
            }
        }

        /// <summary>
        /// Size
        /// 
        /// Gets/Sets the current size of this node
        /// </summary>
        public System.Drawing.Size Size
        {
            get { return GetSize; }
            set
            {
                SetSize = value;
                // SizeChanged fires on every set, even for the same size.
                OnSizeChanged(new SizeChangedEventArgs(this, value));
            }
        }

        /// <summary>
        /// Bounds
        /// 
        /// Gets the bounds of the node
        /// </summary>
        public System.Drawing.Rectangle Bounds { get { return GetBounds; } }

        /// <summary>
        /// Nodes
        /// 
        /// Gets/Sets the collection of nodes within this node
        /// </summary>
        [Browsable(false)]
        public Collection Nodes
        {
            get { return GetNodes; }
            // A replacement collection has no owner link to this node and is not wired to its
            // events.
            set { SetNodes = value; }
        }

        /// <summary>
        /// Level
        /// 
        /// Gets how deep within the tree this node is
        /// </summary>
        public int Level
        {
            get
            {
                // Root nodes have a null Parent and level 0; for example, a grandchild of a root
                // has level 2.
                int l = 0;
                if (Parent != null)
                {
                    // Every non-null parent must be a TreeViewNode, or this cast throws; a
                    // collection owner of another type breaks Level.
                    TreeViewNode n = (TreeViewNode)Parent;
                    l++;
                    while (n.Parent != null)
                    {
                        n = (TreeViewNode)n.Parent;
                        l++;
                    }
                }
                return l;
            }
        }
        #endregion

        #region Event Registration
        /// <summary>
        /// SizeChanged
        /// 
        /// This event is fired when the size of the node has been changed
        /// </summary>
        public event SizeEventHandler SizeChanged;

        /// <summary>
        /// Handlers receive the node as sender.
        /// </summary>
        public delegate void SizeEventHandler(object sender, SizeChangedEventArgs e);

        /// <summary>
        /// OnSizeChanged
        /// 
        /// Responsible for invoking the SizeChanged event
        /// </summary>
        /// <param name="e">
        /// e: The SizeChangedEventArgs object allocated to the event
        /// </param>
        protected virtual void OnSizeChanged(SizeChangedEventArgs e)
        {
            if (SizeChanged != null)
                SizeChanged(this, e);
        }

        /// <summary>
        /// LocationChanged
        /// 
        /// This event is fired when the node has changed position
        /// </summary>
        public event LocationEventHandler LocationChanged;

        public delegate void LocationEventHandler(object sender, LocationChangedEventArgs e);

        /// <summary>
        /// OnLocationChanged
        /// 
        /// Responsible for invoking the LocationChanged event
        /// </summary>
        /// <param name="e">
        /// e: The LocationChangedEventArgs object allocated to the event
        /// </param>
        protected virtual void OnLocationChanged(LocationChangedEventArgs e)
        {
            if (LocationChanged != null)
                LocationChanged(this, e);
        }

        /// <summary>
        /// TextChanged
        /// 
        /// This event is fired when the text of a node has been changed
        /// </summary>
        public event TextEventHandler TextChanged;

        public delegate void TextEventHandler(object sender, TextChangedEventArgs e);

        /// <summary>
        /// OnTextChanged
        /// 
        /// Responsible for invoking the TextChanged event
        /// </summary>
        /// <param name="e">
        /// e: The TextChangedEventArgs object allocated to the event
        /// </param>
        protected virtual void OnTextChanged(TextChangedEventArgs e)
        {
            if (TextChanged != null)
                TextChanged(this, e);
        }

        /// <summary>
        /// ExpandChanged
        /// 
        /// Fires when the node has been expanded to allow for child nodes
        /// </summary>
        public event ExpandChangedEventHandler ExpandChanged;

        public delegate void ExpandChangedEventHandler(object sender, System.EventArgs e);
        #endregion
    }
}
