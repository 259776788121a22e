/*
 * Holds the database file location, a version number and one shared SQLiteConnection for the
 * derived SQLite class. The full path comes either from the two-argument constructor or from Path
 * and Name keys added to Keys, whose Added event re-parses all keys. File operations and Open
 * throw while no full path is set, and the query helpers open the connection on demand and reuse
 * it across calls. Dispose closes and releases the connection once per opened connection.
 */
using System;
using System.Linq;
using System.Windows;
using System.IO;
using System.Data.SQLite;

namespace Databases.SQL
{
    public abstract class SQLiteBase : IDisposable
    {
        private string mPath;
        private string mName;
        private byte mVersion;
        private SQLiteConnection mConnection;
        /// <summary>
        /// Path and name joined by Combine; null until both are set, which makes every call* method
        /// throw.
        /// </summary>
        private string mFullName;
        private KeysCollection mKeys;
        /// <summary>
        /// Stops Dispose from closing the same connection twice.
        /// </summary>
        bool mDisposed;

        /// <summary>
        /// Leaves path and name empty; they must arrive as keys before the file or the connection
        /// is used.
        /// </summary>
        public SQLiteBase()
        {
            mVersion = 3;
            mConnection = null;
            this.mDisposed = false;
        }

        public SQLiteBase(string path, string name)
        {
            this.mVersion = 3;
            this.mConnection = null;

            this.mPath = path;
            this.mName = name;
            this.mFullName = this.Combine(this.mPath, this.mName);
        }
        protected bool getIsOpen
        {
            get
            {
                return this.mConnection == null ? false : this.mConnection.State == System.Data.ConnectionState.Open;
            }
        }

        protected void callDelete()
        {
            if (String.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");

            System.IO.File.Delete(mFullName);
        }

        protected bool callExists()
        {
            if (String.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");

            return System.IO.File.Exists(mFullName);
        }

        protected void callCreate()
        {
            if (String.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");

            // Creates the empty database file without opening a connection.
            SQLiteConnection.CreateFile(mFullName);
        }

        protected void callOpen()
        {
            if (String.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");

            // Each call replaces mConnection with a new object whose string is the URI=file: form
            // of the combined path.
            mConnection = new SQLiteConnection(String.Format("URI=file:{0}", mFullName));
            // A new connection may be disposed again, so the next using block closes it too.
            this.mDisposed = false;

            if (mConnection != null)
                mConnection.Open();

            else
                throw new Exception("Cannot open database " + mName);
        }

        /// <summary>
        /// Null before the first Open; callers in SQLite and Tables test for that before use.
        /// </summary>
        public SQLiteConnection Connection()
        {
            return mConnection;
        }

        /// <summary>
        /// Reduces the result to 1 or 0: no rows gives null and so 0, while a NULL cell comes back
        /// as DBNull.Value, which is not null and counts as 1.
        /// </summary>
        protected int callExecuteScalar(string query)
        {
            int ret = 0;

            //if we don't have a connection or it is closed then open it
            if (mConnection == null || mConnection.State == System.Data.ConnectionState.Closed)
                this.callOpen();

            //if we have a connection then bind it to the sqliteCommand
            if (mConnection != null)
            {
                SQLiteCommand command = null;

                try
                {
                    command = new SQLiteCommand(query, mConnection);
                    // and execcute it
                    ret = command == null ? 0 : command.ExecuteScalar() == null ? 0 : 1;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (command != null)
                    {
                        command.Dispose();
                        command = null;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Closes only after the query succeeded; if it throws, the connection stays open.
        /// </summary>
        protected int callExecuteScalar(string query, bool close)
        {
            int ret = callExecuteScalar(query);

            if (close && mConnection != null)
                mConnection.Close();

            return ret;
        }

        protected int callExecuteNonQuery(string query)
        {
            int ret = 0;

            //if we don't have a connection or it is closed then open it
            if (mConnection == null || mConnection.State == System.Data.ConnectionState.Closed)
                this.callOpen();

            //if we have a connection then bind it to the sqliteCommand
            if (mConnection != null)
            {
                SQLiteCommand command = null;

                try
                {
                    command = new SQLiteCommand(query, mConnection);
                    ret = command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (command != null)
                    {
                        command.Dispose();
                        command = null;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// As with the scalar overload, a throwing query leaves the connection open.
        /// </summary>
        protected int callExecuteNonQuery(string query, bool close)
        {
            int ret = callExecuteNonQuery(query);

            if (close && mConnection != null)
                mConnection.Close();

            return ret;
        }

        protected byte getVersion
        {
            get
            {
                return mVersion;
            }
        }

        protected string getPath
        {
            get
            {
                return mPath;
            }
        }

        protected string getName
        {
            get
            {
                return mName;
            }
        }

        /// <summary>
        /// Joins with a backslash, e.g. "data" and "app.db" give "data\app.db"; null when either
        /// part is null or empty.
        /// </summary>
        private string Combine(string path, string name)
        {
            if (!String.IsNullOrEmpty(path) && !String.IsNullOrEmpty(name))
                return (mPath + "\\" + mName);
            else

                return null;
        }

        /// <summary>
        /// Created on first use with Keys_Added attached once, so every later Add re-parses the
        /// keys.
        /// </summary>
        protected KeysCollection getKeys
        {
            get
            {
                if (this.mKeys == null)
                {
                    this.mKeys = new KeysCollection();
                    this.mKeys.Added += new KeysCollection.AddedKeyEventHandler(Keys_Added);
                }

                return this.mKeys;
            }
        }

        private void Keys_Added(object sender, EventArgs e)
        {
            this.ParseKeys();
        }

        /// <summary>
        /// Walks all keys on each addition, so for repeated types the last key wins; key types
        /// other than Path, Name and Version are ignored.
        /// </summary>
        private void ParseKeys()
        {
            if (this.mKeys != null && this.mKeys.Count > 0)
            {
                for (int i = this.mKeys.Count, j = 0; j < i; j++)
                {
                    Key key = this.mKeys[j];

                    switch (key.KeyOptionType)
                    {
                        case KeyOptionTypes.Path:
                            this.mPath = key.Value.ToString();
                            break;

                        case KeyOptionTypes.Name:
                            this.mName = key.Value.ToString();
                            break;

                        case KeyOptionTypes.Version:
                            // Convert.ToByte throws OverflowException above 255, and the exception
                            // leaves Add after the key is already in the list.
                            this.mVersion = Convert.ToByte(key.Value);
                            break;
                    }
                }

                // The full path is recomputed only when at least one key exists, and stays null
                // until both Path and Name are set.
                this.mFullName = this.Combine(this.mPath, this.mName);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Does its work once; later calls do nothing until callOpen clears the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.mDisposed)
            {
                // The finalizer leaves the connection alone; it may have been finalized already.
                if (disposing && mConnection != null)
                {
                    mConnection.Close();
                    mConnection.Dispose();
                    mConnection = null;
                }

                this.mDisposed = true;
            }
        }

        /// <summary>
        /// Passes false, so finalization only marks the object disposed.
        /// </summary>
        ~SQLiteBase()
        {
            Dispose(false);
        }
    }
}
