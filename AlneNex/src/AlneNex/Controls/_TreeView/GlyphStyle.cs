using System.Windows.Forms;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// Glyph Style (Opened | Closed)
    /// </summary>
    public enum GlyphStyle
    {
        /// <summary>
        /// Starts at 1, so a default GlyphStyle of 0 matches neither member.
        /// </summary>
        Opened=1,
        Closed=2
    }
}
