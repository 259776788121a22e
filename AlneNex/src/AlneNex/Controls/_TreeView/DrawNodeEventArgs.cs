using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// DrawNodeEventArgs
    /// 
    /// Provides information related to the TreeView to allow total customisation of the display.
    /// </summary>
    public class DrawNodeEventArgs : EventArgs
    {
        #region Store Variables
        /// <summary>
        /// mGraphic -- the graphics object to draw through
        /// </summary>
        private Graphics mGraphic;

        /// <summary>
        /// mNodes -- the nodes currently within the TreeView
        /// </summary>
        private TreeViewNodeCollection mNodes;

        /// <summary>
        /// mNode -- the node to be drawn
        /// </summary>
        private TreeViewNode mNode;

        /// <summary>
        /// mHoverItem -- the node to have hottracking active on
        /// </summary>
        private TreeViewNode mHoverItem;

        /// <summary>
        /// mSelectedItem -- the node to have the selected highlight on
        /// </summary>
        private TreeViewNode mSelectedItem;

        /// <summary>
        /// mIndent -- the indent size
        /// </summary>
        private byte mIndent;

        /// <summary>
        /// mStartLeft -- where to start drawing 
        /// </summary>
        private int mStartLeft;

        /// <summary>
        /// mFont -- what font to use
        /// </summary>
        private Font mFont;

        /// <summary>
        /// mCountColour -- the colour of the box containing the number of child nodes within the parent node
        /// </summary>
        private Color mCountColour;

        /// <summary>
        /// mForeColour -- The colour of the text within this node
        /// </summary>
        private Color mForeColour;

        /// <summary>
        /// mBackgroundColour -- the colour of the background of this node
        /// </summary>
        private Color mBackgroundColour;

        /// <summary>
        /// Used by the DrawLines overload that takes no colour.
        /// </summary>
        private Color mLineColour;

        /// <summary>
        /// Used by the HotTracking overload that takes no colour.
        /// </summary>
        private Color mHotColour;

        /// <summary>
        /// Text is drawn within this area, kept separate from the full row bounds used for
        /// background and lines.
        /// </summary>
        private Rectangle mTextBounds;

        /// <summary>
        /// mBounds -- the size of the bounds to draw through
        /// </summary>
        private Rectangle mBounds;

        /// <summary>
        /// mMouseLocation -- holds information about the mouse location
        /// </summary>
        private Point mMouseLocation;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// 
        /// Create new instance DrawNodeEventArgs
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object to draw on
        /// </param>
        /// <param name="nodes">
        /// nodes: The list of nodes within the Tree
        /// </param>
        /// <param name="node">
        /// node: The current node being operated on
        /// </param>
        /// <param name="hottracking">
        /// hottracking: has hottracking been enabled
        /// </param>
        /// <param name="hoveritem">
        /// hoveritem: which item is hot tracked
        /// </param>
        /// <param name="selecteditem">
        /// selecteditem: which item is currently selected
        /// </param>
        /// <param name="indent">
        /// indent: the size of the indent between child nodes 
        /// </param>
        /// <param name="startleft">
        /// startleft: where drawing will start from on the x axis
        /// </param>
        /// <param name="font">
        /// font: the font to draw text with
        /// </param>
        /// <param name="countcolour">
        /// countcolour: the node count background colour
        /// </param>
        /// <param name="forecolour">
        /// forecolour: the forecolour of the display text
        /// </param>
        /// <param name="backgroundcolour">
        /// backgroundcolour: the backcolour of the control
        /// </param>
        /// <param name="linecolour">
        /// linecolour: the colour of the node lines 
        /// </param>
        /// <param name="mouselocation">
        /// mouselocation: the location of the mouse pointer
        /// </param>
        /// <param name="bounds">
        /// bounds: the area to work with 
        /// </param>
        public DrawNodeEventArgs(Graphics graphics, TreeViewNodeCollection nodes, TreeViewNode node, bool hottracking, TreeViewNode hoveritem, TreeViewNode selecteditem, byte indent, int startleft, Font font, Color countcolour, Color forecolour, Color backgroundcolour, Color linecolour, Color hotcolour, Point mouselocation, Rectangle textbounds, Rectangle bounds)
        {
            // The hottracking flag is accepted but not stored; hover drawing only compares the
            // node with the hover item.
            mGraphic = graphics;
            mNodes = nodes;
            mNode = node;
            mHoverItem = hoveritem;
            mSelectedItem = selecteditem;
            mIndent = indent;
            mStartLeft = startleft;
            mFont = font;
            mCountColour = countcolour;
            mForeColour = forecolour;
            mBackgroundColour = backgroundcolour;
            mLineColour = linecolour;
            mHotColour = hotcolour;
            mMouseLocation = mouselocation;
            mTextBounds = textbounds;
            mBounds = bounds;
        }
        #endregion

        #region Functions Implementation
        /// <summary>
        /// DrawBackground
        /// 
        /// Draw the display background
        /// </summary>
        public void DrawBackground()
        {
            // Fills the whole row bounds, so it must run before lines, glyphs and text or it
            // paints over them.
            TreeViewRenderer.DrawBackGround(mGraphic, mBackgroundColour, mBounds);
        }

        /// <summary>
        /// DrawBackground
        /// 
        /// Draw the display background with the specified colour
        /// </summary>
        /// <param name="colour">
        /// Colour: used as the display background colour
        /// </param>
        public void DrawBackground(Color colour)
        {
            TreeViewRenderer.DrawBackGround(mGraphic, colour, mBounds);
        }

        /// <summary>
        /// DrawLines
        /// 
        /// Draw the lines within the treeview
        /// </summary>
        public void DrawLines()
        {
            // Lines use the full row bounds while text uses the text bounds.
            TreeViewRenderer.DrawLines(mGraphic, mNodes, mNode, mIndent, mStartLeft, mLineColour, mBounds);
        }

        /// <summary>
        /// DrawLines
        /// 
        /// Draw the lines within the treeview with the specified colour
        /// </summary>
        /// <param name="colour">
        /// colour: The line colour to use
        /// </param>
        public void DrawLines(Color colour)
        {
            TreeViewRenderer.DrawLines(mGraphic, mNodes, mNode, mIndent, mStartLeft, colour, mBounds);
        }

        /// <summary>
        /// Glyphs are drawn only for nodes with children, using the theme's tree glyph.
        /// </summary>
        public void DrawGlyths()
        {
            TreeViewRenderer.DrawGlyphs(mGraphic, mNode, mIndent, mStartLeft, mBounds);
        }

        /// <summary>
        /// DrawText
        /// 
        /// Draw the text within each node
        /// </summary>
        public void DrawText()
        {
            // A selected node draws with the system highlight colours, overriding the colours
            // stored here.
            TreeViewRenderer.DrawText(mGraphic, mNode, mIndent, mStartLeft, mSelectedItem, mFont, mCountColour, mForeColour, mTextBounds);
        }

        /// <summary>
        /// DrawText
        /// 
        /// Draw the text within each node with the specified colour for both count and text
        /// </summary>
        /// <param name="countcolour">
        /// countcolour: The colour of the child node count box
        /// </param>
        /// <param name="textcolour">
        /// textcolour: The colour of the text within the nodes
        /// </param>
        public void DrawText(Color countcolour, Color textcolour)
        {
            TreeViewRenderer.DrawText(mGraphic, mNode, mIndent, mStartLeft, mSelectedItem, mFont, countcolour, textcolour, mTextBounds);
        }

        /// <summary>
        /// DrawText
        /// 
        /// Draw the text within each node with the specified colour for both count and text and the bounds to work within
        /// </summary>
        /// <param name="countcolour">
        /// countcolour: The count box colour
        /// </param>
        /// <param name="textcolour">
        /// textcolour: The text colour
        /// </param>
        /// <param name="textbounds">
        /// textbounds: The bounds to work within
        /// </param>
        public void DrawText(Color countcolour, Color textcolour, Rectangle textbounds)
        {
            TreeViewRenderer.DrawText(mGraphic, mNode, mIndent, mStartLeft, mSelectedItem, mFont, countcolour, textcolour, textbounds);
        }

        /// <summary>
        /// DrawText
        /// 
        /// Draw all the text within all nodes with the specified bounds to draw within
        /// </summary>
        /// <param name="textbounds">
        /// textbounds: The area to work within on the display
        /// </param>
        public void DrawText(Rectangle textbounds)
        {
            TreeViewRenderer.DrawText(mGraphic, mNode, mIndent, mStartLeft, mSelectedItem, mFont, mCountColour, mForeColour, textbounds);
        }

        /// <summary>
        /// HotTracking
        /// 
        /// Draws the hottracking colour if the node is has HotTracking
        /// </summary>
        public void HotTracking()
        {
            // Fills the row only when the current node is the hover item, covering earlier
            // drawing.
            TreeViewRenderer.HotTracking(mGraphic, mNode, mHoverItem, mHotColour, mBounds);
        }

        /// <summary>
        /// HotTracking
        /// 
        /// Draws the hottracking colour if the node is has HotTracking(With Specified Colour)
        /// </summary>
        public void HotTracking(Color colour)
        {
            TreeViewRenderer.HotTracking(mGraphic, mNode, mHoverItem, colour, mBounds);
        }
        #endregion

        #region Properties Function Implementation
        /// <summary>
        /// Graphics
        /// 
        /// Gets the graphics object
        /// </summary>
        public Graphics Graphics { get { return mGraphic; } }

        /// <summary>
        /// Node
        /// 
        /// Gets the current node being drawn
        /// </summary>
        public TreeViewNode Node { get { return mNode; } }

        /// <summary>
        /// Bounds
        /// 
        /// Gets the bounds of the control
        /// </summary>
        public Rectangle Bounds { get { return mBounds; } }

        /// <summary>
        /// Mouse Location
        /// 
        /// Gets the mouse pointer location
        /// </summary>
        public Point MouseLocation
        {
            get { return mMouseLocation; }
        }

        /// <summary>
        /// Text Bounds
        /// 
        /// Gets the bounds of where the text will be drawn
        /// </summary>
        public Rectangle TextBounds { get { return mTextBounds; } }

        /// <summary>
        /// Selected
        /// 
        /// Gets if the current node is selected or not
        /// </summary>
        public bool Selected
        {
            get
            {
                // This is a reference comparison; with no selection it is true only when the node
                // is also null.
                if (mNode == mSelectedItem)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Selected Item
        /// 
        /// Gets the current selected node
        /// </summary>
        public TreeViewNode SelectedItem
        {
            get
            {
                return mSelectedItem;
            }
        }

        /// <summary>
        /// Indent
        /// 
        /// Gets the indentation size
        /// </summary>
        public byte Indent
        {
            get
            {
                return mIndent;
            }
        }

        /// <summary>
        /// Start Left
        /// 
        /// Gets the drawing start point on the x axis
        /// </summary>
        public int StartLeft
        {
            get
            {
                return mStartLeft;
            }
        }

        /// <summary>
        /// Font
        /// 
        /// Gets the font being used to draw the text with
        /// </summary>
        public Font Font
        {
            get
            {
                return mFont;
            }
        }

        /// <summary>
        /// Count Colour
        /// 
        /// Gets the colour of the child node count indicator
        /// </summary>
        public Color CountColour
        {
            get
            {
                return mCountColour;
            }
        }

        /// <summary>
        /// Fore Colour
        /// 
        /// Gets the colour of the text within the nodes
        /// </summary>
        public Color ForeColour
        {
            get
            {
                return mForeColour;
            }
        }
        #endregion
    }
}
