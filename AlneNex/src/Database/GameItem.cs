/*
 * Holds one game row plus category and series names, and converts its stored columns into Field
 * entries for the SQLite layer through IFields. Clone copies GameID and takes every other stored
 * value as an argument, leaving CategoryName and SeriesName unset on the copy.
 */
using System.Collections.Generic;
using Databases.SQL;

namespace Database
{
    public class GameItem : IFields
    {
        /*	GameID	INTEGER	 1		0	0	0	0			0		 		
			CategoryID	INTEGER		0	0	0	0					 		 		
			SeriesID	INTEGER		0	0	0	0					 		 		
			Name	TEXT		0	0	0	0					 		 		
			Year	INTEGER		0	0	0	0			0		 		
			GenreID	INTEGER		0	0	0	0			0		 		
			PublisherID	INTEGER		0	0	0	0			0		 		
			DeveloperID	INTEGER		0	0	0	0			0		 		
			CountryID	INTEGER		0	0	0	0			0		 		
			Certified	INTEGER		0	0	0	0			0		 		
			Active	NUMERIC		0	0	0	0					 		 		
        */

        // Columns
        public int GameID { get; set; }
        public int CategoryID { get; set; }
        public int SeriesID { get; set; }
        public string Name { get; set; }
        public int Year { get; set; }
        public int GenreID { get; set; }
        public int PublisherID { get; set; }
        /// <summary>
        /// CategoryName and SeriesName are not in the column list, and ToFields does not send them,
        /// so they are never written back.
        /// </summary>
        public string CategoryName { get; set; }
        public string SeriesName { get; set; }
        /// <summary>
        /// Sent as NUMERIC by ToFields.
        /// </summary>
        public bool Active { get; set; }

        public GameItem Clone(int categoryid, int seriesid, string name, int year, int genreid, int publisherid, bool active)
        {
            return new GameItem() { GameID = this.GameID, CategoryID = categoryid, SeriesID = seriesid, Name = name, Year = year, GenreID = genreid, PublisherID = publisherid, Active = active };
        }

        /// <summary>
        /// GameID is omitted, as are the DeveloperID, CountryID and Certified columns listed above,
        /// which this class has no properties for.
        /// </summary>
        public List<Field> ToFields()
        {
            List<Field> fields = new List<Field>
            {
                new Field("CategoryID", CategoryID, DataTypes.INTEGER),
                new Field("SeriesID", SeriesID, DataTypes.INTEGER),
                new Field("Name", Name, DataTypes.TEXT),
                new Field("Year", Year, DataTypes.INTEGER),
                new Field("GenreID", GenreID, DataTypes.INTEGER),
                new Field("PublisherID", PublisherID, DataTypes.INTEGER),
                new Field("Active", Active, DataTypes.NUMERIC),                
            };
            return fields;
        }
    }
}
