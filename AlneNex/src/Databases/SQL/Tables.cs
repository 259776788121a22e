using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data.SQLite;
using System.Data;

namespace Databases.SQL
{
    public class Tables
    {
        /// <summary>
        /// The owning database; its connection runs every statement here.
        /// </summary>
        SQLite mSQLite;

        public Tables(SQLite sqlite)
        {
            this.mSQLite = sqlite;
        }

        /// <summary>
        /// Opens the connection if needed and asks sqlite_master for a row whose tbl_name equals
        /// the name; ExecuteScalar's 1 or 0 becomes the result. A view of that name also counts,
        /// since its tbl_name is its own name.
        /// </summary>
        public bool Exists(string TableName)
        {
            bool ret = false;

            if (!this.mSQLite.IsOpen)
                this.mSQLite.Open();

            if (this.mSQLite.IsOpen)
            {
                if (this.mSQLite != null && mSQLite.IsOpen)
                {
                    // Single quotes are doubled so the name stays one string literal, e.g. O'Hara
                    // becomes 'O''Hara'.
                    string sql = "SELECT DISTINCT tbl_name from sqlite_master WHERE tbl_name = '" + (TableName ?? String.Empty).Replace("'", "''") + "'";
                    int n = mSQLite.ExecuteScalar(sql);

                    if (n > 0)
                        ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Expects &lt;tables&gt;&lt;table name="..."&gt;&lt;fields&gt;&lt;ColumnName
        /// ...&gt;type&lt;/ColumnName&gt;...&lt;/fields&gt;&lt;/table&gt;&lt;/tables&gt;, where
        /// each child of fields is one column named by the element and typed by its text. Any
        /// exception, such as a size that int.Parse rejects, is swallowed and ends the whole pass,
        /// so tables before it stay changed and later ones go unchecked.
        /// </summary>
        public void Check(XmlDocument xmlfile)
        {
            try
            {
                if (xmlfile != null && !String.IsNullOrEmpty(xmlfile.OuterXml))
                {
                    // The path starts at the document node, so the root element must be named
                    // tables.
                    XmlNodeList nodes = xmlfile.SelectNodes("tables/table");

                    if (nodes != null && nodes.Count > 0)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            string name = null;

                            if (node.Attributes != null && node.Attributes.Count > 0)
                            {
                                XmlAttribute attr = node.Attributes["name"];

                                if (attr != null)
                                    name = attr.Value;
                            }

                            // A table element without a non-empty name attribute is skipped.
                            if (!String.IsNullOrEmpty(name))
                            {
                                List<Column> columns = new List<Column>();

                                if (node.HasChildNodes)
                                {
                                    XmlNode fieldsNode = node.SelectSingleNode("fields");

                                    if (fieldsNode != null && fieldsNode.HasChildNodes)
                                    {
                                        for (int i = 0; i < fieldsNode.ChildNodes.Count; i++)
                                        {
                                            string columnName = fieldsNode.ChildNodes[i].Name;
                                            string typeName = fieldsNode.ChildNodes[i].InnerText;
                                            // Type text is matched case-insensitively and anything
                                            // unknown stays INTEGER: "Text" gives TEXT, "varchar"
                                            // gives INTEGER.
                                            DataTypes datatype = DataTypes.INTEGER;
                                            // -1 when no size attribute is given.
                                            int size = -1;

                                            int attributes = 0;

                                            if (typeName.ToLower() == "integer")
                                                datatype = DataTypes.INTEGER;
                                            else if (typeName.ToLower() == "real")
                                                datatype = DataTypes.REAL;
                                            else if (typeName.ToLower() == "text")
                                                datatype = DataTypes.TEXT;
                                            else if (typeName.ToLower() == "blob")
                                                datatype = DataTypes.BLOB;
                                            else if (typeName.ToLower() == "numeric")
                                                datatype = DataTypes.NUMERIC;

                                            XmlAttributeCollection attrs = fieldsNode.ChildNodes[i].Attributes;

                                            if (attrs != null && attrs.Count > 0)
                                            {
                                                for (int k = 0; k < attrs.Count; k++)
                                                {
                                                    XmlAttribute attr = attrs[k];
                                                    string attributeName = attr.Name;

                                                    // Only the presence of an attribute counts, not its
                                                    // value: <Name notnull="no"
                                                    // collatenocase="">text</Name> still gets NotNull
                                                    // plus COLLATE_NOCASE added to its flags.
                                                    if (attributeName.ToLower() == "primarykey")
                                                        attributes += (int)Column.ColumnAttributes.PrimaryKey;
                                                    else if (attributeName.ToLower() == "notnull")
                                                        attributes += (int)Column.ColumnAttributes.NotNull;
                                                    else if (attributeName.ToLower() == "collatenocase")
                                                        attributes += (int)Column.ColumnAttributes.COLLATE_NOCASE;
                                                    else if (attributeName.ToLower() == "size")
                                                        size = int.Parse(attr.Value);
                                                }
                                            }

                                            columns.Add(new Column(columnName, datatype, size, attributes));

                                        }
                                    }

                                }

                                // A table with no field elements is neither created nor updated.
                                if (columns != null && columns.Count > 0)
                                {
                                    // does it exist?
                                    bool exists = this.Exists(name);

                                    if (exists)
                                    {
                                        // if it exists then lets compare the fields and make any changes when we have to.
                                        this.Update(name, columns);
                                    }
                                    else
                                    {
                                        this.Create(name, columns);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Builds CREATE TABLE with table and column names inserted as given, so they must already
        /// be valid SQL identifiers; Size is not written. Example: Id INTEGER with PrimaryKey and
        /// Name TEXT give CREATE TABLE People (Id INTEGER PRIMARY KEY,Name TEXT).
        /// </summary>
        public void Create(string TableName, List<Column> Columns)
        {
            string sql = "CREATE TABLE " + TableName + " (";

            for (int i = 0; i < Columns.Count; i++)
            {
                Column column = Columns[i];

                sql = sql + column.Name + " " + column.DataType.ToString();

                if (column.Attributes != 0)
                {
                    // The summed flags are cast back to the enum, so only a sum that is a declared
                    // member matches a case; any other value adds no constraint.
                    switch ((Column.ColumnAttributes)column.Attributes)
                    {
                        case Column.ColumnAttributes.PrimaryKey:
                            sql += " PRIMARY KEY";
                            break;
                        case Column.ColumnAttributes.NotNull:
                            sql += " NOT NULL";
                            break;
                        case Column.ColumnAttributes.NotNullPrimaryKey:
                            sql += " PRIMARY KEY NOT NULL";
                            break;
                        case Column.ColumnAttributes.COLLATE_NOCASE:
                            sql += " COLLATE NOCASE";
                            break;
                        case Column.ColumnAttributes.PrimaryKeyCOLLATE_NOCASE:
                            sql += " PRIMARY KEY COLLATE NOCASE";
                            break;
                        case Column.ColumnAttributes.NotNullCOLLATE_NOCASE:
                            sql += " NOT NULL COLLATE NOCASE";
                            break;
                        case Column.ColumnAttributes.NotNullPrimaryKeyCOLLATE_NOCASE:
                            sql += " PRIMARY KEY NOT NULL COLLATE NOCASE";
                            break;
                    }
                }

                // A comma follows every column but the last.
                if (Columns.IndexOf(column) < Columns.Count - 1)
                    sql += ",";
            }

            sql += ")";

            mSQLite.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Adds each wanted column the table lacks, matching names case-insensitively; existing
        /// columns are never altered or dropped, even when type or flags differ. Nothing happens
        /// when Columns returns null.
        /// </summary>
        private void Update(string tablename, List<Column> columns)
        {
            //check the fields exist, if not create them.
            List<Column> tablecolumns = this.Columns(tablename);

            if (tablecolumns != null && tablecolumns.Count > 0)
            {
                for (int j = 0; j < columns.Count; j++)
                {
                    int index = -1;

                    for (int k = 0; k < tablecolumns.Count; k++)
                    {
                        Column tableColumn = tablecolumns[k];

                        if (String.Compare(tableColumn.Name, columns[j].Name, true) == 0)
                        {
                            index = tablecolumns.IndexOf(tableColumn);
                            break;
                        }
                    }

                    if (index == -1)
                    {
                        Column column = columns[j];

                        if (column != null)
                        {
                            // Each missing column gets its own ALTER TABLE statement, with names
                            // inserted unquoted.
                            string sql = "ALTER TABLE " + tablename + " ADD COLUMN ";
                            sql = sql + column.Name + " " + column.DataType.ToString();

                            if (column.Attributes != 0)
                            {
                                // SQLite adds no PRIMARY KEY column to a table that exists, nor a NOT NULL one
                                // without a default to a table with rows, so only COLLATE NOCASE is kept here.
                                switch ((Column.ColumnAttributes)(column.Attributes & (int)Column.ColumnAttributes.COLLATE_NOCASE))
                                {
                                    case Column.ColumnAttributes.PrimaryKey:
                                        sql += " PRIMARY KEY";
                                        break;
                                    case Column.ColumnAttributes.NotNull:
                                        sql += " NOT NULL";
                                        break;
                                    case Column.ColumnAttributes.NotNullPrimaryKey:
                                        sql += " PRIMARY KEY NOT NULL";
                                        break;
                                    case Column.ColumnAttributes.COLLATE_NOCASE:
                                        sql += " COLLATE NOCASE";
                                        break;
                                }
                            }

                            mSQLite.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
        }

        public List<Column> Columns(string tablename)
        {
            List<Column> columns = new List<Column>();

            string sql = "PRAGMA table_info(\"" + (tablename ?? String.Empty).Replace("\"", "\"\"") + "\")";

            SQLiteCommand command = new SQLiteCommand(sql, this.mSQLite.Connection());

            if (command != null)
            {
                DataTable dt = null;
                SQLiteDataAdapter da = null;

                try
                {
                    dt = new DataTable();
                    da = new SQLiteDataAdapter(command);

                    da.Fill(dt);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string name = dt.Rows[i]["name"].ToString();
                        string type = dt.Rows[i]["type"].ToString();

                        DataTypes datatype = DataTypes.INTEGER;
                        // The declared type must match exactly after uppercasing, so "VARCHAR(20)"
                        // or an empty type falls back to INTEGER, and Insert and Update then write
                        // such a column as a type other than TEXT.
                        if (type.ToUpper() == "INTEGER")
                            datatype = DataTypes.INTEGER;
                        else if (type.ToUpper() == "REAL")
                            datatype = DataTypes.REAL;
                        else if (type.ToUpper() == "TEXT")
                            datatype = DataTypes.TEXT;
                        else if (type.ToUpper() == "BLOB")
                            datatype = DataTypes.BLOB;
                        else if (type.ToUpper() == "NUMERIC")
                            datatype = DataTypes.NUMERIC;

                        columns.Add(new Column(name, datatype));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (da != null)
                    {
                        da.Dispose();
                        da = null;
                    }

                    if (dt != null)
                    {
                        dt.Clear();
                        dt = null;
                    }

                    if (command != null)
                    {
                        command.Dispose();
                        command = null;
                    }
                }
            }

            if (columns != null && columns.Count > 0)
                return columns;
            else

                return null;
        }
    }
}
