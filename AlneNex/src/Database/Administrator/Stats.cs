/*
 * Counts roms per file extension in the administrator database, grouping on the upper-cased
 * extension so that spellings differing only in case share one StatItem total.
 */
using System.Collections.Generic;
using System.Linq;

namespace Database.Administrator
{
    public class Stats
    {
        public static List<StatItem> ToList()
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                return data.Items("SELECT Extension, Count(Extension) As Total From Roms Group By upper(Extension)", typeof(StatItem)).Cast<StatItem>().ToList();
            }
        }
    }
}
