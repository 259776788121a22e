/*
 * Holds one extension and its rom count, as produced by the Stats query's Total alias.
 */
namespace Database
{
    public class StatItem
    {
        public string Extension { get; set; }
        public int Total { get; set; }
    }
}
