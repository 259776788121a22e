/// <summary>
/// One &lt;file&gt; entry of a header manifest:
/// &lt;NameWithExtension/&gt;, &lt;Name/&gt;, &lt;FileCRC32/&gt; and &lt;FileType/&gt; (absent means File).
/// </summary>
public class FileItem
{
    public string Name { get; set; }
    public string NameWithExtension { get; set; }
    public string FileCRC32 { get; set; }
    public FileTypes FileType { get; set; }
}
