/*
 * Tree node for a game, built either from a path, which leaves GameID 0, or from an ID, which
 * leaves Path null.
 */
namespace Infrastructure.TreeView
{
    public class GameNode : TempTreeViewNode
    {
        public GameNode(string text, string path) : base(NodeTypes.Game, text)
        {
            this.Path = path;
        }

        public GameNode(int gameid, string text): base(NodeTypes.Game, text)
        {
            this.GameID = gameid;
        }

        public int GameID { get; }

        public string Path { get; }
    }
}
