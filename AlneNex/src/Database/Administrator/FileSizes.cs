/*
 * Declares an empty FileSizes class in the administrator database namespace.
 */
namespace Database.Administrator
{
    public class FileSizes
    {
    }
}
