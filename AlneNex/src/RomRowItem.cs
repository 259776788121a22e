/*
 * Table row tied to a game ID and a ROM ID; the user-file flag is fixed at construction, while
 * both IDs stay settable.
 */
using AlneNex.Controls._TableView.Rows;

public class RomRowItem : RowItem
{
    public RomRowItem(int gameid, int romid, bool isuserfile)
    {
        GameID = gameid;
        RomID = romid;
        IsUserFile = isuserfile;
    }
    
    public int GameID { get; set; }
    public int RomID { get; set; }
    public bool IsUserFile { get; }
}
