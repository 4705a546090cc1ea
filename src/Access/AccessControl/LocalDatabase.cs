/*
 * Wraps one SQLite connection for the three entity tables behind a process-wide instance. Each
 * public method forwards to a protected do-method, all of them virtual except doUpdate, so a
 * subclass installed via setInstance can replace storage behaviour. Writes encrypt the entity's
 * JsonData in place before storing, and reads decrypt it after loading, so callers deal with plain
 * JSON. All connection use is serialized on the static syncRoot, which every instance shares.
 */
namespace AccessControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using com.cyrodor.Access.DB.Entity;
    using SQLite;
    using Cyteno.Core.Services;
    using Messages;

    public partial class LocalDatabase
    {
        public static LocalDatabase getInstance()
        {
            // Creates the instance on the first call; setInstance can replace it, and later calls
            // return the replacement.
            return instance ?? (instance = new LocalDatabase());
        }

        public static void setInstance(LocalDatabase instance)
        {
            LocalDatabase.instance = instance;
        }

        protected LocalDatabase()
        {
            // The constructor opens the connection and creates the tables, so a new instance is
            // ready for use; subclasses may override initDBConnection.
            initDBConnection();
        }

        protected virtual void initDBConnection()
        {
            lock (syncRoot)
            {
                connection = new SQLiteConnection(global::AccessUtilities.LocalDatabase.getDBPath(LogMessages.e()), global::AccessUtilities.LocalDatabase.getDBConnectionFlags(), true);
                // CreateTable only creates a table when it is missing, so existing rows survive
                // reopening.
                CreateTables(connection);
            }
        }

        private static void CreateTables(SQLiteConnection databaseConnection)
        {
            databaseConnection.CreateTable<BuildingAccessEntity>(CreateFlags.None);
            databaseConnection.CreateTable<ReaderEntity>(CreateFlags.None);
            databaseConnection.CreateTable<CardSystemEntity>(CreateFlags.None);
        }

        public void ClearAll()
        {
            doClearAll();
        }

        protected virtual void doClearAll()
        {
            Clear<BuildingAccessEntity>();
            Clear<ReaderEntity>();
            Clear<CardSystemEntity>();
        }

        public int Insert<T>(T item) where T : BaseEntity
        {
            return doInsert(item);
        }

        protected virtual int doInsert<T>(T item) where T : BaseEntity
        {
            lock (syncRoot)
            {
                // Encrypt changes the caller's object, so after Insert its JsonData holds
                // ciphertext; InsertOrReplace overwrites any row with the same Id.
                item.Encrypt();
                return connection.InsertOrReplace(item);
            }
        }

        /// <summary>
        /// Inserts the items one by one as Insert does, each replacing a row with the same Id; the
        /// result is the number of rows written.
        /// </summary>
        public int InsertAll<T>(IEnumerable<T> items) where T : BaseEntity
        {
            // Each item takes the lock separately, so the batch is not atomic; a null sequence
            // returns 0.
            return items == null ? 0 : items.Sum(item => doInsert(item));
        }

        public T Get<T>(string id) where T : BaseEntity, new()
        {
            return doGet<T>(id);
        }

        protected virtual T doGet<T>(string id) where T : BaseEntity, new()
        {
            try
            {
                lock (syncRoot)
                {
                    // Find returns null when no row has that key. Only a found row is decrypted,
                    // and any exception is logged and gives default(T).
                    var item = connection.Find<T>(id);
                    item?.Decrypt();
                    return item;
                }
            }
            catch (Exception exception)
            {
                Log.Exception(LogMessages.F(), string.Format(LogMessages.f(), typeof(T)), exception);
                return default(T);
            }
        }

        public int Update<T>(T item) where T : BaseEntity, new()
        {
            return doUpdate(item);
        }

        protected int doUpdate<T>(T item) where T : BaseEntity, new()
        {
            lock (syncRoot)
            {
                // Like Insert, this encrypts the caller's object in place. The result is the count
                // of rows updated, which is 0 when no row has the item's Id.
                item?.Encrypt();
                return connection.Update(item);
            }
        }

        public IEnumerable<T> Query<T>(Expression<Func<T, bool>> queryConditions = null, int limit = int.MaxValue, bool decrypt = true) where T : BaseEntity, new()
        {
            return doQuery(queryConditions, limit, decrypt);
        }

        /// <summary>
        /// Runs the condition as SQL, so it must be translatable by SQLite-net; no condition reads
        /// the whole table. Rows are decrypted only when decrypt is set.
        /// </summary>
        protected virtual IEnumerable<T> doQuery<T>(Expression<Func<T, bool>> queryConditions = null, int limit = int.MaxValue, bool decrypt = true) where T : BaseEntity, new()
        {
            lock (syncRoot)
            {
                var table = connection.Table<T>();
                // Take(limit) caps the rows, with int.MaxValue as the default. ToList materializes
                // the results inside the lock, so no lazy query runs on the connection after the
                // lock is released.
                var items = (queryConditions == null ? table : table.Where(queryConditions)).Take(limit).ToList();
                if (decrypt)
                {
                    items.ForEach(item => item.Decrypt());
                }
                return items;
            }
        }

        public virtual int Delete<T>(string id) where T : BaseEntity, new()
        {
            return doDelete<T>(id);
        }

        protected virtual int doDelete<T>(string id) where T : BaseEntity, new()
        {
            lock (syncRoot)
            {
                try
                {
                    return connection.Delete<T>(id);
                }
                catch (Exception exception)
                {
                    Log.Exception(LogMessages.F(), string.Format(LogMessages.g(), typeof(T)), exception);
                    // Unlike doGet, a failure is logged and then rethrown to the caller.
                    throw;
                }
            }
        }

        public int Delete<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> queryDelegate) where T : BaseEntity, new()
        {
            return doDelete(queryDelegate);
        }

        protected virtual int doDelete<T>(Expression<Func<T, bool>> queryDelegate) where T : BaseEntity, new()
        {
            lock (syncRoot)
            {
                // Deletes every row matching the condition and returns how many were removed.
                return connection.Table<T>().Where(queryDelegate).Delete();
            }
        }

        public int Clear<T>() where T : new()
        {
            return doClear<T>();
        }

        protected virtual int doClear<T>() where T : new()
        {
            lock (syncRoot)
            {
                connection.DeleteAll<T>();
                return connection.DeleteAll<T>();
            }
        }

        private const string DatabaseTag = "LocalDBv2";

        private const string DatabaseName = "ZalleRix_v2_Production";

        private static LocalDatabase instance;

        private SQLiteConnection connection;

        /// <summary>
        /// Static, so it serializes access across every LocalDatabase instance, including
        /// replacements installed via setInstance.
        /// </summary>
        private static readonly object syncRoot = new object();
    }
}
