using System.Collections.Generic;
using System.Linq;

namespace Database.Administrator
{
    public class Serieses
    {
        /// <summary>
        /// Returns a list of series by Category ID
        /// </summary>
        /// <param name="categoryid"></param>
        /// <returns>List<DataItem></returns>
        public static List<DataItem> ToList(int categoryid)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // SeriesesID is aliased to ID so rows fit DataItem; IsSeries is not set here.
                return data.Items("SELECT SeriesesID as ID, Serieses.Name FROM Serieses WHERE CategoryID=" + categoryid.ToString(), typeof(DataItem)).Cast<DataItem>().ToList();
            }
        }
    }
}
