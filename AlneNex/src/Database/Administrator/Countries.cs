/*
 * Declares an empty Countries class in the administrator database namespace.
 */
namespace Database.Administrator
{
    public class Countries
    {
    }
}
