/*
 * Lists shape kinds to draw: none, a divider or a bar.
 */
namespace Forms
{
    public enum ShapeDrawTypes
    {
        None,
        Divider,
        Bar,
    }
}
