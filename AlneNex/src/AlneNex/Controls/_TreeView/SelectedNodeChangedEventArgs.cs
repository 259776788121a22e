using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// SelectedNodeChangedEventArgs
    /// 
    /// Provides information about the selected node
    /// </summary>
    public class SelectedNodeChangedEventArgs
    {
        #region Store Variables
        /// <summary>
        /// mNode -- The selected node
        /// </summary>
        private TreeViewNode mNode;

        /// <summary>
        /// mIndex -- the location of the node
        /// </summary>
        private int mIndex;

        /// <summary>
        /// mMouseButtons -- the button of the mouse clicked
        /// </summary>
        private MouseButtons mMouseButtons;

        /// <summary>
        /// mClicks -- the number of times the mouse button was clicked
        /// </summary>
        private int mClicks;

        /// <summary>
        /// mDelta -- the rotation of the mouse wheel
        /// </summary>
        private int mDelta;

        /// <summary>
        /// mLocation -- the mouse pointers location 
        /// </summary>
        private Point mLocation;

        /// <summary>
        /// mX -- mouse pointers x location
        /// </summary>
        private int mX;

        /// <summary>
        /// mY -- mouse pointers y location
        /// </summary>
        private int mY;

        /// <summary>
        /// Only set by the four-argument constructor; the two-argument one leaves it empty.
        /// </summary>
        private Rectangle mBounds;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// 
        /// Create a new item of SelectedNodeChangedEventArgs
        /// </summary>
        /// <param name="index">
        /// index: The location of the node
        /// </param>
        /// <param name="node">
        /// node: The node information
        /// </param>
        public SelectedNodeChangedEventArgs(int index, TreeViewNode node)
        {
            // Mouse fields stay at their defaults when this constructor is used.
            mIndex = index;
            mNode = node;
        }

        /// <summary>
        /// Constructors
        /// 
        /// Create a new item of SelectedNodeChangedEventArgs
        /// </summary>
        /// <param name="index">
        /// index: The location of the node
        /// </param>
        /// <param name="item">
        /// item: The node information
        /// </param>
        /// <param name="e">
        /// e: The mouse button used
        /// </param>
        public SelectedNodeChangedEventArgs(int index, TreeViewNode item, MouseEventArgs e, Rectangle bounds)
            : this(index, item)
        {
            // With null mouse args the button, clicks, delta and location stay at their defaults,
            // but bounds are still stored.
            if (e != null)
            {
                mMouseButtons = e.Button;
                mClicks = e.Clicks;
                mDelta = e.Delta;
                mLocation = e.Location;
                mX = e.X;
                mY = e.Y;
            }

            mBounds = bounds;
        }
        #endregion

        #region Function Implementation
        /// <summary>
        /// Node
        /// 
        /// Get the node clicked
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }

        /// <summary>
        /// Index
        /// 
        /// Get the node location
        /// </summary>
        public int Index { get { return mIndex; } }

        /// <summary>
        /// MouseButtons
        /// 
        /// Get the mouse buttons clicked
        /// </summary>
        public MouseButtons MouseButtons { get { return mMouseButtons; } }

        /// <summary>
        /// Clicks
        /// 
        /// Get what click
        /// </summary>
        public int Clicks { get { return mClicks; } }

        /// <summary>
        /// Delta
        /// 
        /// Get the delta
        /// </summary>
        public int Delta { get { return mDelta; } }

        /// <summary>
        /// Location
        /// 
        /// Get the mouse pointer location
        /// </summary>
        public Point Location { get { return mLocation; } }

        /// <summary>
        /// X
        /// 
        /// Get the mouse pointer location on the x axias
        /// </summary>
        public int X { get { return mX; } }

        /// <summary>
        /// Y
        /// 
        /// Get the mouse pointer location on the y axis
        /// </summary>
        public int Y { get { return mY; } }

        /// <summary>
        /// The row area reported with the selection.
        /// </summary>
        public Rectangle Bounds
        {
            get { return mBounds; }
        }
        #endregion
    }
}
