/*
 * Holds one country row with a name and a code.
 */
namespace Database
{
    public class CountryItem
    {
        /*	CountryID	INTEGER	 1		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
			Code	TEXT		0	0	0	0					 		 		
        */

        // Columns
        public int CountryID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// Returns a new instance with the same CountryID and the given name and code, so the
        /// original stays unchanged.
        /// </summary>
        public CountryItem Clone(string name, string code)
        {
            return new CountryItem() { CountryID = this.CountryID, Name = name, Code = code };
        }
    }
}
