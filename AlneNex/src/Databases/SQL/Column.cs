/*
 * Describes one column of a SQL table by its name, data type, size and attribute flags, all fixed
 * at construction and read-only afterwards.
 */
namespace Databases.SQL
{
    public class Column
    {
        /// <summary>
        /// The values are bit flags: PrimaryKey 1, NotNull 2 and COLLATE_NOCASE 4, so each combined
        /// member is the sum of its parts, e.g. NotNullPrimaryKey 3 = 1 + 2 and all three give 7.
        /// </summary>
        public enum ColumnAttributes
        {
            PrimaryKey = 1,
            NotNull = 2,
            NotNullPrimaryKey = 3,
            COLLATE_NOCASE = 4,
            PrimaryKeyCOLLATE_NOCASE = 5,
            NotNullCOLLATE_NOCASE = 6,
            NotNullPrimaryKeyCOLLATE_NOCASE = 7
        }

        /// <summary>
        /// Defaults to size -1 and attributes 0, meaning no flags.
        /// </summary>
        public Column(string name, DataTypes datatype) : this(name, datatype, -1, 0) { }

        public Column(string name, DataTypes datatype, int size, int attributes)
        {
            Name = name;
            DataType = datatype;
            Size = size;
            Attributes = attributes;
        }

        public string Name { get; }
        public DataTypes DataType { get; }
        public int Size { get; }
        /// <summary>
        /// Kept as an int, so any sum of ColumnAttributes values can be passed.
        /// </summary>
        public int Attributes { get; }
    }
}
