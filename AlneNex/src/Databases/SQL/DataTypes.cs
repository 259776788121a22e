/*
 * Names the five SQLite column type affinities that each Field entry is tagged with.
 */
namespace Databases.SQL
{
    public enum DataTypes
    {
        INTEGER,
        REAL,
        TEXT,
        BLOB,
        NUMERIC,
    }
}
