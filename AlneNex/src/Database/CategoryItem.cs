/*
 * Holds one category row, and Clone returns a new item with the same CategoryID but a new name.
 */
namespace Database
{
    public class CategoryItem
    {
        /*	CategoryID	INTEGER	 1		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
        */

        // Columns
        public int CategoryID { get; set; }
        public string Name { get; set; }

        public CategoryItem Clone(string name)
        {
            return new CategoryItem() { CategoryID = this.CategoryID, Name = name };
        }
    }
}
