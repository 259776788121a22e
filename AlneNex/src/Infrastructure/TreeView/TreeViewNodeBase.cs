/*
 * Adds a fixed NodeType to TreeViewNode; the two constructors differ only in whether text is
 * passed to the base node.
 */
using AlneNex.Controls._TreeView;

namespace Infrastructure.TreeView
{
    public class TreeViewNodeBase: TreeViewNode
    {
        public TreeViewNodeBase(NodeTypes nodetype)
        {
            NodeType = nodetype;
        }

        public TreeViewNodeBase(NodeTypes nodetype, string text) : base(text)
        {
            NodeType = nodetype;
        }

        public NodeTypes NodeType { get; }
    }
}
