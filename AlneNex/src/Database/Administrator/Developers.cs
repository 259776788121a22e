/*
 * Declares an empty Developers class in the administrator database namespace.
 */
namespace Database.Administrator
{
    public class Developers
    {
    }
}
