/*
 * Subclasses the tree so the tests can press and wheel it through its protected handlers, and
 * records every SelectedNodeChanged and DrawNode argument. The tests check hit-testing by row,
 * that clearing drops the old layout, glyph expand and collapse, and scrolling by wheel and by the
 * hosted bar. One test uses a bare node collection to check the index Added reports.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._TreeView;
using Xunit;

namespace Controls.Tests
{
    // The tree shown in a form (needs a display and MONO_VISUAL_STYLES=gtkplus), clicked through
    // its own mouse handling. Rows are 24 high; the glyph of a root node is at x 6..14.
    public class TreeViewTests
    {
        class Tree : AlneNex.Controls.TreeView
        {
            /// <summary>
            /// Holds the event arguments themselves, so tests can check node, button, position and
            /// click count.
            /// </summary>
            public List<SelectedNodeChangedEventArgs> Selected = new List<SelectedNodeChangedEventArgs>();
            public List<DrawNodeEventArgs> Drawn = new List<DrawNodeEventArgs>();

            /// <summary>
            /// Roots are added after the form is shown, then Refresh lays them out before any press
            /// is tested.
            /// </summary>
            public Tree(Form form, int height, params string[] roots)
            {
                OwnerDraw = true;
                NodeHeight = 24;
                Size = new Size(200, height);
                SelectedNodeChanged += (s, e) => Selected.Add(e);
                DrawNode += (s, e) => Drawn.Add(e);
                form.Controls.Add(this);
                form.Show();
                foreach (string root in roots)
                    Nodes.Add(new TreeViewNode(root));
                Refresh();
            }

            public void Press(MouseButtons button, int x, int y)
            {
                OnMouseDown(new MouseEventArgs(button, 1, x, y, 0));
            }

            /// <summary>
            /// Positive delta scrolls up and negative scrolls down; the pointer position is fixed
            /// at 10, 10 because only the delta matters here.
            /// </summary>
            public void Wheel(int delta)
            {
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, delta));
            }
        }

        [Fact]
        public void ClickOnNodeRaisesSelectedNodeChangedWithNodeAndButton()
        {
            using (Form form = new Form())
            {
                Tree tree = new Tree(form, 200, "A", "B", "C");

                // With 24-pixel rows, y 30 falls in row 1 (24 to 48), which is "B". Below, y 55
                // falls in row 2 (48 to 72), which is "C"; x 60 and 70 are clear of the glyph.
                tree.Press(MouseButtons.Left, 60, 30);
                tree.Press(MouseButtons.Right, 70, 55);

                Assert.Equal(2, tree.Selected.Count);
                Assert.Same(tree.Nodes[1], tree.Selected[0].Node);
                Assert.Equal(MouseButtons.Left, tree.Selected[0].MouseButtons);
                Assert.Same(tree.Nodes[2], tree.Selected[1].Node);
                Assert.Equal(MouseButtons.Right, tree.Selected[1].MouseButtons);
                Assert.Equal(new Point(70, 55), new Point(tree.Selected[1].X, tree.Selected[1].Y));
                Assert.Equal(1, tree.Selected[1].Clicks);

                // Nodes.Clear raises nothing: the old layout must neither draw nor be hit.
                tree.Nodes.Clear();
                tree.Drawn.Clear();
                tree.Refresh();
                // This is the point that hit "B" before the clear; with no nodes, no new selection
                // may be raised.
                tree.Press(MouseButtons.Left, 60, 30);
                Assert.Empty(tree.Drawn);
                Assert.Equal(2, tree.Selected.Count);
            }
        }

        [Fact]
        public void AddedReportsTheIndexTheNodeWasAppendedAt()
        {
            // No control is involved here, so the collection's Added event is checked on its own.
            TreeViewNodeCollection nodes = new TreeViewNodeCollection();
            List<int> indexes = new List<int>();
            nodes.Added += (s, e) => indexes.Add(e.Index);

            foreach (string game in new[] { "Astro Courier", "Brick Baron", "Turrican" })
                nodes.Add(new TreeViewNode(game));
            Assert.Equal(new[] { 0, 1, 2 }, indexes);
        }

        [Fact]
        public void ClickOnGlyphExpandsAndCollapses()
        {
            using (Form form = new Form())
            {
                Tree tree = new Tree(form, 200, "Root");
                TreeViewNode root = tree.Nodes[0];
                // Added after the root joined the tree, as a scan adds file nodes.
                root.Nodes.Add(new TreeViewNode("Child"));

                // The point 10, 12 is inside row 0 and inside the glyph at x 6 to 14, so it
                // expands the root without selecting it.
                tree.Press(MouseButtons.Left, 10, 12);
                Assert.True(root.IsExpanded);
                Assert.Empty(tree.Selected);

                tree.Drawn.Clear();
                tree.Refresh();
                DrawNodeEventArgs child = tree.Drawn.Find(F => F.Node == root.Nodes[0]);
                Assert.NotNull(child);
                // The child's text must start more than one Indent plus 9 pixels right of its row
                // bounds, so it sits a level deeper than the root.
                Assert.True(child.TextBounds.Left > child.Bounds.Left + tree.Indent + 9);
                // Once the root is expanded, row 1 (y 24 to 48) holds the child.
                tree.Press(MouseButtons.Left, 80, 36);
                Assert.Same(root.Nodes[0], tree.Selected[0].Node);

                tree.Press(MouseButtons.Left, 10, 12);
                Assert.False(root.IsExpanded);
                // After the collapse, row 1 is empty, so no second selection is recorded.
                tree.Press(MouseButtons.Left, 80, 36);
                Assert.Single(tree.Selected);
            }
        }

        [Fact]
        public void NodesThatDoNotFitScrollIntoView()
        {
            using (Form form = new Form())
            {
                // Twenty rows of 24 pixels make 480 pixels against a height of 120, so five rows
                // fit at a time.
                string[] roots = new string[20];
                for (int index = 0; index < roots.Length; index++)
                    roots[index] = "Game " + index;
                Tree tree = new Tree(form, 120, roots);

                // Ten notches are more than enough to reach the bottom, where nodes 15 to 19 show.
                for (int notch = 0; notch < 10; notch++)
                    tree.Wheel(-120);
                tree.Refresh();
                // At the bottom, y 110 falls in the last visible row (96 to 120), which must be
                // node 19.
                tree.Press(MouseButtons.Left, 60, 110);
                Assert.Same(tree.Nodes[19], tree.Selected[0].Node);

                // The hosted scroll bar scrolls back to the top.
                AlneNex.Controls.ScrollBar bar = (AlneNex.Controls.ScrollBar)tree.Controls[0];
                Assert.True(bar.Visible);
                // Setting the bar's value back to 0 must scroll the tree too, so y 10 hits node 0
                // again.
                bar.Value = 0;
                tree.Press(MouseButtons.Left, 60, 10);
                Assert.Same(tree.Nodes[0], tree.Selected[1].Node);
            }
        }
    }
}
