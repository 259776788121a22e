/*
 * Pairs a value with a KeyOptionTypes option; both are set once and read-only.
 */
namespace Databases.SQL
{
    public class Key
    {
        public Key(KeyOptionTypes keyoptiontype, object value)
        {
            KeyOptionType = keyoptiontype;
            Value = value;
        }

        public KeyOptionTypes KeyOptionType { get; }
        public object Value { get; }
    }
}
