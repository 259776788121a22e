using System.Collections.Generic;
using System.Linq;

namespace Database.Administrator
{    
    public class Games
    {
        /// <summary>
        /// Returns a list of games by Category ID
        /// </summary>
        /// <param name="categoryid"></param>
        /// <returns></returns>
        public static List<DataItem> ToList(int categoryid)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // Only games with SeriesID 0; games in a series come from FindGamesBySeries.
                return data.Items("SELECT GameID as ID, Games.Name as Name FROM Games WHERE CategoryID=" + categoryid.ToString() + " AND SeriesID=0", typeof(DataItem)).Cast<DataItem>().ToList();
            }
        }

        /// <summary>
        /// Finds all games by a given Series ID
        /// </summary>
        /// <param name="seriesid"></param>
        /// <returns></returns>
        public static List<GameItem> FindGamesBySeries(int seriesid)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // Fills only GameID and Name; other GameItem fields keep their defaults, such as
                // CategoryID 0.
                return data.Items("SELECT GameID, Games.Name as Name FROM Games WHERE SeriesID=" + seriesid.ToString(), typeof(GameItem)).Cast<GameItem>().ToList();
            }
        }

        /// <summary>
        /// Find game by GameID
        /// </summary>
        /// <param name="gameid"></param>
        /// <returns></returns>
        public static GameItem FindByID(int gameid)
        {
            using (Databases.SQL.SQLite data = SQLite_Administrator.Instance.SQLite())
            {
                // The as cast yields null when no game has this ID.
                return data.Item("SELECT * FROM Games WHERE GameID=" + gameid.ToString(), typeof(GameItem)) as GameItem;
            }
        }
    }
}
