/*
 * Pairs a column name with a value and its data type, all set once by the constructor.
 */
namespace Databases.SQL
{
    public class Field
    {
        public Field(string columnName, object data, DataTypes datatype)
        {
            ColumnName = columnName;
            Data = data;
            DataType = datatype;
        }

        public string ColumnName { get; }
        public object Data { get; }
        public DataTypes DataType { get; }
    }
}
