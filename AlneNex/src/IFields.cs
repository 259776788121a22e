/*
 * Lets a row class hand its column names, values and types to the SQLite layer as a list of Field
 * entries.
 */
using System.Collections.Generic;
using Databases.SQL;

interface IFields
{
    List<Field> ToFields();
}
