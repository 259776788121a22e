namespace Databases.SQL
{
    /// <summary>
    /// Key Options (Path | Name | Version)
    /// </summary>
    public enum KeyOptionTypes
    {
        Path, // Number order 0
        Name, // Number order 1
        Version, // Number order 2        
    }
}
