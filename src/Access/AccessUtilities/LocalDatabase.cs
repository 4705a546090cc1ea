/*
 * Key/value storage on a single SQLite table whose rows hold encrypted values. An in-memory cache
 * of decrypted values sits in front of it, and both are guarded by one static lock. Public Write,
 * Read and Delete go through private base methods that an optional interceptor can take over
 * completely, bypassing database and cache. The array helpers store a list as one string with
 * start and end markers around items split on commas, built on Read and Write. The connection
 * opens lazily and is rebuilt after a clear or when its path lacks the expected database name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.cyrodor.Access.DB.Indexer;
using Messages;
using Platform;
using SQLite;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace AccessUtilities
{
    public static class LocalDatabase
    {
        #region LOCAL_DB_CORE_IMPLEMENTS

        const string LogTag = "[com.cyrodor.Access.BL.DB.LocalDB]";
        const string DefaultDatabaseName = "ZalleRix_v1_Production";
        const string DatabaseFolder = "SQLite";


        /// <summary>
        /// Maps keys to decrypted values. It is replaced with an empty dictionary each time a
        /// connection is opened.
        /// </summary>
        static IDictionary<string, SQLObject> cache;
        static SQLiteConnection connection;

        /// <summary>
        /// When set, receives every base read, write and delete as operation, key and data. Its
        /// return value is used in place of any database work.
        /// </summary>
        private static Func<ErrorSeverity, string, string, string> interceptor = null;

        public static Func<ErrorSeverity, string, string, string> GetInterceptor()
        {
            return interceptor;
        }

        public static void SetInterceptor(Func<ErrorSeverity, string, string, string> value)
        {
            interceptor = value;
        }

        /// <summary>
        /// Returns the value stored before this write, already decrypted, or an empty string if the
        /// key was new. Empty data instead deletes the key and returns null. The database gets the
        /// encrypted text while the cache gets the plain text, so cache hits need no decryption.
        /// </summary>
        private static string WriteBase(string key, string data)
        {
            if (interceptor != null)
            {
                return interceptor(ErrorSeverity.Write, key, data);
            }

            if (data.IsNullOrEmpty())
            {
                Delete(key);
                return null;
            }

            string encryptedData = StringEncryption.Encrypt(data);
            SQLObject obj = new SQLObject()
            {
                Key = key,
                Value = encryptedData
            };

            string oldItem = string.Empty;
            // The lookup, the insert-or-update and the cache refresh share one lock, so another
            // write cannot slip in between finding the old row and replacing it.
            lock (syncRoot)
            {
                SQLObject oldObj = GetSQLObject(key);
                oldItem = oldObj == null ? string.Empty : oldObj.Value;
                try
                {
                    if (oldObj == null)
                    {
                        Connection.Insert(obj);
                        Connection.Commit();
                    }
                    else
                    {
                        Connection.Update(obj);
                        Connection.Commit();
                    }

                    // The cache is refreshed only after the commit succeeds. On failure the error
                    // is logged, the cache keeps its earlier entry and the old value is still
                    // returned.
                    cache[key] = new SQLObject()
                    {
                        Key = key,
                        Value = data
                    };
                }
                catch (Exception ex)
                {
                    Log.Exception(LogMessages.By(), LogMessages.BZ(), ex);
                }

            }


            return oldItem;
        }

        /// <summary>
        /// Returns the cached or freshly decrypted value, or an empty string when the key is
        /// absent.
        /// </summary>
        private static string ReadBase(string key)
        {
            if (interceptor != null)
            {
                return interceptor(ErrorSeverity.Read, key, string.Empty);
            }

            SQLObject e = GetSQLObject(key);

            if (e != null)
            {
                return e.Value;
            }
            return string.Empty;
        }


        /// <summary>
        /// Returns the row count reported by the delete, or 0 when nothing matched or the delete
        /// threw. An interceptor's answer must be numeric text, because it is converted to an
        /// integer.
        /// </summary>
        private static int DeleteBase(string key)
        {
            if (interceptor != null)
            {
                string str = interceptor(ErrorSeverity.Remove, key, string.Empty);
                return Convert.ToInt32(str);
            }

            int e = 0;
            lock (syncRoot)
            {
                try
                {
                    e = Connection.Delete<SQLObject>(key);
                    cache.Remove(key);
                }
                catch (Exception ex)
                {
                    Log.Exception(LogMessages.By(), LogMessages.Bz(), ex);
                }
            }

            return e;
        }

        //database helpers
        static object syncRoot = new object();

        /// <summary>
        /// The first check drops an open connection whose path lacks the expected database name.
        /// The second check uses double-checked locking, so only one thread opens the database,
        /// creates the table if it is missing and resets the cache.
        /// </summary>
        static SQLiteConnection Connection
        {
            get
            {
                if (connection != null)
                {
                    lock (connection)
                    {
                        if (connection != null && !(connection.DatabasePath.Contains(LogMessages.bA())))
                        {
                            connection = null;
                        }
                    }
                }



                if (connection == null)
                {
                    lock (syncRoot)
                    {

                        if (connection == null)
                        {
                            var dbPath = getDBPath(LogMessages.bA());
                            Log.Debug(LogMessages.By(), LogMessages.ba() + dbPath);
                            connection = new SQLiteConnection(dbPath, getDBConnectionFlags(), true);
                            connection.CreateTable<SQLObject>();

                            cache = new Dictionary<string, SQLObject>();
                        }
                    }
                }


                return connection;
            }
        }

        /// <summary>
        /// Reads the Connection property only to force the database open before its first real use.
        /// </summary>
        public static void initConnection()
        {
            var connection = Connection;
        }

        public static SQLiteOpenFlags getDBConnectionFlags()
        {
            return
                SQLiteOpenFlags.Create |
                SQLiteOpenFlags.ReadWrite |
                SQLiteOpenFlags.ProtectionNone;
        }

        /// <summary>
        /// Creates a folder in the documents directory if it is missing, then joins the
        /// documents-based directory with the database name.
        /// </summary>
        public static string getDBPath(string dbName = DefaultDatabaseName)
        {
            var directory = Device.Path(DeviceFolder.MyDocuments) + LogMessages.bB();
            if (!Device.DirectoryExists(LogMessages.bb(), DeviceFolder.MyDocuments))
            {
                Device.DirectoryCreate(LogMessages.bb(), DeviceFolder.MyDocuments);
            }

            return Path.Combine(directory, dbName);
        }
        #endregion


        #region ARRAY KEY|VALUE

        /// <summary>
        /// Wraps already-joined items in the start and end markers and overwrites the key. Empty
        /// data is ignored rather than clearing the key.
        /// </summary>
        public static void WriteArray(string key, string data)
        {
            if (data.IsNullOrEmpty()) return;

            Write(key, $"{LogMessages.aZ()}{data}{LogMessages.az()}");
        }

        /// <summary>
        /// A null or empty array throws instead of writing. The id-array update in ObjectStore
        /// therefore deletes the key itself when the last id goes.
        /// </summary>
        public static void WriteArray(string key, string[] datas)
        {
            if (datas == null || datas.Length == 0) throw new ArgumentNullException(LogMessages.bH());

            WriteArray(key, string.Join(LogMessages.i(), datas));
        }

        /// <summary>
        /// Removes one item. A sole item deletes the key entirely. Matching compares whole items,
        /// so an item contained in a longer item does not match it.
        /// </summary>
        public static void RemoveArray(string key, string data)
        {
            // Holds the lock across read, edit and write, so a concurrent append cannot be lost in
            // between. Monitor locks are reentrant, so the nested locks inside Read and Write do
            // not block.
            lock (syncRoot)
            {
                try
                {
                    // Without an interceptor, Read returns an empty string rather than null for a
                    // missing key, so the comparisons below need no null check.
                    var items = Read(key);

                    //just 1 item
                    if (string.Equals(items, $"{LogMessages.aZ()}{data}{LogMessages.az()}"))
                    {
                        Delete(key);
                        return;
                    }

                    var indexOfData = items.IndexOf(data);
                    if (items.StartsWith(LogMessages.aZ()) && items.EndsWith(LogMessages.az()) && indexOfData > 0)
                    {
                        // The markers are stripped and the list is split, so only an item equal to
                        // data is removed before the array is rebuilt.
                        var arr = items.Substring(LogMessages.aZ().Length, items.Length - LogMessages.aZ().Length - LogMessages.az().Length).Split(',').ToList();
                        if (arr.Remove(data))
                        {
                            items = $"{LogMessages.aZ()}{string.Join(LogMessages.i(), arr.ToArray())}{LogMessages.az()}";
                            Write(key, items);
                        }
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Exception(LogMessages.By(), LogMessages.bD(), ex);
                }
            }
        }

        /// <summary>
        /// Adds one item only if it is not already present. Example: the key holds items 3 and 5.
        /// Appending 5 rewrites the same text, while appending 8 yields items 3, 5 and 8 inside the
        /// markers. A missing key starts a one-item array.
        /// </summary>
        public static void AppendArray(string key, string data)
        {
            if (data.IsNullOrEmpty()) return;

            lock (syncRoot)
            {
                try
                {
                    var items = Read(key);
                    if (items.IsNullOrEmpty())
                    {
                        data = $"{LogMessages.aZ()}{data}{LogMessages.az()}";
                    }
                    else if (items.EndsWith(LogMessages.az()))
                    {
                        // Removes both markers by replacing them, then splits on commas to get the
                        // current items.
                        var arr = items.Replace(LogMessages.aZ(), LogMessages.Bn()).Replace(LogMessages.az(), LogMessages.Bn()).Split(',').ToList();//pop [ ]
                        if (arr.Count > 0)
                        {
                            if (!arr.Contains(data))
                            {
                                arr.Add(data);
                                data = $"{LogMessages.aZ()}{string.Join(LogMessages.i(), arr.ToArray())}{LogMessages.az()}";
                            }
                            else
                            {
                                data = items;
                            }
                        }
                        else
                        {
                            data = $"{LogMessages.aZ()}{data}{LogMessages.az()}";
                        }
                    };

                    Write(key, data);
                }
                catch (Exception ex)
                {
                    Log.Exception(LogMessages.By(), LogMessages.bC(), ex);
                }
            }
        }

        /// <summary>
        /// Returns null for a missing, empty or unmarked value. Otherwise it removes one character
        /// from each end and splits the rest on commas, so a value holding items 4 and 9 gives two
        /// strings.
        /// </summary>
        public static string[] ReadArray(string key)
        {
            var items = Read(key);
            if (items.IsNullOrEmpty()) return null;
            if (!items.StartsWith(LogMessages.aZ()) || !items.EndsWith(LogMessages.az())) return null;

            items = items.Substring(1, items.Length - 2);//pop [ ]
            return items.Split(',');
        }
        #endregion


        #region SET VALUE
        public static void Clear()
        {
            ClearWithoutDeleteMedia();
            MediaService.CleanAllMedia();
        }

        /// <summary>
        /// Deletes every row and empties the cache, then drops the connection so the next access
        /// reopens the database with a new cache. Errors are logged, not thrown.
        /// </summary>
        public static void ClearWithoutDeleteMedia()
        {
            lock (syncRoot)
            {
                try
                {
                    Connection.DeleteAll<SQLObject>();
                    Connection.Commit();

                    cache.Clear();
                    connection = null;
                }
                catch (Exception ex)
                {
                    Log.Exception(LogMessages.By(), LogMessages.bc(), ex);
                }
            }
        }

        /// <summary>
        /// Wipes the whole store and all media, writes and reads back 1000 keys twice each while
        /// logging every value, then wipes everything again.
        /// </summary>
        public static void Test()
        {
            string str = LogMessages.bd();
            Clear();
            for (int i = 0; i < 1000; i++)
            {
                var key = i.ToString(LogMessages.bE());
                Log.Debug(LogMessages.By(), LogMessages.be() + i.ToString());
                Write(key, str);
                var read = Read(key);
                Log.Debug(LogMessages.By(), LogMessages.bF() + key + LogMessages.bf() + read);

                str = LogMessages.bG();
                Write(key, str);
                read = Read(key);
                Log.Debug(LogMessages.By(), LogMessages.bF() + key + LogMessages.bg() + read);
            }
            Clear();
        }

        public static string Write(string key, string data)
        {
            return WriteBase(key, data);
        }
        #endregion

        #region READ VALUE
        public static string Read(string key)
        {
            return ReadBase(key);
        }

        public static int Delete(string key)
        {
            return DeleteBase(key);
        }

        #endregion



        //database helpers
        static SQLObject GetSQLObject(string key)
        {
            SQLObject obj = null;
            lock (syncRoot)
            {
                string rawContent = null;
                try
                {
                    // A cache hit returns the stored plain-text object as is. A miss reads the
                    // row, decrypts its value in place and caches it. A missing row or any
                    // exception leaves the result null, so callers see absence and failure alike.
                    if (cache != null && cache.ContainsKey(key))
                    {
                        obj = cache[key];
                    }
                    else
                    {
                        //check from sqlite db
                        obj = Connection.Get<SQLObject>(key);
                        if (obj != null)
                        {
                            rawContent = obj.Value;
                            obj.Value = StringEncryption.Decrypt(rawContent);

                            if (cache == null)
                            {
                                cache = new Dictionary<string, SQLObject>();
                            }
                            cache[key] = obj;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return obj;
        }
    }
}
