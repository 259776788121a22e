/*
 * Shares one SQLite handle for Administrator.db in the program's start folder, and every caller
 * reaches it through Instance.
 */
using System.Windows.Forms;
using Databases.SQL;

public sealed class SQLite_Administrator
{
    private readonly SQLite mSQLite = new SQLite();

    static SQLite_Administrator()
    {
    }

    private SQLite_Administrator()
    {
        mSQLite.Keys.Add(new Key(KeyOptionTypes.Path, Application.StartupPath));
        mSQLite.Keys.Add(new Key(KeyOptionTypes.Name, "Administrator.db"));
    }

    private static readonly SQLite_Administrator instance = new SQLite_Administrator();

    public static SQLite_Administrator Instance
    {
        get { return instance; }
    }

    public SQLite SQLite()
    {
        // Create comes before Open, and a handle that was closed since the last call is opened
        // again here rather than replaced.
        if (!mSQLite.Exists()) mSQLite.Create();
        if (!mSQLite.IsOpen) mSQLite.Open();
        return mSQLite;
    }
}
