using System.Collections.Generic;
using System.Linq;

namespace Database.Administrator
{
    /// <summary>
    /// Class that holds actions to perform on the Rom table within the Administrator database
    /// </summary>
    public class Roms
    {
        /// <summary>
        /// Finds roms by Game ID
        /// </summary>
        /// <param name="gameid"></param>
        /// <returns></returns>
        public static List<RomItem> FindRomsByGameID(int gameid)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // No ORDER BY, so the order is whatever the database returns.
                return data.Items("SELECT * FROM Roms WHERE GameID=" + gameid.ToString(), typeof(RomItem)).Cast<RomItem>().ToList();
            }
        }

        /// <summary>
        /// Find rom by RomID
        /// </summary>
        /// <param name="romid"></param>
        /// <returns></returns>
        public static RomItem FindByID(int romid)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // The as cast yields null when no rom has this ID.
                return data.Item("SELECT * FROM Roms WHERE RomID=" + romid.ToString(), typeof(RomItem)) as RomItem;
            }
        }

        /// <summary>
        /// Checks if Rom exists by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool Exists(string name)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // Case-insensitive substring match, so disk also matches Disk 1. A null name
                // becomes empty, and the pattern '%%' matches every row.
                RomItem rom = data.Item("SELECT * FROM Roms WHERE UPPER(Name) LIKE UPPER('%" + (name ?? string.Empty).Replace("'", "''") + "%')", typeof(RomItem)) as RomItem;
                return rom != null;
            }
        }
    }
}
