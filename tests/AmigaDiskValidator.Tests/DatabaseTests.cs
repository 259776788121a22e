/*
 * Exercises the database layer on real SQLite files in a fresh folder. CheckTables builds
 * User.db's tables from an XML description, optionally over a table that already exists. The tests
 * then insert, find, update and delete through the Settings and Files helpers, and send raw
 * statements through the shared SQLite_User handle to see failures come back as SQLiteException.
 * The catalogue tests read games, series and roms by ID and match the example disks' CRC32, MD5
 * and SHA1 against the catalogue's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using System.Xml;
using Database;
using Database.Administrator;
using Database.User;
using Xunit;

// The database layer: User.db's tables made at start, the settings, the file records of a scan and a
// delete, and the catalogue queries behind browsing and showing a game.
public class DatabaseTests
{
    // As FrmMain_Shown does: a fresh folder, then User.db's tables from the embedded tables.xml.
    static void CheckTables(string existingTable = null)
    {
        TestFolder.Use();
        using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
        {
            // A table made here first lets a test see how Check treats a table that already
            // exists, with rows or with fewer columns.
            if (existingTable != null)
                database.ExecuteNonQuery(existingTable);
            database.Tables.Check(Infrastructure.Shared.Resources.XML("Resources.tables.xml"));
        }
    }

    static string[] ColumnNames(string table)
    {
        using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
            return database.Tables.Columns(table).Select(c => c.Name).ToArray();
    }

    #region User.db tables

    [Fact]
    public void Check_CreatesFilesAndSettingsFromTheEmbeddedXml()
    {
        CheckTables();

        // The arrays are compared in order, so they pin the columns' order as well as their names.
        Assert.Equal(new[] { "FileID", "GameID", "RomID", "ParentFileID", "ParentName", "ParentFullName", "Name", "FullName", "FileTypeID" }, ColumnNames("Files"));
        Assert.Equal(new[] { "SettingID", "TableLines", "TableThickness", "TableColour", "DefaultCategory", "ExpandCategories" }, ColumnNames("Settings"));
    }

    [Fact]
    public void Check_AddsTheMissingColumnsToAnExistingTable()
    {
        CheckTables("CREATE TABLE Settings (SettingID INTEGER PRIMARY KEY, TableLines INTEGER)");

        // Settings began with only SettingID and TableLines. Check adds the other four, six in
        // all, and the default row then reads back TableThickness 1.
        Assert.Equal(6, ColumnNames("Settings").Length);
        Assert.True(Settings.Insert(new SettingItem(true)));
        Assert.Equal(1, Settings.Find().TableThickness);
    }

    // A column may combine collatenocase with notnull or primarykey; a table that exists gains a
    // notnull column too (SQLite adds it to its rows without the constraint).
    [Fact]
    public void Check_KeepsCombinedAttributesAndAddsANotNullColumnToAnExistingTable()
    {
        CheckTables("CREATE TABLE Extra (A INTEGER); INSERT INTO Extra VALUES (1)");
        XmlDocument xml = new XmlDocument();
        xml.LoadXml("<tables><table name='Named'><fields><Name notnull='' collatenocase=''>text</Name></fields></table>" +
                    "<table name='Extra'><fields><A>integer</A><B notnull=''>integer</B></fields></table></tables>");
        using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
        {
            // Named doesn't exist yet and is created, while Extra already exists with one row and
            // only gains column B.
            database.Tables.Check(xml);
            // The stored CREATE text shows NOT NULL and COLLATE NOCASE together on the one column.
            Assert.Equal("CREATE TABLE Named (Name TEXT NOT NULL COLLATE NOCASE)", new SQLiteCommand("SELECT sql FROM sqlite_master WHERE name='Named'", database.Connection()).ExecuteScalar());
        }
        Assert.Equal(new[] { "A", "B" }, ColumnNames("Extra"));
    }

    // A statement that fails is the caller's to know of, not a count of 0 rows.
    [Fact]
    public void FailingStatementsThrowRatherThanReturnZero()
    {
        CheckTables();
        // The default row takes SettingID 1, so each statement below then hits either a duplicate
        // key or a missing column.
        Assert.True(Settings.Insert(new SettingItem(true)));
        using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
        {
            Assert.ThrowsAny<SQLiteException>(() => database.Insert("Settings", new List<Databases.SQL.Field> { new Databases.SQL.Field("SettingID", 1, Databases.SQL.DataTypes.INTEGER) }));
            Assert.ThrowsAny<SQLiteException>(() => database.ExecuteNonQuery("INSERT INTO Settings (SettingID) VALUES (1)"));
            Assert.ThrowsAny<SQLiteException>(() => database.ExecuteScalar("SELECT Missing FROM Settings"));
        }
    }

    #endregion

    #region Settings

    [Fact]
    public void Settings_DefaultRowIsInsertedOnceAndUpdateKeepsSettingID()
    {
        CheckTables();
        // A new User.db has no settings row until the default one is inserted.
        Assert.False(Settings.Exists());
        Assert.True(Settings.Insert(new SettingItem(true)));

        SettingItem setting = Settings.Find();
        Assert.Equal(1, setting.SettingID);
        Assert.Equal(1, setting.TableLines);

        // The Clone values land as TableLines 0, TableThickness 3 and DefaultCategory "B's", and
        // the apostrophe checks that text reaches the row intact. SettingID stays 1.
        Assert.True(Settings.Update(setting.Clone(0, 3, 0, "B's", 1)));
        setting = Settings.Find();
        Assert.Equal(new object[] { 1, (byte)0, (byte)3, "B's" }, new object[] { setting.SettingID, setting.TableLines, setting.TableThickness, setting.DefaultCategory });
    }

    // A connection closed by an earlier call is opened again, so the change is written.
    [Fact]
    public void Settings_UpdateIsWrittenAfterTheConnectionWasClosed()
    {
        CheckTables();
        Assert.True(Settings.Insert(new SettingItem(true)));
        List<Databases.SQL.Field> fields = Settings.Find().Clone(0, 4, 0, null, 0).ToFields();
        using (Databases.SQL.SQLite database = SQLite_User.Instance.SQLite())
        {
            // The connection is closed under the handle. Update must still report 1 row changed,
            // and the Find afterwards reads thickness 4 back.
            database.Connection().Close();
            Assert.Equal(1, database.Update("Settings", fields, "SettingID=1"));
        }
        Assert.Equal(4, Settings.Find().TableThickness);
    }

    #endregion

    #region Files (scan and delete)

    [Fact]
    public void Files_LooseFileWithAQuoteIsFoundByGameNameAndRom()
    {
        CheckTables();
        // Apostrophes in both the name and the folder of the path check that text values reach SQL
        // intact.
        Assert.True(Files.Insert(new FileItem() { GameID = 1, RomID = 1, Name = "Astro Courier's.adf", FullName = "/tmp/it's/Astro Courier's.adf", FileTypeID = 1 }));

        FileItem file = Files.Find(1, "Astro Courier's.adf");
        Assert.Equal(1, file.FileID);
        Assert.Equal("/tmp/it's/Astro Courier's.adf", file.FullName);
        Assert.True(Files.Exists(1, "Astro Courier's.adf"));
        // Exists(game, name) needs both to match, while Exists(game) asks only whether the game
        // holds any file.
        Assert.False(Files.Exists(2, "Astro Courier's.adf"));
        Assert.True(Files.Exists(1));
        Assert.False(Files.Exists(2));
    }

    [Fact]
    public void Files_ZipEntriesAreListedUnderTheirParentOnly()
    {
        CheckTables();
        // The zip carries the game ID, but its entry carries only the rom and ParentFileID. So the
        // game's list shows the zip alone, and the entry is reached only through its parent.
        Files.Insert(new FileItem() { GameID = 4, RomID = 5, Name = "Brick Baron.zip", FullName = "/tmp/Brick Baron.zip", FileTypeID = 255 });
        int zipid = Files.Find(4, "Brick Baron.zip").FileID;
        Files.Insert(new FileItem() { RomID = 5, Name = "Brick Baron.adf", ParentFileID = zipid, FileTypeID = 1 });

        Assert.Equal(new[] { "Brick Baron.zip" }, Files.ToListByGameID(4).Select(f => f.Name));
        Assert.Equal(new[] { "Brick Baron.adf" }, Files.ToListByParentFileID(zipid).Select(f => f.Name));
        Assert.True(Files.ExistsByParent(zipid, "Brick Baron.adf"));
        Assert.False(Files.ExistsByParent(zipid + 1, "Brick Baron.adf"));
    }

    [Fact]
    public void Files_DeleteRemovesOnlyThatRecord()
    {
        CheckTables();
        Files.Insert(new FileItem() { GameID = 1, RomID = 1, Name = "a.adf", FileTypeID = 1 });
        Files.Insert(new FileItem() { GameID = 1, RomID = 1, Name = "b.adf", FileTypeID = 1 });

        Assert.True(Files.Delete(Files.Find(1, "a.adf").FileID));
        // Delete reports false when no row has that ID, and the other file of the same game stays.
        Assert.False(Files.Delete(99));
        Assert.Equal(new[] { "b.adf" }, Files.ToListByGameID(1).Select(f => f.Name));
    }

    #endregion

    #region Catalogue

    [Fact]
    public void Catalogue_CategoryListsItsGamesOutsideSeriesAndItsSeriesWithTheirGames()
    {
        TestFolder.Use();

        // Category 2 lists Astro Courier alone because the two Ancient Realms games belong to a
        // series, which Serieses.ToList(2) returns. Category 3 has Brick Baron and no series.
        Assert.Equal(new[] { "Astro Courier" }, Games.ToList(2).Select(g => g.Name));
        Assert.Equal(new[] { "Brick Baron" }, Games.ToList(3).Select(g => g.Name));
        DataItem series = Assert.Single(Serieses.ToList(2));
        Assert.Equal(new[] { "Ancient Realms", "Ancient Realms II" }, Games.FindGamesBySeries(series.ID).Select(g => g.Name));
        Assert.Empty(Serieses.ToList(3));
    }

    [Fact]
    public void Catalogue_GameAndItsRomsAreFoundByID()
    {
        TestFolder.Use();

        GameItem game = Games.FindByID(3);
        Assert.Equal("Ancient Realms II", game.Name);
        Assert.True(game.Active);
        // Game 3 has two roms. The one with DiskNumber 2 is picked out, and its name, size, disk
        // count and platform flags are checked.
        RomItem disk2 = Roms.FindRomsByGameID(3).Single(r => r.DiskNumber == 2);
        Assert.Equal(new object[] { "Ancient Realms II (Disk 2 of 2).adf", 4.0f, 2, (byte)1, (byte)0 }, new object[] { disk2.Name, disk2.FileSize, disk2.NumberOfDisks, disk2.A1200, disk2.CD32 });
    }

    // A new user's first scan: each loose example disk is a catalogue rom by the checksums the scan
    // makes (Folder_Click).
    [Fact]
    public void Catalogue_HoldsTheChecksumsOfTheExampleDisks()
    {
        TestFolder.Use();
        // Each catalogue rom of games 1 to 4 becomes one string of CRC32, then MD5, then SHA1, so
        // a disk matches only if all three agree.
        HashSet<string> roms = new HashSet<string>(Enumerable.Range(1, 4).SelectMany(Roms.FindRomsByGameID).Select(r => r.CRC32 + r.MD5 + r.SHA1));
        string[] disks = Directory.GetFiles(Examples(), "*.adf");

        Assert.Equal(4, disks.Length);
        foreach (string disk in disks)
        {
            // Formatted as the Hex helper in ChecksumTests does: the first four hash bytes are
            // read as an Int32 and written as eight uppercase hex digits.
            string crc32 = string.Format("{0:X8}", BitConverter.ToInt32(new Cryptographies.CRC32().ComputeHash(File.ReadAllBytes(disk)), 0));
            Assert.Contains(crc32 + Cryptographies.MD5.Generate(disk) + Cryptographies.SHA1.Generate(File.ReadAllBytes(disk)), roms);
        }
    }

    static string Examples([CallerFilePath] string source = null)
    {
        // CallerFilePath fills source with this file's path at compile time, so examples is found
        // two folders above the test source whatever the working folder is.
        return Path.Combine(Path.GetDirectoryName(source), "..", "..", "examples");
    }

    #endregion
}
