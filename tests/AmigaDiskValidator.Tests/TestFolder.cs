using System;
using System.IO;
using System.Reflection;
using Databases.SQL;

// The program keeps its databases in Application.StartupPath, which under the test host is the
// SDK's folder; the tests point both databases at a fresh folder holding a copy of the catalogue.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class TestFolder
{
    public static string Use()
    {
        string folder = Path.Combine(Path.GetTempPath(), "AmigaDiskValidator.Tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Administrator.db"), Path.Combine(folder, "Administrator.db"));
        PointAt(SQLite_User.Instance, folder);
        PointAt(SQLite_Administrator.Instance, folder);
        return folder;
    }

    static void PointAt(object instance, string folder)
    {
        SQLite database = (SQLite)instance.GetType().GetField("mSQLite", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
        database.Dispose();
        database.Keys.Add(new Key(KeyOptionTypes.Path, folder));
    }
}
