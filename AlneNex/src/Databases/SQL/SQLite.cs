/*
 * Forwards open, file and query calls to SQLiteBase, and adds mapping from rows to objects and
 * builders for INSERT and UPDATE statements. Item and Items run a query, create instances of a
 * given type and copy each column into the public property of the same name, converting numbers
 * through ToObject. Insert and Update first read the table's columns through Tables, then build
 * one statement with quoted identifiers and @p parameters and run it through ExecuteCommand. The
 * execution helpers open the shared connection when it is missing or closed, and only the
 * overloads taking close = true shut it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.IO;
using System.Data;
using System.Reflection;

namespace Databases.SQL
{
    public class SQLite : SQLiteBase
    {
        /// <summary>
        /// Created on the first read of Tables and kept, so every caller shares one Tables bound to
        /// this instance.
        /// </summary>
        private Tables mTables;

        /// <summary>
        /// Leaves path and name unset; they must come from Path and Name keys added to Keys before
        /// Open, Exists, Create or Delete, which otherwise throw.
        /// </summary>
        public SQLite()
        {
        }

        public void Open()
        {
            this.callOpen();
        }

        public bool IsOpen
        {
            get
            {
                return this.getIsOpen;
            }
        }

        /// <summary>
        /// Removes the database file at the combined path; File.Delete does nothing when the file
        /// is absent.
        /// </summary>
        public void Delete()
        {
            this.callDelete();
        }

        public bool Exists()
        {
            return this.callExists();
        }

        /// <summary>
        /// Only creates the file; Open or the first query makes the connection.
        /// </summary>
        public void Create()
        {
            this.callCreate();
        }

        #region Properties
        public string Name
        {
            get
            {
                return this.getName;
            }
        }

        public string Path
        {
            get
            {
                return this.getPath;
            }
        }

        /// <summary>
        /// Defaults to 3 and can be changed by a Version key; the connection string does not use
        /// it.
        /// </summary>
        public byte Version
        {
            get
            {
                return this.getVersion;
            }
        }

        /// <summary>
        /// Adding a Key through KeysCollection.Add re-reads every key at once, so Path and Name
        /// keys set the file location without constructor arguments.
        /// </summary>
        public KeysCollection Keys
        {
            get
            {
                return this.getKeys; 
            }
        }

        public Tables Tables
        {
            get
            {
                if (this.mTables == null)
                    this.mTables = new Tables(this);

                return this.mTables;
            }
        }

        #endregion

        /// <summary>
        /// The int is 1 when the query's first cell is non-null and 0 otherwise, not the scalar
        /// itself; Tables.Exists relies on this.
        /// </summary>
        public int ExecuteScalar(string query)
        {
            return this.callExecuteScalar(query);
        }

        /// <summary>
        /// With close true the connection is shut after the query, and the next call reopens it.
        /// </summary>
        public int ExecuteScalar(string query, bool close)
        {
            return this.callExecuteScalar(query, close);
        }

        public int ExecuteNonQuery(string query)
        {
            return this.callExecuteNonQuery(query);
        }

        public int ExecuteNonQuery(string query, bool close)
        {
            return this.callExecuteNonQuery(query, close);
        }

        /// <summary>
        /// Maps only the first row onto a new instance of T, which needs a public parameterless
        /// constructor for Activator.CreateInstance. Returns null when no row comes back or when
        /// any step inside the try throws, because the catch discards the exception; a failure
        /// while opening the connection happens before the try and still propagates.
        /// </summary>
        public object Item(string query, Type T)
        {
            object cls = null;

            // if we don't have a connection or it is closed lets try and open it.
            if (Connection() == null || Connection().State == System.Data.ConnectionState.Closed)
            {
                this.Open();
            }

            // do we have a connection and is it open?
            if (Connection() != null && Connection().State == System.Data.ConnectionState.Open)
            {
                SQLiteCommand command = null;
                PropertyInfo propertyinfo = null;
                SQLiteDataAdapter da = null;
                DataSet ds = null;
                DataTable dt = null;
                DataRow dr = null;
                DataColumn dc = null;

                try
                {
                    command = new SQLiteCommand(query, Connection());
                    da = new SQLiteDataAdapter(command);

                    ds = new DataSet("Blank");
                    // The instance is made before the fill, so a type without a usable constructor
                    // fails here and yields null through the catch.
                    Object obj = Activator.CreateInstance(T);

                    da.Fill(ds, "Blank");

                    if (ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];

                        if (dt.Rows != null && dt.Rows.Count > 0)
                        {
                            dr = dt.Rows[0];

                            for (int j = 0, r = dt.Columns.Count; j < r; j++)
                            {
                                dc = dt.Columns[j];
                                // GetProperty matches names case-sensitively; a column with no
                                // public property of the same name is skipped.
                                propertyinfo = T.GetProperty(dc.ColumnName);

                                if (propertyinfo != null)
                                {
                                    // String properties get "" for NULL, other properties keep
                                    // their default on NULL because SetValue is skipped.
                                    // Non-string values go through ToObject because
                                    // System.Data.SQLite returns integers as Int64, which SetValue
                                    // refuses for an Int32 property: 42L becomes
                                    // Convert.ToInt32(42L) = 42.
                                    if (propertyinfo.PropertyType == typeof(String))
                                        propertyinfo.SetValue(obj, dr[dc.ColumnName] == DBNull.Value ? "" : dr[dc.ColumnName], null);
                                    else if (dr[dc.ColumnName] != DBNull.Value)
                                        propertyinfo.SetValue(obj, ToObject(propertyinfo.PropertyType.ToString(), dr[dc.ColumnName]), null);
                                }
                            }

                            // Set only after every column was copied, so a failure midway leaves
                            // cls null.
                            cls = obj;
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // now clean up our mess
                    if (dc != null)
                    {
                        dc.Dispose();
                        dc = null;
                    }

                    if (dr != null)
                        dr = null;

                    if (dt != null)
                    {
                        dt.Dispose();
                        dt = null;
                    }

                    if (ds != null)
                    {
                        ds.Dispose();
                        ds = null;
                    }

                    if (da != null)
                    {
                        da.Dispose();
                        da = null;
                    }

                    if (command != null)
                    {
                        command.Dispose();
                        command = null;
                    }
                }
            }

            return cls;
        }

        /// <summary>
        /// Same mapping as Item, but for every row of every result table, so a query holding
        /// several SELECT statements returns their rows one after another. Returns an empty list
        /// when nothing matches, and null only if the connection is still not open after the open
        /// attempt; unlike Item, exceptions reach the caller.
        /// </summary>
        public List<object> Items(string query, Type T)
        {
            List<object> arrClass = null;

            // if we don't have a connection or it is closed lets try and open it.
            if (Connection() == null || Connection().State == System.Data.ConnectionState.Closed)
            {
                this.Open();
            }

            // do we have a connection and is it open?
            if (Connection() != null && Connection().State == System.Data.ConnectionState.Open)
            {
                List<object> ret = new List<object>();
                SQLiteCommand command = null;
                PropertyInfo propertyinfo = null;
                SQLiteDataAdapter da = null;
                DataSet ds = new DataSet("Blank");
                DataTable dt = null;
                DataRow dr = null;
                DataColumn dc = null;

                try
                {

                    command = new SQLiteCommand(query, Connection());
                    da = new SQLiteDataAdapter(query, Connection());
                    ds = new DataSet("Blank");
                    da.Fill(ds, "Blank");

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        for (int i = ds.Tables.Count, j = 0; j < i; j++)
                        {
                            dt = ds.Tables[j];

                            if (dt.Rows != null && dt.Rows.Count > 0)
                            {
                                for (int k = dt.Rows.Count, l = 0; l < k; l++)
                                {
                                    dr = dt.Rows[l];

                                    // A fresh instance per row, so NULL or unmatched non-string
                                    // columns leave that row's object at its defaults.
                                    Object obj = Activator.CreateInstance(T);

                                    if (dt.Columns != null && dt.Columns.Count > 0)
                                    {
                                        for (int m = dt.Columns.Count, n = 0; n < m; n++)
                                        {
                                            dc = dt.Columns[n];
                                            propertyinfo = T.GetProperty(dc.ColumnName);

                                            if (propertyinfo != null)
                                            {
                                                if (propertyinfo.PropertyType == typeof(String))
                                                    propertyinfo.SetValue(obj, dr[dc.ColumnName] == DBNull.Value ? "" : dr[dc.ColumnName], null);
                                                else if (dr[dc.ColumnName] != DBNull.Value)
                                                    propertyinfo.SetValue(obj, ToObject(propertyinfo.PropertyType.ToString(), dr[dc.ColumnName]), null);
                                            }
                                        }
                                    }

                                    ret.Add(obj);
                                }
                            }
                        }
                    }

                    // Assigned only once the whole read has succeeded.
                    arrClass = ret;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // now clean up our mess
                    if (dc != null)
                    {
                        dc.Dispose();
                        dc = null;
                    }

                    if (dr != null)
                        dr = null;

                    if (dt != null)
                    {
                        dt.Dispose();
                        dt = null;
                    }

                    if (ds != null)
                    {
                        ds.Dispose();
                        ds = null;
                    }

                    if (da != null)
                    {
                        da.Dispose();
                        da = null;
                    }

                    if (command != null)
                    {
                        command.Dispose();
                        command = null;
                    }
                }
            }

            return arrClass;
        }

        /// <summary>
        /// Converts a column value to the property type named by Type.ToString() with Convert, so
        /// numbers move between widths: "System.Byte" with 200L gives (byte)200, while 300L throws
        /// OverflowException, and Convert.ToBoolean(1L) gives true. Any other name, such as
        /// System.Int64, System.DateTime or System.Nullable`1[System.Int32], returns the value
        /// unchanged for SetValue to accept or reject.
        /// </summary>
        private object ToObject(string name, object obj)
        {
            object ret;

            switch (name)
            { 
                case "System.Boolean":
                    ret = Convert.ToBoolean(obj);
                    break;
                case "System.Byte":
                    ret = Convert.ToByte(obj);
                    break;
                case "System.SByte":
                    ret = Convert.ToSByte(obj);
                    break;
                case "System.Int16":
                    ret = Convert.ToInt16(obj);
                    break;
                case "System.Int32":
                    ret = Convert.ToInt32(obj);
                    break;
                case "System.UInt16":
                    ret = Convert.ToUInt16(obj);
                    break;
                case "System.UInt32":
                    ret = Convert.ToUInt32(obj);
                    break;
                case "System.UInt64":
                    ret = Convert.ToUInt64(obj);
                    break;
                case "System.Single":
                    ret = Convert.ToSingle(obj);
                    break;
                case "System.Double":
                    ret = Convert.ToDouble(obj);
                    break;
                case "System.Decimal":
                    ret = Convert.ToDecimal(obj);
                    break;
                default:
                    ret = obj;
                    break; 
            }

            return ret;
        }

        public int Insert(string tablename, List<Field> fields)
        {
            int ret = 0;

            if (fields != null && fields.Count > 0)
            {
                // Column types decide how each value is written; Columns returns null for a
                // missing table or before any connection object exists, which ends the insert with
                // 0.
                List<Column> columns = this.Tables.Columns(tablename);

                if (columns != null && columns.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                    sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + "(");

                    // The first pass writes the quoted column list in field order, and the second
                    // writes values in the same order so the two line up.
                    for (int i = 0; i < fields.Count; i++)
                    {
                        Field field = fields[i];

                        if (i != 0)
                            sb.Append(",");

                        sb.Append(QuoteIdentifier(field.ColumnName));
                    }

                    sb.Append(") VALUES (");

                    for (int j = 0; j < fields.Count; j++)
                    {
                        Field field = fields[j];

                        if (j != 0)
                            sb.Append(",");

                        for (int k = 0; k < columns.Count; k++)
                        {
                            // Field and column names are compared case-insensitively.
                            if (field.ColumnName.ToLower() == columns[k].Name.ToLower())
                            {
                                if (columns[k].DataType == DataTypes.TEXT)
                                {
                                    // Null or empty text is written as the NULL literal instead of
                                    // a parameter.
                                    if (field.Data == null || field.Data.ToString().Length == 0)
                                        sb.Append("NULL");
                                    else
                                    {
                                        string s = field.Data.ToString();
                                        // Each three-space sequence becomes two newlines before
                                        // binding, so "a   b" is stored as "a\n\nb".
                                        s = s.Replace("   ", "\n\n");
                                        sb.Append(AddParameter(parameters, s));
                                    }
                                }
                                else if (columns[k].DataType != DataTypes.TEXT)
                                {
                                    // A null or empty value for a column that is not TEXT is
                                    // written as the literal 0, not NULL.
                                    if (field.Data == null || field.Data.ToString().Length == 0)
                                        sb.Append(0);
                                    else
                                        sb.Append(AddParameter(parameters, field.Data));
                                }
                            }
                        }
                    }

                    sb.Append(")");

                    ret = this.ExecuteCommand(sb.ToString(), parameters);

                }
            }

            return ret;
        }

        public int Update(string tablename, List<Field> fields, string WHERE, string AND = null)
        {
            int ret = 0;

            if (fields != null && fields.Count > 0)
            {
                List<Column> columns = this.Tables.Columns(tablename);

                if (columns != null && columns.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                    sb.Append("UPDATE " + QuoteIdentifier(tablename) + " SET ");

                    for (int i = 0; i < fields.Count; i++)
                    {
                        Field field = fields[i];

                        if (i != 0)
                            sb.Append(",");

                        sb.Append(QuoteIdentifier(field.ColumnName) + "=");

                        for (int k = 0; k < columns.Count; k++)
                        {
                            if (String.Compare(field.ColumnName, columns[k].Name, true) == 0)
                            {
                                // Text values follow the same rules as Insert, but a null value
                                // for any other type is bound as DBNull and stores NULL rather
                                // than 0, and an empty string is bound as it is.
                                if (columns[k].DataType == DataTypes.TEXT)
                                {
                                    if (field.Data == null || field.Data.ToString().Length == 0)
                                        sb.Append("NULL");
                                    else
                                    {
                                        string s = field.Data.ToString();
                                        s = s.Replace("   ", "\n\n");
                                        sb.Append(AddParameter(parameters, s));
                                    }
                                }
                                else
                                    sb.Append(AddParameter(parameters, field.Data == null ? (object)DBNull.Value : field.Data));

                            }
                        }
                    }

                    if(!String.IsNullOrEmpty(WHERE))
                        sb.Append(" WHERE " + WHERE);

                    if(!String.IsNullOrEmpty(AND))
                        sb.Append(" AND " + AND);

                    if (sb != null && sb.Length > 0)
                        ret = this.ExecuteCommand(sb.ToString(), parameters);
                }
            }

            return ret;
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any quote inside it, so my"tab becomes
        /// "my""tab"; null becomes "".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? String.Empty).Replace("\"", "\"\"") + "\"";
        }

        private static string AddParameter(List<SQLiteParameter> parameters, object value)
        {
            string name = "@p" + parameters.Count;
            parameters.Add(new SQLiteParameter(name, value));
            return name;
        }

        /// <summary>
        /// Opens the connection when missing or closed, binds all collected parameters and returns
        /// the rows affected; exceptions reach the caller and the connection stays open.
        /// </summary>
        private int ExecuteCommand(string query, List<SQLiteParameter> parameters)
        {
            int ret = 0;

            if (Connection() == null || Connection().State == System.Data.ConnectionState.Closed)
                this.Open();

            if (Connection() != null)
            {
                SQLiteCommand command = null;

                try
                {
                    command = new SQLiteCommand(query, Connection());
                    command.Parameters.AddRange(parameters.ToArray());
                    ret = command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// WHERE and AND are raw SQL text; with neither, every row in the table is deleted. Returns
        /// the rows affected.
        /// </summary>
        public int Delete(string tablename, string WHERE, string AND = null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM " + QuoteIdentifier(tablename));

            if(!String.IsNullOrEmpty(WHERE))
                sb.Append(" WHERE " + WHERE);

            if(!String.IsNullOrEmpty(AND))
                sb.Append(" AND " + AND);

            return this.ExecuteNonQuery(sb.ToString());
        }
    }
}
