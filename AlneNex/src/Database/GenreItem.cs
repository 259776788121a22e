namespace Database
{
    /// <summary>
    /// Holds one genre row, and Clone returns a new item with the same GenreID but a new name.
    /// </summary>
    public class GenreItem
    {
        /*	GenreID	INTEGER	 1		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
        */

        // Columns
        public int GenreID { get; set; }
        public string Name { get; set; }

        public GenreItem Clone(string name)
        {
            return new GenreItem() { GenreID = this.GenreID, Name = name };
        }
    }
}
