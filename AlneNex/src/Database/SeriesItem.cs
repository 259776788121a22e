/*
 * Holds one series row keyed by SeriesesID, with a CategoryName that is not among the listed
 * columns. ToFields exposes only CategoryID and Name, so neither the key nor CategoryName is ever
 * written.
 */
using System.Collections.Generic;
using Databases.SQL;

namespace Database
{
    public class SeriesItem : IFields
    {
        /*	SeriesesID	INTEGER	 1		0	0	0	0			0		 		
			CategoryID	INTEGER		0	0	0	0					 		 		
			Name	TEXT		0	0	0	0					 		 		
        */
        // Columns
        public int SeriesesID { get; set; }
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string Name { get; set; }        

        /// <summary>
        /// Argument order is name, then category ID; CategoryName is left unset on the copy.
        /// </summary>
        public SeriesItem Clone(string name, int categoryid)
        {
            return new SeriesItem() { SeriesesID = this.SeriesesID, CategoryID = categoryid, Name = name };            
        }
        public List<Field> ToFields()
        {
            List<Field> fields = new List<Field>
            {
                new Field("CategoryID", CategoryID, DataTypes.INTEGER),
                new Field("Name", Name, DataTypes.TEXT),
            };
            return fields;
        }
    }
}
