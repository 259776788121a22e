namespace Database
{
    /// <summary>
    /// Holds one publisher row, and Clone returns a new item with the same PublisherID but a new
    /// name.
    /// </summary>
    public class PublisherItem
    {
        /*	PublisherID	INTEGER	 1		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
        */

        // Columns
        public int PublisherID { get; set; }
        public string Name { get; set; }

        public PublisherItem Clone(string name)
        {
            return new PublisherItem() { PublisherID = this.PublisherID, Name = name };
        }
    }
}
