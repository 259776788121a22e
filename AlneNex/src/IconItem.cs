/// <summary>
/// Holds three image-list indexes plus hover and active flags. ToIndex returns the hover index
/// whenever hover is set, and otherwise the active or deactive index according to the active flag.
/// Clone copies only the indexes, so the copy starts with both flags off; the empty constructor
/// leaves every index at 0.
/// </summary>
public class IconItem
{
    public IconItem()
    {
    }

    public IconItem(int deactiveIndex, int activeIndex, int hoverIndex)
    {
        this.DeActiveImageIndex = deactiveIndex;
        this.ActiveImageIndex = activeIndex;
        this.HoverImageIndex = hoverIndex;
    }

    public int DeActiveImageIndex { get; }
    public int ActiveImageIndex { get; }
    public int HoverImageIndex { get; }

    private bool mHover;
    public void Hover(bool value)
    {
        mHover = value;
    }
    public bool IsHover { get { return mHover; } }

    private bool mActive;

    public void Active(bool value)
    {
        mActive = value;
    }

    public bool IsActive { get { return mActive; } }

    public IconItem Clone()
    {
        return new IconItem(this.DeActiveImageIndex, this.ActiveImageIndex, this.HoverImageIndex);
    }

    public int ToIndex()
    {
        if (mHover) return HoverImageIndex;
        else
        {
            return mActive ? ActiveImageIndex : DeActiveImageIndex;
        }
    }
}
