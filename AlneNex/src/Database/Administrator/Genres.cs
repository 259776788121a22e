namespace Database.Administrator
{
    /// <summary>
    /// Declares an empty Genres class in the administrator database namespace.
    /// </summary>
    public class Genres
    {
    }
}
