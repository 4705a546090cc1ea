/*
 * Extends the JSON object store with a per-parent id array, so children can be listed or removed
 * by parent id. The base class saves each child under its own key and in the store's global id
 * array. This class also keeps a second id array whose key combines the type name and the parent
 * id. Deleting through the base path removes the id from both arrays. The bulk Set writes or
 * appends the parent array directly after storing each item.
 */
using com.cyrodor.Access.Models;
using Messages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;

namespace AccessUtilities
{
    public class ChildStore<T> : ObjectStore<T> where T : class, Identity, HasParent
    {
        #region LOCAL_DB_CORE_IMPLEMENTS


        /// <summary>
        /// Adds one child's store id to its parent's array, using the object's own parent id. The
        /// append leaves the array unchanged when the id is already listed.
        /// </summary>
        private void AppendToParent(T obj)
        {
            var key = Key4ParentKeyList(obj.GetParentID());
            LocalDatabase.AppendArray(key, $"{obj.LocalStoreId()}");
        }

        /// <summary>
        /// Delete all objects of parent
        /// </summary>
        /// <param name="parentID"></param>
        public void DeleteByParent(long parentID, Func<long, T> deleteFunc = null)
        {
            // A parent with no stored array reads as null, and nothing is deleted.
            var ids = LocalDatabase.ReadArray(Key4ParentKeyList(parentID));
            if (ids != null)
            {
                for (int i = 0, j = ids.Length; i < j; i++)
                {
                    var id = Convert.ToInt64(ids[i]);
                    // Without a callback, each id goes through Delete, which also removes it from
                    // the global and parent arrays. With a callback, only the callback runs, so it
                    // alone decides what is removed. The loop works on the ids read up front, so
                    // the arrays shrinking meanwhile does not affect it.
                    if (deleteFunc == null)
                    {
                        Delete(id);
                    }
                    else
                    {
                        deleteFunc(id);
                    }
                }
            }
        }

        public Task DeleteByParentAsync(long parentID, Func<long, T> deleteFunc = null)
        {
            return Task.Run(() => DeleteByParent(parentID, deleteFunc));
        }

        /// <summary>
        /// Runs the base delete and, when an object existed, removes its id from that object's
        /// parent array. Both steps run under the store's lock. A missing id returns null and
        /// leaves every parent array as it was.
        /// </summary>
        protected override T doDelete(long id)
        {
            T ins = null;
            lock (syncRoot)
            {
                ins = base.doDelete(id);
                if (ins != null)
                {
                    var keyWithParent = Key4ParentKeyList(ins.GetParentID());
                    updateKeyListValue(keyWithParent, ins.LocalStoreId());
                }
            }
            return ins;
        }

        /// <summary>
        /// return fully data
        /// </summary>
        /// <returns></returns>
        public IList<T> ListByParent(long parentID, Func<T, bool> condition = null, Func<T, T> doAfter = null)
        {
            var ids = ListAllIdsByParent(parentID);
            return ListByKey(ids, condition, doAfter);
        }

        /// <summary>
        /// return basic data only
        /// </summary>
        /// <returns></returns>
        public string[] ListAllIdsByParent(long parentID)
        {
            return LocalDatabase.ReadArray(Key4ParentKeyList(parentID));
        }

        /// <summary>
        /// fully data
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="condition"></param>
        /// <param name="doAfter"></param>
        /// <returns></returns>
        public Task<IList<T>> ListByParentAsync(long userID, Func<T, bool> condition = null, Func<T, T> doAfter = null)
        {
            return Task.Run<IList<T>>(() => ListByParent(userID, condition, doAfter));
        }

        /// <summary>
        /// Builds the key from a prefix, the full type name, a separator and the parent id. Two
        /// child types sharing a parent id therefore keep separate arrays.
        /// </summary>
        private string Key4ParentKeyList(long parentID)
        {
            var key = $"{LogMessages.bk()}{typeof(T).FullName}{LogMessages.aS()}{parentID}";
            return key;
        }

        /// <summary>
        /// Set list with all properties
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public IList<T> Set(IList<T> list, long parentID, bool forceWriteParent)
        {
            // A null or empty list writes nothing and leaves the parent array untouched.
            if (list != null && list.Count > 0)
            {
                StringBuilder idChildren = new StringBuilder();
                for (int i = 0, j = list.Count; i < j; i++)
                {
                    var ins = list[i];
                    // setInner stores the item and appends its id to the global array, bypassing
                    // any doSet override.
                    setInner(ins);
                    idChildren.Append($"{ins.LocalStoreId()}{LogMessages.i()}");
                }
                var parentKey = Key4ParentKeyList(parentID);
                // Drops the last character of the built string, which ends with the separator
                // added after the last id.
                var parentValue = idChildren.ToString(0, idChildren.Length - 1);
                // With forceWriteParent the parent array is replaced by exactly these ids;
                // otherwise the id string is appended to what the array already holds.
                if (forceWriteParent)
                {
                    LocalDatabase.WriteArray(parentKey, parentValue);
                }
                else
                {
                    LocalDatabase.AppendArray(parentKey, parentValue);
                }
            };
            return list;
        }
        #endregion

        /// <summary>
        /// The stored accounts (the servers' account records), read by account id.
        /// </summary>
        public com.cyrodor.Access.BL.Managers.UnitOfWorkRepository<Account> AccessServer
        {
            get { return com.cyrodor.Access.BL.Managers.UnitOfWork.Accounts; }
        }
    }
}
