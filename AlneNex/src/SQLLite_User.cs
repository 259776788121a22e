using System.Windows.Forms;
using Databases.SQL;

public sealed class SQLLite_User
{
    private readonly SQLLite mSQLLite = new SQLLite();

    static SQLLite_User()
    {
    }

    private SQLLite_User()
    {
        mSQLLite.Keys.Add(new Key(KeyOptionTypes.Path, Application.StartupPath));
        mSQLLite.Keys.Add(new Key(KeyOptionTypes.Name, "User.db"));
    }

    private static readonly SQLLite_User instance = new SQLLite_User();

    public static SQLLite_User Instance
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
