using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// TreeViewRenderer
    /// 
    /// Used to draw the TreeView control
    /// </summary>
    public class TreeViewRenderer
    {
        #region Methods
        /// <summary>
        /// DrawBackGround
        /// 
        /// Draw the background of the TreeView
        /// </summary>
        /// <param name="graphics">
        /// Graphics: The graphics object to draw from
        /// </param>
        /// <param name="colour">
        /// Colour: The colour of the background
        /// </param>
        /// <param name="bounds">
        /// Bounds: The area the draw through
        /// </param>
        public static void DrawBackGround(Graphics graphics, Color colour, Rectangle bounds)
        {
            // The brush is disposed after each fill, so a brush is created on every call.
            using (SolidBrush fillBrush = new SolidBrush(colour))
            {
                graphics.FillRectangle(fillBrush, bounds);
            }
        }

        /// <summary>
        /// SizeGlyph
        /// 
        /// Get the size of the glyph to be drawn
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object that will draw it
        /// </param>
        /// <returns>A Size object</returns>
        public static Size SizeGlyph(Graphics graphics)
        {

            // A VisualStyleRenderer needs visual styles enabled, otherwise constructing it throws;
            // the opened glyph's size is used for both states.
            VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Opened);
            Size size = renderer.GetPartSize(graphics, ThemeSizeType.True);
            // Mono's themes report an empty size for the glyph; the 9 x 9 box is used then.
            return size.IsEmpty ? new Size(9, 9) : size;
        }

        /// <summary>
        /// DrawGlyphs
        /// 
        /// Provides information for the drawing the plus and minus signs
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object to draw from
        /// </param>
        /// <param name="node">
        /// node: The node that the glyth belongs too
        /// </param>
        /// <param name="indent">
        /// indent: The size of the indent
        /// </param>
        /// <param name="startleft">
        /// startleft: Location of were the drawing starts
        /// </param>
        /// <param name="bounds">
        /// bounds: The area to draw through
        /// </param>
        public static void DrawGlyphs(Graphics graphics, TreeViewNode node, byte indent, int startleft, Rectangle bounds)
        {
            // Leaf nodes get no glyph, and reading Nodes here allocates an empty collection on
            // leaves.
            if (node.Nodes.Count > 0)
            {
                /* Setup the display area size */
                Size size = SizeGlyph(graphics);
                /* Calculate where to draw the plus/minus sign */
                int left = node.Level * indent + startleft;
                /* Calculate the roation point */
                Point location = new Point(left + bounds.X, Convert.ToInt32(bounds.Top + (bounds.Height - size.Height) * .5));
                /* Do we draw a plus or minus */
                if (node.IsExpanded)
                    DrawGlyph(graphics, GlyphStyle.Opened, location);
                else
                    DrawGlyph(graphics, GlyphStyle.Closed, location);

                // This assignment has no effect because left is not read again.
                left = location.X;
            }
        }

        /// <summary>
        /// DrawGlyph
        /// 
        /// Responsible for drawing the individual visual styles for the plus and minus signs
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object to draw from
        /// </param>
        /// <param name="style">
        /// style: What kind of glyph type (Opened/Closed)
        /// </param>
        /// <param name="location">
        /// location: Where to draw
        /// </param>
        public static void DrawGlyph(Graphics graphics, GlyphStyle style, Point location)
        {
            // The size is taken from the opened glyph, so both states draw in the same box.
            Size size = SizeGlyph(graphics);
            /* Assign the correct style (Opened/Closed) */
            VisualStyleRenderer renderer = new VisualStyleRenderer(style == GlyphStyle.Opened ? VisualStyleElement.TreeView.Glyph.Opened : VisualStyleElement.TreeView.Glyph.Closed);
            /* Draw the glyph sign */
            renderer.DrawBackground(graphics, new Rectangle(location, size));
        }

        /// <summary>
        /// DrawLines
        /// 
        /// Draw the lines within the tree
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object to draw from
        /// </param>
        /// <param name="nodes">
        /// nodes: The nodes within the tree
        /// </param>
        /// <param name="node">
        /// node: The current node
        /// </param>
        /// <param name="indent">
        /// indent: The indentation value
        /// </param>
        /// <param name="startleft">
        /// startleft: The drawing start point
        /// </param>
        /// <param name="colour">
        /// colour: The colour of the lines
        /// </param>
        /// <param name="bounds">
        /// bounds: The area to draw on
        /// </param>
        public static void DrawLines(Graphics graphics, TreeViewNodeCollection nodes, TreeViewNode node, byte indent, int startleft, Color colour, Rectangle bounds)
        {
            /* Setup Display Area */
            Size size = SizeGlyph(graphics);
            /* Calculate where to draw the line */
            int left = node.Level * indent + startleft;
            /* Setup Colour, Line Thickness, DashStyle */
            using (Pen pen = new Pen(colour))
            {
                // Every line in this method is dotted.
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                // Reused across the loop to decide whether an ancestor's vertical line continues
                // through this row.
                bool linecontinues;

                /* Holds details of the Child nodes */
                if (node.Nodes.Count > 0)
                {
                    /* Calculate the rotation point for the plus/minus line */
                    Point location = new Point(bounds.X + left, Convert.ToInt32(bounds.Top + (bounds.Height - size.Height) * .5));
                    /* Check if we are currently on the root node */
                    if (node.Parent == null)
                    {
                        /* Is there more root nodes to draw */
                        if (nodes.Count - 1 > nodes.IndexOf(node))
                            /* Draw a line from node to node */
                            graphics.DrawLine(pen, new Point(Convert.ToInt32(bounds.X + left + size.Width * 0.5), location.Y + size.Height + 1), new Point(Convert.ToInt32(bounds.X + left + size.Width * 0.5), bounds.Bottom));
                    }
                    /* Draw the plus/minus line. location.x + size.width + 1
                     * means its drawn in the centre of the plus/minus signs */
                    graphics.DrawLine(pen, new Point(location.X + size.Width + 1, Convert.ToInt32(location.Y + size.Height * .5)), new Point(location.X + size.Width + 4, Convert.ToInt32(location.Y + size.Height * 0.5)));
                    /* Check if we need to draw the line that is above the plus/minus signs */
                    if (!nodes[0].Equals(node))
                    {
                        /* Start Drawing from the top */
                        graphics.DrawLine(pen, new Point((int)Math.Truncate(location.X + size.Width * .5), bounds.Y), new Point((int)Math.Truncate(location.X + size.Width * .5), location.Y));
                        /* Check if we are drawing for the parent node */
                        if (node.Parent != null)
                            /* Check if we need to draw the line below this plus/minus sign */
                            if (((TreeViewNode)node.Parent).Nodes.IndexOf(node) < ((TreeViewNode)node.Parent).Nodes.Count - 1)
                                /* Draw down to the bottom of the node */
                                graphics.DrawLine(pen, new Point((int)Math.Truncate(location.X + size.Width * 0.5), location.Y + size.Height - 1), new Point((int)Math.Truncate(location.X + size.Width * 0.5), bounds.Bottom));
                    }
                }
                else
                {
                    /* Calculate where to draw the line */
                    int l = (int)Math.Truncate(bounds.X + left + size.Width * .5);
                    /* Check if we are drawing for the parent node */
                    if (node.Parent != null)
                    {
                        /* Is there a neighbouring node below this node? */
                        if (((TreeViewNode)node.Parent).Nodes.IndexOf(node) < ((TreeViewNode)node.Parent).Nodes.Count - 1)
                            /* Draw line the full length of the node! */
                            graphics.DrawLine(pen, new Point(l, bounds.Y), new Point(l, bounds.Bottom));
                        else
                            /* Draw up to the centre of the node */
                            graphics.DrawLine(pen, new Point(l, bounds.Y), new Point(l, Convert.ToInt32(bounds.Y + bounds.Height * .5)));
                    }
                    else if (nodes.IndexOf(node) == nodes.Count - 1)
                    {
                        /* Draw up to the centre of the node */
                        graphics.DrawLine(pen, new Point(l, bounds.Y), new Point(l, Convert.ToInt32(bounds.Y + bounds.Height * .5)));
                    }
                    else
                        graphics.DrawLine(pen, new Point(l, bounds.Y), new Point(l, bounds.Bottom));
                    /* Draw the complete length of the node */
                    graphics.DrawLine(pen, new Point(l, Convert.ToInt32(bounds.Y + bounds.Height * 0.5)), new Point(l + 9, Convert.ToInt32(bounds.Y + bounds.Height * 0.5)));
                }

                /* Draw lines for each node above this nodes parent to extend the lines down the tree */
                linecontinues = false;
                // One pass per ancestor level, from the root level 0 up to one above this node.
                int ancestorlevel;
                // Level is recomputed by walking parents on each use; with no parents the loop
                // does not run.
                for (ancestorlevel = 0; ancestorlevel <= node.Level - 1; ancestorlevel++)
                {
                    TreeViewNode ancestor;

                    // For example, a node at level 3 walks up three parents when ancestorlevel is 0,
                    // reaching its root.
                    ancestor = node; int parentlevel = node.Level;
                    linecontinues = false;
                    // The walk stops at the ancestor whose level equals ancestorlevel.
                    while (parentlevel != ancestorlevel)
                    {
                        ancestor = (TreeViewNode)ancestor.Parent;
                        parentlevel--;
                    }
                    // A root ancestor is checked against the top-level collection passed in.
                    if (ancestor.Parent == null)
                    {
                        // A line continues only if the root has a later sibling below it.
                        if (nodes.IndexOf(ancestor) < nodes.Count - 1)
                            linecontinues = true;
                    }
                    else
                    {
                        // A nested ancestor continues the line only if its parent holds a later
                        // sibling after it.
                        if (((TreeViewNode)ancestor.Parent).Nodes.IndexOf(ancestor) < ((TreeViewNode)ancestor.Parent).Nodes.Count - 1)
                            linecontinues = true;
                    }

                    // The x offset is ancestorlevel × indent + glyph width + 1; for example, indent 19
                    // with a 9-wide glyph at level 1 gives bounds.X + 29.
                    if (linecontinues)
                        /* Draw the line down through the bottom of the node */
                        graphics.DrawLine(pen, new Point(bounds.X + ancestorlevel * indent + size.Width + 1, bounds.Y), new Point(bounds.X + ancestorlevel * indent + size.Width + 1, bounds.Bottom));
                }
            }
        }

        /// <summary>
        /// DrawText
        /// 
        /// Draw the text on a node within the TreeView
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object to draw from
        /// </param>
        /// <param name="node">
        /// node: The node details
        /// </param>
        /// <param name="indent">
        /// indent: The indent value
        /// </param>
        /// <param name="startleft">
        /// startleft: The start left draw point
        /// </param>
        /// <param name="selecteditem">
        /// selecteditem: The node that has been selected from the tree
        /// </param>
        /// <param name="font">
        /// font: The font to draw with
        /// </param>
        /// <param name="countcolour">
        /// countcolour: The colour of the text that indicates how many nodes are within the node
        /// </param>
        /// <param name="textcolour">
        /// textcolour: The colour of the text within the node
        /// </param>
        /// <param name="textbounds">
        /// textbounds: The area to draw through
        /// </param>
        public static void DrawText(Graphics graphics, TreeViewNode node, byte indent, int startleft, TreeViewNode selecteditem, Font font, Color countcolour, Color textcolour, Rectangle textbounds)
        {
            /* Calculate the left draw point */
            int left = node.Level * indent + startleft;
            /* Setup text holder */
            string text = string.Empty;
            /* Setup the text draw through area */
            Rectangle bounds = textbounds;
            /* Check if this node has any child nodes */
            if (node.Nodes.Count == 0 || !node.DisplayCount)
            {
                /* Set the text to be drawn */
                text = node.Text;
                /* Calculate if this node is currently selected */
                if (selecteditem != null)
                    if (selecteditem == node)
                    {
                        /* Measure the text length */
                        Size textsize = TextRenderer.MeasureText(graphics, text, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
                        /* Setup the new draw area */
                        bounds = new Rectangle(textbounds.X, textbounds.Y, textsize.Width, textbounds.Height);
                        /* Get the highlight text colour */
                        textcolour = SystemColors.HighlightText;
                        /* Highlight the text background */
                        graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                        /* Highlight the area with the selection box */
                        ControlPaint.DrawFocusRectangle(graphics, bounds);
                    }
                /* Draw the text within the node */
                TextRenderer.DrawText(graphics, text, font, bounds, textcolour, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);

            }
            else
            {
                /* Set the how many sub nodes text */
                text = text + "(" + node.Nodes.Count.ToString("0#") + ") ";
                /* Complete the text section */
                text += node.Text;
                /* Change the font style to make the text bold */
                using (Font hFont = new Font(font, FontStyle.Bold))
                {
                    /* Measure the Node Count text size */
                    SizeF countsize = (SizeF)TextRenderer.MeasureText(graphics, string.Format("({0})", node.Nodes.Count.ToString("0#")), hFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
                    /* Calculate the display area for the node count text */
                    Rectangle countbounds = new Rectangle(textbounds.X, bounds.Y, Convert.ToInt32(countsize.Width + 3), bounds.Height);

                    /* Calculate if this node is currently selected */
                    if (selecteditem != null && selecteditem == node)
                    {
                        /* Measure the full bounds of the text */
                        Size boundssize = TextRenderer.MeasureText(text, hFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                        // The highlight width covers the whole "(nn) text" string in bold, not
                        // just the node text.
                        bounds = new Rectangle(textbounds.X, textbounds.Y, boundssize.Width, textbounds.Height);
                        /* get the highlight colour */
                        textcolour = SystemColors.HighlightText;
                        /* Highlight text background */
                        graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                        /* Highlight the selection area */
                        ControlPaint.DrawFocusRectangle(graphics, bounds);
                        /* Draw the text */
                        TextRenderer.DrawText(graphics, text, hFont, bounds, textcolour, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
                    }
                    else
                    {
                        /* Draw the node count text */
                        TextRenderer.DrawText(graphics, string.Format("({0})", node.Nodes.Count.ToString("0#")), hFont, countbounds, countcolour, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                        /* Calculate the remaining area to work with */
                        textbounds.X += countbounds.Width;
                        // The name starts right after the count box, so it uses the remaining
                        // width.
                        textbounds.Width -= countbounds.Width;
                        /* Draw the text */
                        TextRenderer.DrawText(graphics, node.Text, hFont, textbounds, textcolour, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                    }
                }
            }
        }

        /// <summary>
        /// HotTracking
        /// 
        /// Provides function for the hot tracking colour behind the node
        /// </summary>
        /// <param name="graphics">
        /// graphics: The graphics object to draw from
        /// </param>
        /// <param name="node">
        /// node: The current node
        /// </param>
        /// <param name="hotitem">
        /// hotitem: The node to hottrack with
        /// </param>
        /// <param name="colour">
        /// colour: The hottrack colour
        /// </param>
        /// <param name="bounds">
        /// bounds: The area to draw to
        /// </param>
        public static void HotTracking(Graphics graphics, TreeViewNode node, TreeViewNode hotitem, Color colour, Rectangle bounds)
        {
            // With no hover item nothing is drawn, so a null node never matches null.
            if (hotitem != null)
                if (hotitem == node)
                    DrawBackGround(graphics, colour, bounds);
        }
        #endregion
    }
}
