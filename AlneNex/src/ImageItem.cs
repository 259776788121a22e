/*
 * Pairs an active and an inactive image, and Image(bool) returns one of them by the flag. Width
 * and Height are read once from the active image at construction. They stay 0 when that image is
 * null and do not follow later changes through the setters.
 */
using System.Drawing;

public class ImageItem
{
    private Image mActiveImage;
    private Image mInActiveImage;
    private int mWidth;
    private int mHeight;

    public Image ActiveImage { get { return mActiveImage; } set { mActiveImage = value; } }
    public Image InActiveImage { get { return mInActiveImage; } set { mInActiveImage = value; } }

    public ImageItem(Image active, Image inactive)
    {
        this.mActiveImage = active;
        this.mInActiveImage = inactive;

        if (active != null)
        {
            this.mWidth = this.mActiveImage.Width;
            this.mHeight = this.mActiveImage.Height;
        }
    }

    public int Width
    {
        get { return mWidth; }
    }

    public int Height
    {
        get { return mHeight; }
    }

    public Image Image(bool active)
    {
        return active ? mActiveImage : mInActiveImage;
    }
}
