/*
 * Works the same way for User.db: one shared handle whose path and name keys are set once, in the
 * private constructor.
 */
using System.Windows.Forms;
using Databases.SQL;

public sealed class SQLite_User
{
    private readonly SQLite mSQLite = new SQLite();

    /// <summary>
    /// An explicit static constructor keeps the type from being marked beforefieldinit, so instance
    /// is built on first use of the class.
    /// </summary>
    static SQLite_User()
    {
    }

    private SQLite_User()
    {
        mSQLite.Keys.Add(new Key(KeyOptionTypes.Path, Application.StartupPath));
        mSQLite.Keys.Add(new Key(KeyOptionTypes.Name, "User.db"));
    }

    private static readonly SQLite_User instance = new SQLite_User();

    public static SQLite_User Instance
    {
        get { return instance; }
    }

    public SQLite SQLite()
    {
        if (!mSQLite.Exists()) mSQLite.Create();
        if (!mSQLite.IsOpen) mSQLite.Open();
        return mSQLite;
    }
}
