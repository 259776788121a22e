/*
 * Node classes that only fix the node type: the general node takes any NodeTypes value, while the
 * root and series nodes pass Root and Series.
 */
namespace Infrastructure.TreeView
{
    public class TempTreeViewNode : TreeViewNodeBase
    {
        public TempTreeViewNode(NodeTypes nodetype, string text) : base(nodetype, text)
        {

        }
    }

    public class RootNode : TempTreeViewNode
    {
        public RootNode(string text) : base(NodeTypes.Root, text)
        {
        }
    }

    public class SeriesNode : TempTreeViewNode
    {
        public SeriesNode(string text) : base(NodeTypes.Series, text)
        {

        }
    }
}
