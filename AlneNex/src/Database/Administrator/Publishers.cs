namespace Database.Administrator
{
    /// <summary>
    /// Declares an empty Publishers class in the administrator database namespace.
    /// </summary>
    public class Publishers
    {
    }
}
