/*
 * Holds one developer row, and Clone returns a new item with the same DeveloperID but a new name.
 */
namespace Database
{
    public class DeveloperItem
    {
        /*	DeveloperID	INTEGER	 1		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
        */

        // Columns
        public int DeveloperID { get; set; }
        public string Name { get; set; }

        public DeveloperItem Clone(string name)
        {
            return new DeveloperItem() { DeveloperID = this.DeveloperID, Name = name };
        }
    }
}
