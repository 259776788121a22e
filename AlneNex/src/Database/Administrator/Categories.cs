/*
 * Reads every category row from the administrator SQLite database, sorted by name, and maps each
 * row to a CategoryItem; the connection is disposed once the list is built.
 */
using System.Collections.Generic;
using System.Linq;

namespace Database.Administrator
{
    public class Categories
    {
        public static List<CategoryItem> ToList()
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                return data.Items("SELECT * FROM Categories ORDER BY Name", typeof(CategoryItem)).Cast<CategoryItem>().ToList();
            }
        }
    }
}
