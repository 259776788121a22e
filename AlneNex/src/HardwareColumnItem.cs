/*
 * Column item that carries the per-slot flag array exactly as passed in.
 */
using AlneNex.Controls._TableView.Columns;

public class HardwareColumnItem : ColumnItem
{
    public HardwareColumnItem(bool[] slots)
    {
        this.Slots = slots;
    }

    public bool[] Slots { get; }
}
