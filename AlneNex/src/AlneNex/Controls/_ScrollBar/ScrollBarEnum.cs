/*
 * Enumerations for scroll bar hit regions, click kinds and arrow glyph directions; HitTypes values
 * are explicit rather than in declaration order.
 */
using System.Windows.Forms;

namespace AlneNex.Controls._ScrollBar
{
    public enum HitTypes
    {
        None = 0,

        /// <summary>
        /// Tracks take values 1 and 2, arrows 3 and 4, and the thumb 5.
        /// </summary>
        ArrowUp = 0x3,
        UpperTrack = 0x1,
        Thumb = 0x5,
        LowerTrack = 0x2,
        ArrowDown = 0x4,
    }

    public enum ClickTypes
    {
        Track,
        Button
    }

    public enum GlyphDirectionTypes
    {
        None,
        Up,
        Right,
        Down,
        Left,
    }
}
