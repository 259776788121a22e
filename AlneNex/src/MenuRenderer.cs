/*
 * Paints tool strips and menus in a dark scheme by deriving from ToolStripRenderer. Three
 * overrides change the painting: backgrounds are filled with dark grey, item text is drawn light
 * grey, and arrows are white on the selected item and green elsewhere. Every other override only
 * calls the base renderer, so those parts draw as ToolStripRenderer draws them.
 */
using System.Drawing;
using System.Windows.Forms;

public class MenuRenderer : ToolStripRenderer
{
    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
        base.OnRenderToolStripBorder(e);
    }

    protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderItemBackground(e);
    }

    protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderButtonBackground(e);
    }

    protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderDropDownButtonBackground(e);
    }

    protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderSplitButtonBackground(e);
    }

    protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderLabelBackground(e);
    }

    protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderToolStripStatusLabelBackground(e);
    }

    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderMenuItemBackground(e);
    }

    protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
    {
        base.OnRenderOverflowButtonBackground(e);
    }

    protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
    {
        base.OnRenderItemImage(e);
    }

    protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
    {
        base.OnRenderSeparator(e);
    }

    protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
    {
        base.OnRenderGrip(e);
    }

    protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
    {
        base.OnRenderStatusStripSizingGrip(e);
    }

    protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
    {
        // Selected is true while the item is highlighted, so the arrow is white on the highlight
        // and green otherwise.
        if (e.Item.Selected)
            e.ArrowColor = Color.White;
        else
            e.ArrowColor = Color.Green;

        // The base method draws the arrow with the colour set above.
        base.OnRenderArrow(e);
    }

    protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
    {
        base.OnRenderItemCheck(e);
    }

    protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
    {
        base.OnRenderImageMargin(e);
    }

    protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
    {
        base.OnRenderToolStripContentPanelBackground(e);
    }

    protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
    {
        base.OnRenderToolStripPanelBackground(e);
    }

    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
        // Only strips whose BackColor is not Transparent get the fill; the base method is not
        // called, so this fill is the whole background.
        if (e.BackColor != Color.Transparent)
        {
            SolidBrush brush = new SolidBrush(Color.FromArgb(53, 53, 53));
            e.Graphics.FillRectangle(brush, e.AffectedBounds);
            // Disposed right after use because a SolidBrush holds a GDI+ handle.
            brush.Dispose();
            brush = null;
        }
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        // Replaces the colour the item would use, such as its ForeColor, before the base method
        // draws the text.
        e.TextColor = Color.FromArgb(230, 230, 230);

        base.OnRenderItemText(e);
    }


}
