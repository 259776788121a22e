/*
 * Holds one integer Total, read from a query result column of that name.
 */
namespace Database
{
    public class CountItem
    {
        public int Total { get; set; }
    }
}
