namespace Database.User
{
    /// <summary>
    /// Access to the single settings row; every query and update targets key 1.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Returns first item in Setting table (list should only contain 1 item)
        /// </summary>
        /// <returns></returns>
        public static SettingItem Find()
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                // The as cast yields null when no SettingItem comes back.
                return data.Item("SELECT * FROM Settings WHERE SettingID=1", typeof(SettingItem)) as SettingItem;
            }
        }

        /// <summary>
        /// Checks if Setting exists
        /// </summary>
        /// <returns></returns>
        public static bool Exists()
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                SettingItem setting = data.Item("SELECT * FROM Settings WHERE SettingID=1", typeof(SettingItem)) as SettingItem;
                return setting != null;
            }
        }

        /// <summary>
        /// Inserts a Setting to the database
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static bool Insert(SettingItem setting)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                // SettingID is not sent, because ToFields leaves it out.
                return (data.Insert("Settings", setting.ToFields()) != 0);
            }
        }

        /// <summary>
        /// Always targets key 1; true only when the update call returns a non-zero result.
        /// </summary>
        public static bool Update(SettingItem setting)
        {
            using (Databases.SQL.SQLite data = SQLite_User.Instance.SQLite())
            {
                return (data.Update("Settings", setting.ToFields(), "SettingID=1") != 0);
            }
        }
    }
}
