using System.Windows.Forms;
using Databases.SQL;

public sealed class SQLLite_Administrator
{
    private readonly SQLLite mSQLLite = new SQLLite();

    static SQLLite_Administrator()
    {
    }

    private SQLLite_Administrator()
    {
        mSQLLite.Keys.Add(new Key(KeyOptionTypes.Path, Application.StartupPath));
        mSQLLite.Keys.Add(new Key(KeyOptionTypes.Name, "Administrator.db"));
    }

    private static readonly SQLLite_Administrator instance = new SQLLite_Administrator();

    public static SQLLite_Administrator Instance
    {
        get { return instance; }
    }

    public SQLLite SQLLite()
    {
        if (!mSQLLite.Exists()) mSQLLite.Create();
        if (!mSQLLite.IsOpen) mSQLLite.Open();
        return mSQLLite;
    }
}
