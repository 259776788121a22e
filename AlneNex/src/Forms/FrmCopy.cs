using Infrastructure.TreeView;

namespace Forms
{
    /// <summary>
    /// Copies a zip the user holds into a folder the user picks, and says when it is done or why
    /// it failed.
    /// </summary>
    public class FrmCopy : FrmExtract
    {
        public FrmCopy(FileNode node) : base(node, "Copy", "copied") { }
    }
}
