using System;
using System.Collections.Generic;
using System.Linq;

namespace Database.User
{
    /// <summary>
    /// Class that holds actions to perform on the Files table within the User database
    /// </summary>
    public class Files
    {
        /// <summary>
        /// All files held for a game, ordered by FileID so repeated calls list them in the same
        /// order.
        /// </summary>
        public static List<FileItem> ToListByGameID(int gameid)
        {
            // Each call opens its own connection, and the using block disposes it.
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                return data.Items("Select * From Files Where GameID=" + gameid.ToString() + " Order By FileID", typeof(FileItem)).Cast<FileItem>().ToList();                
            }
        }

        /// <summary>
        /// Files whose ParentFileID matches, ordered by FileID.
        /// </summary>
        public static List<FileItem> ToListByParentFileID(int parentfileid)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                return data.Items("Select * From Files Where ParentFileID=" + parentfileid.ToString() + " Order By FileID", typeof(FileItem)).Cast<FileItem>().ToList();                
            }
        }

        /// <summary>
        /// Finds a specific File by game and name
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="name"></param>
        public static FileItem Find(int gameid, string name)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                // Single quotes are doubled so the name stays one SQL string literal; It's becomes
                // It''s. A null name throws at Replace.
                return data.Item("Select * From Files Where GameID=" + gameid.ToString() + " and Name='" + name.Replace("'", "''") + "'", typeof(FileItem)) as FileItem;
            }
        }

        /// <summary>
        /// Checks if File exists by game and name
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool Exists(int gameid, string name)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                FileItem file = data.Item("Select * From Files Where GameID=" + gameid.ToString() + " and Name='" + name.Replace("'", "''") + "'", typeof(FileItem)) as FileItem;
                return file != null;
            }
        }

        /// <summary>
        /// True when any held file is linked to this catalogue rom.
        /// </summary>
        public static bool Exists(int romid)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                FileItem file = data.Item("Select * From Files Where RomID=" + romid.ToString(), typeof(FileItem)) as FileItem;
                return file != null;
            }
        }

        /// <summary>
        /// Checks if File exists by parent file and name
        /// </summary>
        /// <param name="parentfileid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool ExistsByParent(int parentfileid, string name)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                // Same quoting as Find; matches names only within the given parent.
                FileItem file = data.Item("Select * From Files Where ParentFileID=" + parentfileid.ToString() + " and Name='" + name.Replace("'", "''") + "'", typeof(FileItem)) as FileItem;
                return file != null;
            }
        }

        /// <summary>
        /// Inserts a File to the database
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool Insert(FileItem file)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                // True only when the insert call returns a non-zero result.
                return (data.Insert("Files", file.ToFields()) != 0);
            }
        }

        public static bool Delete(int fileid)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                // Only the row with this FileID is removed; rows that name it as ParentFileID are
                // not touched here.
                return (data.Delete("Files", "FileID=" + fileid.ToString()) != 0);
            }
        }
    }
}
