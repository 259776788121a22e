public class Global
{
    #region Properties

    /// <summary>
    /// Size of the chunks a file is downloaded in; Program sets it from the argument buffersize=N (4096..65536).
    /// </summary>
    public static int BufferSize = 8192;

    #endregion
}
