/*
 * Holds one file size entry, and Clone keeps the FileSizeID while taking a new name.
 */
namespace Database
{
    public class FileSizeItem
    {
        public int FileSizeID { get; set; }
        public string Name { get; set; }

        public FileSizeItem Clone(string name)
        {
            return new FileSizeItem() { FileSizeID = this.FileSizeID, Name = name };
        }
    }
}
