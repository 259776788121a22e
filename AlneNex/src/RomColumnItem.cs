/*
 * Column item that only passes its text to the ColumnItem constructor.
 */
using AlneNex.Controls._TableView.Columns;

public class RomColumnItem : ColumnItem
{
    public RomColumnItem(string text) : base(text)
    {
    }
}
