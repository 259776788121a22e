/*
 * Defines three horizontal text alignment values: left, centre and right.
 */
namespace AlneNex.Controls._GroupHeader
{
    public enum TextAlignment
    {
        Left,
        Centre,
        Right,
    }
}
