/*
 * Column item that only passes its text to the ColumnItem constructor.
 */
using AlneNex.Controls._TableView.Columns;

public class RegionOrLanguageColumnItem : ColumnItem
{
    public RegionOrLanguageColumnItem(string text) : base(text)
    {
    }
}
