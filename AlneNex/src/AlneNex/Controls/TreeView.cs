/*
 * Draws a tree of nodes itself as rows of equal height, with a hosted ScrollBar when the rows are
 * taller than the control. Calculate_Layout runs on every paint, hit test and resize. It flattens
 * the root collection, plus the children of expanded nodes, into mVisibleNodes, sizes the bar, and
 * gives each node a row rectangle shifted by the scroll value. Painting and mouse handling both
 * rely on those rectangles. Hook_Node attaches change handlers to each node and its descendants,
 * so additions, removals and expand changes repaint. A glyph click expands or collapses a node;
 * other left or right clicks select it, and OwnerDraw hands each row to DrawNode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._TreeView;
using AlneNex.Controls._ScrollBar;

namespace AlneNex.Controls
{
    /// <summary>
    /// TreeView
    /// 
    /// Displays the nodes of a TreeViewNodeCollection, children under expanded nodes, with a
    /// hosted ScrollBar when they do not fit
    /// </summary>
    public class TreeView : System.Windows.Forms.Control
    {
        #region Store Variables
        /// <summary>
        /// Hosted vertical bar; Calculate_VsbBar places it inside the one-pixel border and decides
        /// its range and visibility.
        /// </summary>
        internal ScrollBar VsbBar;

        /// <summary>
        /// Root nodes, created lazily by Nodes and null until then, which is why layout checks for
        /// null.
        /// </summary>
        private TreeViewNodeCollection mNodes;
        /// <summary>
        /// mVisibleNodes -- the nodes laid out from the top, in drawing order
        /// </summary>
        private List<TreeViewNode> mVisibleNodes = new List<TreeViewNode>();
        /// <summary>
        /// Set by a left or right click on a row and handed to each DrawNodeEventArgs.
        /// </summary>
        private TreeViewNode mSelectedNode;
        /// <summary>
        /// The row under the mouse while HotTracking is on; null when the mouse is over no row or
        /// has left the control.
        /// </summary>
        private TreeViewNode mHoverNode;
        /// <summary>
        /// Last mouse position, reset to Point.Empty on leave and passed to the drawing arguments
        /// of every row.
        /// </summary>
        private Point mMouseLocation;

        private Color mBorderColour;
        private Color mCountColour;
        private Color mHoverColour;
        private Color mLineColour;
        private bool mHotTracking;
        private bool mLiveHover;
        private bool mOwnerDraw;
        private bool mShowLines;
        /// <summary>
        /// A byte, so the indent per level is between 0 and 255 pixels.
        /// </summary>
        private byte mIndent;
        /// <summary>
        /// Every row has this height, so a row's index in mVisibleNodes times it gives its
        /// unscrolled top.
        /// </summary>
        private int mNodeHeight;
        #endregion

        #region Events
        public delegate void DrawNodeEventHandler(object sender, DrawNodeEventArgs e);
        [Category("Behavior"), Description("Occurs in owner-draw mode, when a node needs to be drawn.")]
        public event DrawNodeEventHandler DrawNode;

        protected virtual void OnDrawNode(DrawNodeEventArgs e)
        {
            if (DrawNode != null)
                DrawNode(this, e);
        }

        public delegate void SelectedNodeChangedEventHandler(object sender, SelectedNodeChangedEventArgs e);
        [Category("Behavior"), Description("Event raised when a node is clicked with the left or right mouse button.")]
        public event SelectedNodeChangedEventHandler SelectedNodeChanged;

        protected virtual void OnSelectedNodeChanged(SelectedNodeChangedEventArgs e)
        {
            if (SelectedNodeChanged != null)
                SelectedNodeChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TreeView()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // InitializeComponent runs first so VsbBar exists before any layout; the defaults are
            // set after it.
            InitializeComponent();

            mBorderColour = Color.Black;
            mCountColour = Color.Yellow;
            mHoverColour = Color.FromArgb(128, 128, 128);
            mLineColour = Color.Gray;
            mShowLines = true;
            mIndent = 19;
            mNodeHeight = 24;
        }

        #region Properties
        public TreeViewNodeCollection Nodes
        {
            get
            {
                // Made without an owner, so the root nodes get a null Parent (level 0).
                if (mNodes == null)
                {
                    mNodes = new TreeViewNodeCollection();
                    // The five handlers are attached only when the collection is created, so each
                    // fires once per change.
                    mNodes.Added += new CollectionBase.AddedEventHandler(Nodes_Added);
                    mNodes.AddedRange += new CollectionBase.AddedRangeEventHandler(Nodes_AddedRange);
                    mNodes.Inserted += new CollectionBase.InsertedEventHandler(Nodes_Inserted);
                    mNodes.Removed += new CollectionBase.RemovedEventHandler(Nodes_Removed);
                    mNodes.RemovedAt += new CollectionBase.RemovedAtEventHandler(Nodes_RemovedAt);
                }

                return mNodes;
            }
        }

        [Browsable(true), Category("Appearance")]
        public Color BorderColour
        {
            get { return mBorderColour; }
            set { mBorderColour = value; Invalidate(); }
        }

        [Browsable(true), Category("Appearance")]
        public Color CountColour
        {
            get { return mCountColour; }
            set { mCountColour = value; Invalidate(); }
        }

        [Browsable(true), Category("Appearance")]
        public Color HoverColour
        {
            get { return mHoverColour; }
            set { mHoverColour = value; Invalidate(); }
        }

        [Browsable(true), Category("Appearance")]
        public Color LineColour
        {
            get { return mLineColour; }
            set { mLineColour = value; Invalidate(); }
        }

        /// <summary>
        /// Controls whether the node under the mouse is tracked (and drawn hot).
        /// </summary>
        [Category("Behavior"), Description("Controls whether the node under the mouse is tracked.")]
        public bool HotTracking
        {
            get { return mHotTracking; }
            set { mHotTracking = value; }
        }

        /// <summary>
        /// Controls whether every mouse move repaints, so the drawing follows the mouse location.
        /// </summary>
        [Category("Behavior"), Description("Controls whether every mouse move repaints the tree.")]
        public bool LiveHover
        {
            get { return mLiveHover; }
            set { mLiveHover = value; }
        }

        [Category("Behavior"), Description("Controls whether the system or the user paints the nodes.")]
        public bool OwnerDraw
        {
            get { return mOwnerDraw; }
            set { mOwnerDraw = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Displays the lines between the nodes or not.")]
        public bool ShowLines
        {
            get { return mShowLines; }
            set { mShowLines = value; Invalidate(); }
        }

        [Category("Appearance"), Description("The indentation of each level of child nodes.")]
        public byte Indent
        {
            get { return mIndent; }
            set { mIndent = value; Invalidate(); }
        }

        [Category("Appearance"), Description("The height of each node.")]
        public int NodeHeight
        {
            get { return mNodeHeight; }
            set { mNodeHeight = value; Invalidate(); }
        }
        #endregion

        #region Node Events
        /// <summary>
        /// Hook_Node
        /// 
        /// Follows a node joining the tree, and its children, so that later changes repaint the tree
        /// </summary>
        private void Hook_Node(TreeViewNode node)
        {
            // Removed first, so a node that joins again is not followed twice. A node's events
            // carry the same arguments as the tree's own collection, so the same handlers serve.
            node.ExpandChanged -= Node_ExpandChanged;
            node.ExpandChanged += Node_ExpandChanged;
            node.Added -= Nodes_Added;
            node.Added += Nodes_Added;
            node.AddedRange -= Nodes_AddedRange;
            node.AddedRange += Nodes_AddedRange;
            node.Remove -= Nodes_Removed;
            node.Remove += Nodes_Removed;
            node.RemoveAt -= Nodes_RemovedAt;
            node.RemoveAt += Nodes_RemovedAt;

            // Children already present when a node joins are followed too, at every depth.
            foreach (TreeViewNode child in node.Nodes)
                Hook_Node(child);
        }

        private void Nodes_Added(object sender, AddedEventArgs e)
        {
            // The added node and its existing children are hooked, then the repaint rebuilds the
            // layout with them.
            Hook_Node(e.Node);
            Invalidate();
        }

        private void Nodes_AddedRange(object sender, AddedRangeEventArgs e)
        {
            foreach (TreeViewNode node in e.Nodes)
                Hook_Node(node);
            Invalidate();
        }

        private void Nodes_Inserted(object sender, InsertedEventArgs e)
        {
            Hook_Node(e.Node);
            Invalidate();
        }

        /// <summary>
        /// Removal needs only a repaint, since OnPaint rebuilds the visible list from scratch.
        /// </summary>
        private void Nodes_Removed(object sender, RemovedEventArgs e)
        {
            Invalidate();
        }

        private void Nodes_RemovedAt(object sender, RemovedAtEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Expanding or collapsing changes which children get listed, and the next paint's layout
        /// picks that up.
        /// </summary>
        private void Node_ExpandChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        #endregion

        #region Layout
        /// <summary>
        /// Calculate_Layout
        /// 
        /// Places every visible node (children only under expanded nodes) one below the other,
        /// moved up by the scroll value, and fits the scroll bar to them
        /// </summary>
        private void Calculate_Layout()
        {
            // The flat list is rebuilt each time, so it follows the current nodes and expansion
            // state.
            mVisibleNodes.Clear();
            if (mNodes != null)
                Add_VisibleNodes(mNodes);

            // The bar is sized before the rows because its visibility decides the row width below.
            Calculate_VsbBar();

            // While the bar shows, rows end one pixel left of it; for example Width 200 with a bar
            // 17 wide gives rows 182 wide.
            int width = Width - (VsbBar.Visible ? VsbBar.Width + 1 : 0);
            for (int index = 0; index < mVisibleNodes.Count; index++)
            {
                // Example: NodeHeight 24, index 5 and scroll value 30 put the row at y 90; rows
                // above the scroll position get a negative y.
                mVisibleNodes[index].Location = new Point(0, index * mNodeHeight - (int)VsbBar.Value);
                mVisibleNodes[index].Size = new Size(width, mNodeHeight);
            }
        }

        /// <summary>
        /// Depth first, parent before its children, so the list order matches top-to-bottom
        /// drawing; a collapsed node hides its whole subtree.
        /// </summary>
        private void Add_VisibleNodes(CollectionBase nodes)
        {
            foreach (TreeViewNode node in nodes)
            {
                mVisibleNodes.Add(node);
                if (node.IsExpanded)
                    Add_VisibleNodes(node.Nodes);
            }
        }

        private void Calculate_VsbBar()
        {
            // Keeps the bar one pixel inside the right, top and bottom border; its width stays as
            // set.
            VsbBar.Location = new Point(Width - VsbBar.Width - 1, 1);
            VsbBar.Size = new Size(VsbBar.Width, Height - 2);

            // Example: 20 rows of 24 pixels make 480; in a control 200 high that overflows by 280.
            int total = mVisibleNodes.Count * mNodeHeight;
            if (total > Height)
            {
                // Maximum is the overflow, so at the end the last node sits on the bottom edge; the
                // bar sizes its thumb by LargeChange / Maximum, so a page is the visible share.
                int largechange = Math.Max(1, (int)((long)(total - Height) * Height / total));
                // Continuing the example, (480 - 200) * 200 / 480 gives 116 by integer division,
                // so Maximum is 280 and LargeChange 116. The long cast keeps the product from
                // overflowing an int. The bar is only reassigned when a value differs, since this
                // runs on every paint.
                if (VsbBar.Maximum != total - Height || VsbBar.LargeChange != largechange)
                {
                    VsbBar.Maximum = total - Height;
                    VsbBar.LargeChange = largechange;
                    VsbBar.SmallChange = mNodeHeight;
                }
                // Collapsing nodes can shrink Maximum below the current offset, so the value is
                // pulled back and the last row sits on the bottom edge.
                if (VsbBar.Value > VsbBar.Maximum)
                    VsbBar.Value = VsbBar.Maximum;
                VsbBar.Visible = true;
            }
            else
            {
                // When all rows fit, the offset is zeroed so they start at y 0.
                VsbBar.Value = 0;
                VsbBar.Visible = false;
            }
        }

        /// <summary>
        /// StartLeft
        /// 
        /// Where drawing starts on the x axis, so that the renderer's lines of a level meet the
        /// centre of that level's glyphs
        /// </summary>
        private static int StartLeft(Size glyph)
        {
            // Example: a glyph 9 wide gives 9 - 4 + 1 = 6, and a glyph 10 wide gives 10 - 5 + 1 =
            // 6.
            return glyph.Width - glyph.Width / 2 + 1;
        }

        /// <summary>
        /// GlyphBounds
        /// 
        /// The column of a node's row where TreeViewRenderer.DrawGlyphs draws the plus/minus sign
        /// </summary>
        private Rectangle GlyphBounds(TreeViewNode node, Size glyph)
        {
            // Example: Level 2, Indent 19 and a StartLeft of 6 put the glyph column 44 pixels
            // right of the row's X; it spans the full row height.
            return new Rectangle(node.Bounds.X + node.Level * mIndent + StartLeft(glyph), node.Bounds.Y, glyph.Width, node.Bounds.Height);
        }

        private _TreeView.TreeViewHitTestInfo HitTest(int x, int y)
        {
            // The layout is rebuilt first, so the row bounds match the current expansion and
            // scroll even before any paint.
            Calculate_Layout();

            for (int index = 0; index < mVisibleNodes.Count; index++)
            {
                // Returns the first row holding the point with its index in the flat list; null
                // when the point lies below the last row or right of the rows while the bar shows.
                if (mVisibleNodes[index].Bounds.Contains(x, y))
                    return new _TreeView.TreeViewHitTestInfo(index, mVisibleNodes[index]);
            }

            return null;
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            _TreeView.TreeViewHitTestInfo info = HitTest(e.X, e.Y);
            if (info == null)
                return;

            TreeViewNode node = info.Node;
            Size glyph;
            // A temporary Graphics is created only to measure the glyph and is disposed straight
            // after.
            using (Graphics graphics = CreateGraphics())
                glyph = TreeViewRenderer.SizeGlyph(graphics);

            // A click on the plus/minus sign expands or collapses (ExpandChanged repaints).
            if (node.Nodes.Count > 0 && GlyphBounds(node, glyph).Contains(e.X, e.Y))
            {
                // Any mouse button on the glyph column of a node with children toggles it; for a
                // node without children the glyph test is skipped, so a click there selects the
                // node.
                if (node.IsExpanded)
                    node.Collapse();
                else
                    node.Expand();
            }
            else if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // The selection is stored and a repaint queued before the event, which is raised
                // even when the same node is clicked again; its arguments carry the row index,
                // node, mouse data and row bounds.
                mSelectedNode = node;
                Invalidate();
                OnSelectedNodeChanged(new SelectedNodeChangedEventArgs(info.Index, node, e, node.Bounds));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            mMouseLocation = e.Location;
            if (mHotTracking)
            {
                // Each move rebuilds the layout through HitTest, but a repaint follows only when
                // the hovered row changes.
                _TreeView.TreeViewHitTestInfo info = HitTest(e.X, e.Y);
                TreeViewNode node = (info != null ? info.Node : null);
                if (node != mHoverNode)
                {
                    mHoverNode = node;
                    Invalidate();
                }
            }

            // Independent of HotTracking, so both can be on at once.
            if (mLiveHover)
                Invalidate();

            // The wheel goes to the focused control, so the tree takes the focus while it can
            // scroll.
            if (VsbBar.Visible && !ContainsFocus)
                Focus();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clearing both removes the hover highlight once the mouse is outside.
            mHoverNode = null;
            mMouseLocation = Point.Empty;
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // A positive delta (wheel away from the user) scrolls up three nodes; the bar clamps
            // the value.
            if (VsbBar.Visible)
            {
                // Example: with NodeHeight 24 one wheel step away from the user lowers the value
                // by 72.
                VsbBar.Value += (e.Delta > 0 ? -3 : 3) * mNodeHeight;
                // A plain repaint is enough because OnPaint reruns the layout with the new value.
                Invalidate();
            }
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Layout runs on each paint, so rows follow node changes, expansion and scrolling
            // without any separate bookkeeping.
            Calculate_Layout();

            if (mVisibleNodes.Count > 0)
            {
                // The glyph size is measured once per paint and shared by every row.
                Size glyph = TreeViewRenderer.SizeGlyph(e.Graphics);
                int startleft = StartLeft(glyph);

                foreach (TreeViewNode node in mVisibleNodes)
                {
                    Rectangle bounds = node.Bounds;
                    // Rows wholly above or below the visible area are skipped, but they stay in
                    // the list, so row indexes remain valid.
                    if (bounds.Bottom < 0 || bounds.Top > Height)
                        continue;

                    // The text starts right of the glyph and of the line that leads to a leaf.
                    int textleft = bounds.X + node.Level * mIndent + startleft + glyph.Width + 6;
                    // Example: X 0, Level 1, Indent 19, StartLeft 6 and a glyph 9 wide put the
                    // text at 0 + 19 + 6 + 9 + 6 = 40; the width is held at zero when a deep level
                    // pushes the start past the row's right edge.
                    Rectangle textbounds = new Rectangle(textleft, bounds.Y, Math.Max(0, bounds.Right - textleft), bounds.Height);

                    // One argument object per row carries the colours, states and both rectangles,
                    // so owner drawing gets the same inputs as the built-in path.
                    DrawNodeEventArgs args = new DrawNodeEventArgs(e.Graphics, mNodes, node, mHotTracking, mHoverNode, mSelectedNode,
                        mIndent, startleft, Font, mCountColour, ForeColor, BackColor, mLineColour, mHoverColour, mMouseLocation, textbounds, bounds);

                    if (mOwnerDraw)
                        OnDrawNode(args);
                    else
                    {
                        // Each later step paints over the earlier ones, so the background comes
                        // first and the text last.
                        args.DrawBackground();
                        if (mHotTracking)
                            args.HotTracking();
                        if (mShowLines)
                            args.DrawLines();
                        args.DrawGlyths();
                        args.DrawText();
                    }
                }
            }

            // The border is drawn after all rows so no row covers it; Width - 1 and Height - 1
            // keep a one-pixel pen inside the control.
            using (Pen pen = new Pen(mBorderColour))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // ResizeRedraw repaints as well; this refits the bar and rows to the new size at once.
            Calculate_Layout();
        }

        private void VsbBar_Scroll(object sender, ScrollBarEventArgs e)
        {
            // Only a repaint is needed, since OnPaint reads VsbBar.Value when it lays the rows
            // out.
            Invalidate();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Dispose also disposes child controls, VsbBar among them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.VsbBar = new ScrollBar();
            this.SuspendLayout();
            // 
            // VsbBar
            // 
            this.VsbBar.Anchor = AnchorStyles.None;
            this.VsbBar.ArrowButtonsColour = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.VsbBar.ArrowsColour = Color.White;
            this.VsbBar.BackColor = SystemColors.Control;
            this.VsbBar.LargeChange = 15;
            this.VsbBar.Location = new Point(133, 0);
            this.VsbBar.Maximum = 100;
            this.VsbBar.Minimum = 0;
            this.VsbBar.Name = "VsbBar";
            this.VsbBar.Orientation = ScrollOrientation.VerticalScroll;
            this.VsbBar.OwnerDraw = false;
            this.VsbBar.Size = new Size(17, 150);
            this.VsbBar.SmallChange = 1;
            this.VsbBar.TabIndex = 0;
            this.VsbBar.Text = "scrollBar1";
            this.VsbBar.ThumbColour = Color.White;
            this.VsbBar.TrackColour = Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.VsbBar.Value = 0;
            this.VsbBar.Visible = false;
            this.VsbBar.Scroll += new ScrollBar.ScrollBarEventHandler(this.VsbBar_Scroll);
            // 
            // TreeView
            // 
            this.Controls.Add(this.VsbBar);
            this.DoubleBuffered = true;
            this.Name = "TreeView";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
