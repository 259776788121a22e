/*
 * Holds one row of the user database's Files table and implements IFields so that inserts carry
 * every column except the FileID key. ParentFileID refers to another file row, and ParentName and
 * ParentFullName are stored beside it as plain text.
 */
using System.Collections.Generic;
using Databases.SQL;

namespace Database.User
{
    public class FileItem : IFields
    {
        /*	FileID	INTEGER	 1		0	0	0	0			0		 		
			GameID	INTEGER		0	0	0	0			0		 		
			RomID	INTEGER		0	0	0	0			0		 		
			ParentFileID	INTEGER		0	0	0	0			0		 		
			ParentName	TEXT		0	0	0	0					 		 		
			ParentFullName	TEXT		0	0	0	0					 		 		
			Name	TEXT		0	0	0	0					 		 		
			FullName	TEXT		0	0	0	0					 		 		
			FileTypeID	INTEGER		0	0	0	0			0		 		
        */

        // Columns
        public int FileID { get; set; }
        public int GameID { get; set; }
        public int RomID { get; set; }
        /// <summary>
        /// The column default is 0; Files.ToListByParentFileID matches on this value to list the
        /// rows that point at a given file.
        /// </summary>
        public int ParentFileID { get; set; }
        public string ParentName { get; set; }
        public string ParentFullName { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Stored as INTEGER, with a column default of 0.
        /// </summary>
        public int FileTypeID { get; set; }

        // IFields
        public List<Field> ToFields()
        {
            // FileID is not included, so Files.Insert never supplies the key value.
            List<Field> fields = new List<Field>
            {
                new Field("GameID", GameID, DataTypes.INTEGER),
                new Field("RomID", RomID, DataTypes.INTEGER),
                new Field("ParentFileID", ParentFileID, DataTypes.INTEGER),
                new Field("ParentName", ParentName, DataTypes.TEXT),
                new Field("ParentFullName", ParentFullName, DataTypes.TEXT),
                new Field("Name", Name, DataTypes.TEXT),
                new Field("FullName", FullName, DataTypes.TEXT),
                new Field("FileTypeID", FileTypeID, DataTypes.INTEGER),
            };
            return fields;
        }
    }
}
