/*
 * Persists objects of one type as JSON strings in the local database, each under a key built from
 * the type's full name and its store id. A separate array of all stored ids is kept under a list
 * key. Set writes the object and appends its id, Delete removes both the object key and the id,
 * and List reads the id array and loads each object in turn. The virtual doSet, doDelete, doGet
 * and KeyId let subclasses such as the per-parent child store add bookkeeping. The async variants
 * only wrap the synchronous calls in Task.Run.
 */
using AccessControl;
using com.cyrodor.Access.Models;
using Messages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace AccessUtilities
{
    public class ObjectStore<T> where T : class, Identity
    {
        const string LogTag = "com.cyrodor.Access.BL.DB.Stores<T>";

        #region APIs Public
        /// <summary>
        /// Delete an instance
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Instance removed</returns>
        public T Delete(long id)
        {
            return doDelete(id);
        }

        /// <summary>
        /// Without a condition, every listed id is deleted. With one, each object is loaded first,
        /// and the condition receives null for an id whose object is gone.
        /// </summary>
        public void DeleteAll(Func<T, bool> condition = null)
        {
            var arrayIds = LocalDatabase.ReadArray(KeyList());
            if (arrayIds != null && arrayIds.Length > 0)
            {
                for (int i = 0, j = arrayIds.Length; i < j; i++)
                {
                    var id = arrayIds[i].ToLong();
                    if (condition == null || (condition(Get(id))))
                        Delete(id);
                }
            }
        }

        public Task DeleteAllAsync(Func<T, bool> condition = null)
        {
            return Task.Run(() => DeleteAll(condition));
        }

        public Task<T> DeleteAsync(long id)
        {
            return Task.Run<T>(() => Delete(id));
        }

        /// <summary>
        /// Removes the object key and its id from the global array under one lock.
        /// </summary>
        protected void deleteInner(long id)
        {
            lock (syncRoot)
            {
                LocalDatabase.Delete(KeyId(id));
                updateKeyListValue(KeyList(), id);
            }
        }

        /// <summary>
        /// Loads the object before removing it, so the caller gets the removed instance, or null if
        /// none was stored. The removal runs either way.
        /// </summary>
        protected virtual T doDelete(long id)
        {
            T result = Get(id);

            deleteInner(id);

            return result;
        }

        protected virtual T doSet(T instance)
        {
            return setInner(instance);
        }

        public T Get(long id, Func<T, T> doAfter = null)
        {
            return Get(KeyId(id), doAfter);
        }

        /// <summary>
        /// An empty or missing value returns null without calling doAfter. A value that fails to
        /// deserialize is logged together with the raw text, and the exception is rethrown.
        /// </summary>
        protected T Get(string key, Func<T, T> doAfter = null)
        {
            var rs = doGet(key);
            if (rs.IsNullOrEmpty()) return null;

            try
            {
                var t = JsonExtensions.deserializeJson<T>(rs);
                if (doAfter != null)
                {
                    return doAfter(t);
                }
                return t;
            }
            catch (Exception ex)
            {
                Log.Debug(LogMessages.bh(), LogMessages.bI() + ex + LogMessages.bi() + rs);
                throw ex;
            }
        }

        protected virtual string doGet(string key)
        {
            return LocalDatabase.Read(key);
        }

        /// <summary>
        /// Reads user records straight from the User id array and object keys, building the same
        /// key format as the base KeyId whatever T is. Each stored user contributes its account and
        /// company id, and users whose record is missing are skipped. Any error is logged and
        /// rethrown.
        /// </summary>
        public IList<UserWithAccountAndCompanyKey> GetAllUserWithAccountAndCompany()
        {
            try
            {
                var userKeyList = $"{LogMessages.bJ()}{typeof(User).FullName}";
                var users = LocalDatabase.ReadArray(userKeyList);
                IList<UserWithAccountAndCompanyKey> results = new List<UserWithAccountAndCompanyKey>();

                if (users != null && users.Length > 0)
                {
                    foreach (var userIDText in users)
                    {
                        var userID = Convert.ToInt64(userIDText);
                        var rs = LocalDatabase.Read($"{typeof(User).FullName}{LogMessages.aS()}{userID}");

                        if (!rs.IsNullOrEmpty())
                        {
                            var user = JsonConvert.DeserializeObject<User>(rs, new JsonSerializerSettings()
                            {
                                TypeNameHandling = TypeNameHandling.All,
                                ContractResolver = new ShouldSerializeContractResolver()
                            });

                            var item = new UserWithAccountAndCompanyKey();
                            item.Account = user.Account;
                            item.CompanyID = user.CompanyID;
                            results.Add(item);
                        }
                    }
                }

                return results;
            }
            catch (Exception ex)
            {
                Log.Debug(LogMessages.bh(), LogMessages.bj() + ex);
                throw ex;
            }
        }

        public Task<T> GetAsync(long id, Func<T, T> doAfter = null)
        {
            return Task.Run<T>(() => Get(id, doAfter));
        }

        protected virtual string KeyId(long id)
        {
            var key = $"{typeof(T).FullName}{LogMessages.aS()}{id}";
            return key;
        }

        /// <summary>
        /// Puts a prefix before the type name instead of an id after it, as KeyId does.
        /// </summary>
        protected string KeyList()
        {
            return $"{LogMessages.bJ()}{typeof(T).FullName}";
        }

        public IList<T> List(Func<T, bool> condition = null, Func<T, T> doAfter = null)
        {
            var ids = ListAllIds();
            return ListByKey(ids, condition, doAfter);
        }

        /// <summary>
        /// return basic data only
        /// </summary>
        /// <returns></returns>
        public string[] ListAllIds()
        {
            return LocalDatabase.ReadArray(KeyList());
        }

        public Task<IList<T>> ListAsync(Func<T, bool> condition = null, Func<T, T> doAfter = null)
        {
            return Task.Run<IList<T>>(() => List(condition, doAfter));
        }

        /// <summary>
        /// Ids are parsed as 64-bit integers, so a non-numeric entry throws. doAfter runs inside
        /// Get before the condition is tested, and ids whose object is missing are skipped.
        /// Example: ids 3 and 7 with only 3 stored and no condition yield a one-item list.
        /// </summary>
        protected IList<T> ListByKey(string[] ids, Func<T, bool> condition = null, Func<T, T> doAfter = null)
        {
            IList<T> results = new List<T>();

            if (ids != null && ids.Length > 0)
            {
                for (int i = 0, j = ids.Length; i < j; i++)
                {
                    var ins = Get(Convert.ToInt64(ids[i]), doAfter);
                    if (ins != null)
                    {
                        if (condition == null || (condition(ins)))
                        {
                            results.Add(ins);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Each item goes through the public Set and thus through doSet. A null or empty list is
        /// returned unchanged.
        /// </summary>
        public IList<T> Set(IList<T> list)
        {
            if (list != null && list.Count > 0)
            {
                for (int i = 0, j = list.Count; i < j; i++)
                {
                    Set(list[i]);
                };
            }

            return list;
        }

        /// <summary>
        /// Writes the JSON and appends the id under the store lock, then returns the object
        /// previously stored under that key. The old object is read with embedded type names
        /// honoured, or null is returned if the key was new. A null instance throws before anything
        /// is written.
        /// </summary>
        protected T setInner(T instance)
        {
            if (instance == null) throw new ArgumentNullException(LogMessages.bK());

            T result = null;

            var key = KeyId(instance.LocalStoreId());
            string oldItemString = null;
            lock (syncRoot)
            {
                oldItemString = LocalDatabase.Write(key, JsonExtensions.ToJson(instance));
                LocalDatabase.AppendArray(KeyList(), instance.LocalStoreId().ToString());
            }

            if (!oldItemString.IsNullOrEmpty())
            {
                result = JsonConvert.DeserializeObject<T>(oldItemString, new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.All
                });
            }

            return result;
        }

        /// <summary>
        /// Returns the given instance, not the previous one that doSet reports.
        /// </summary>
        public T Set(T instance)
        {
            doSet(instance);

            return instance;
        }

        public Task<IList<T>> SetAsync(IList<T> list)
        {
            return Task.Run<IList<T>>(() => Set(list));
        }

        public Task<T> SetAsync(T instance)
        {
            return Task.Run<T>(() => Set(instance));
        }

        /// <summary>
        /// Rewrites the array without the given id, comparing whole entries. The key is deleted
        /// instead when the id was the last entry, since WriteArray rejects an empty array. A
        /// missing array is left alone.
        /// </summary>
        protected void updateKeyListValue(string keyList, long id)
        {
            var items = LocalDatabase.ReadArray(keyList);
            if (items != null && items.Length > 0)
            {
                items = items.Where((item) => string.Equals(item, id.ToString()) == false).ToArray();
                if (items == null || items.Length == 0)
                {
                    //remove store
                    LocalDatabase.Delete(keyList);
                }
                else
                {
                    LocalDatabase.WriteArray(keyList, items);
                }
            }
        }
        #endregion

        /// <summary>
        /// Shared by this instance's write and delete paths, including overrides in subclasses.
        /// </summary>
        protected readonly object syncRoot = new object();
    }
}
