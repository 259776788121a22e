using AlneNex.Controls._TableView.Columns;

/// <summary>
/// Holds the three hash strings as given; none is computed or checked here.
/// </summary>
public class EncryptionColumnItem : ColumnItem
{
    public EncryptionColumnItem(string crc32, string md5, string sha1)
    {
        this.CRC32 = crc32;
        this.MD5 = md5;
        this.SHA1 = sha1;
    }

    public string CRC32 { get; }
    public string MD5 { get; }
    public string SHA1 { get; }
}
