/*
 * Generic managers that put a cache and lifecycle hooks in front of an object store, with a second
 * repository taking over when the model type is reported as migrated and a repository delegate is
 * set. Public calls such as Get, Set and Delete forward to protected virtual do* methods, which
 * subclasses override, and each do* method picks either the repository path or the store path. Set
 * runs doBeforeSet, the save, then caches the object; Delete runs doBeforeDelete, the removal, and
 * doAfterDelete only when something was removed. Parent-scoped managers add listing and deletion
 * by parent and SyncAll, which diffs stored children against incoming ones and saves the new ones.
 * FirmwareManager builds on a user-scoped manager to fetch firmware records from a remote client
 * and store them per user.
 */
#region Comment: Using
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.BL.Models;
using Polly;
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Result of a comparison or sync: the list constructor fills Models and the single-model
    /// constructor fills Model, leaving the other one unset.
    /// </summary>
    public class SyncStatus<TModel>
    {
        public bool ModelChanged { get; private set; } = false;

        public IList<TModel> Models { get; private set; }
        public TModel Model { get; private set; }

        public SyncStatus(bool modelChanged, IList<TModel> models)
        {
            ModelChanged = modelChanged;
            Models = models;
        }

        public SyncStatus(bool modelChanged, TModel model)
        {
            ModelChanged = modelChanged;
            Model = model;
        }
    }
}
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    public abstract partial class BaseGenericManager<TModel, TStore>
        : Manager
        where TModel : class, Identity
        where TStore : ObjectStore<TModel>, new()
    {
        /// <summary>
        /// Per-instance cache keyed by each model's CacheId(). Once doCacheClear sets it to null,
        /// doCacheSet stores nothing and doCacheGet returns null for every key.
        /// </summary>
        private IDictionary<string, TModel> iCachingModels = new Dictionary<string, TModel>();
        /// <summary>
        /// Static, so one lock is shared by every manager instance with the same TModel and TStore
        /// type arguments; it guards all reads and writes of iCachingModels.
        /// </summary>
        private static object LOCK = new object();
        private string iTag = null;

        /// <summary>
        /// Computed lazily from the runtime type, so a subclass logs under its own full type name.
        /// </summary>
        public string TAG
        {
            get
            {
                if (iTag == null)
                {
                    iTag = GetType().FullName;
                }
                return iTag;
            }
        }
        protected TStore Stores { get; private set; }

        /// <summary>
        /// Each manager starts with its own new store instance; SetStore can replace it afterwards,
        /// and every later store call uses the replacement.
        /// </summary>
        protected BaseGenericManager()
        {
            Stores = new TStore();
        }
        public void SetStore(TStore store)
        {
            Stores = store;
        }
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public void CacheClear()
        {
            doCacheClear();
        }
        public TModel CacheGet(string key)
        {
            return doCacheGet(key);
        }
        public IDictionary<string, TModel> CacheGet()
        {
            return doCacheGet();
        }
        public Task<IDictionary<string, TModel>> CacheGetAsync()
        {
            return doCacheGetAsync();
        }
        public void CacheSet(TModel obj)
        {
            doCacheSet(obj);
        }
        /// <summary>
        /// doBeforeDelete runs for every id, but doAfterDelete runs only when doDelete returned an
        /// object, so a missing id skips the after-hook and returns null.
        /// </summary>
        public TModel Delete(long id)
        {
            doBeforeDelete(id);
            TModel obj = doDelete(id);
            if (obj != null)
            {
                doAfterDelete(obj);
            }
            return obj;
        }
        /// <summary>
        /// Deletes one record at a time through Delete, so both delete hooks run for every record,
        /// addressing each by LocalStoreId(); the cache is cleared afterwards even when GetAll
        /// returned null.
        /// </summary>
        public virtual void DeleteAll()
        {
            IList<TModel> models = GetAll();
            if (models != null)
            {
                for (int i = 0, max = models.Count; i < max; i++)
                {
                    Delete(models[i].LocalStoreId());
                }
            }
            CacheClear();
        }
        /// <summary>
        /// Works like DeleteAll, but the cache is cleared only when the filtered list is not null.
        /// </summary>
        public virtual void DeleteAll(System.Func<TModel, bool> condition)
        {
            IList<TModel> models = GetAll(condition);
            if (models != null)
            {
                for (int i = 0, max = models.Count; i < max; i++)
                {
                    Delete(models[i].LocalStoreId());
                }
                CacheClear();
            }
        }
        public Task DeleteAllAsync()
        {
            return Task.Run(() =>
            {
                DeleteAll();
            });
        }
        /// <summary>
        /// Unlike the parameterless overload, this goes straight to doDeleteAllAsync, so Delete and
        /// its hooks are not run per record.
        /// </summary>
        public Task DeleteAllAsync(System.Func<TModel, bool> condition)
        {
            return doDeleteAllAsync(condition);
        }
        /// <summary>
        /// Runs the synchronous Delete, hooks included, on a thread-pool task.
        /// </summary>
        public Task<TModel> DeleteAsync(long id)
        {
            return Task.Run(() =>
            {
                return Delete(id);
            });
        }
        protected virtual void doAfterDelete(TModel obj)
        {
        }
        /// <summary>
        /// Persists a fetched object: through Save2222 on a thread-pool task when the migrated
        /// repository is active, otherwise through the store's SetAsync; the saved result is
        /// returned.
        /// </summary>
        protected virtual async Task<TModel> doAfterFetchAsync(TModel obj)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return await Task.Run(() =>
                {
                    return managerV2Delegate.Save2222(obj);
                });
            }
            return await Stores.SetAsync(obj);
        }
        protected virtual async Task<IList<TModel>> doAfterFetchAsync(IList<TModel> lst)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return await Task.Run(() =>
                {
                    return managerV2Delegate.Save2222(lst);
                });
            }
            return await Stores.SetAsync(lst);
        }
        protected virtual TModel doAfterGet(TModel instance)
        {
            return instance;
        }
        protected virtual void doBeforeDelete(long id)
        {
        }
        protected virtual void doBeforeSet(TModel instance)
        {
        }
        /// <summary>
        /// With the repository path active, only the repository's cache is cleared and the local
        /// dictionary is kept; otherwise the dictionary is emptied and dropped under the lock.
        /// </summary>
        protected virtual void doCacheClear()
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                managerV2Delegate.ClearCache();
                return;
            }

            lock (LOCK)
            {
                iCachingModels?.Clear();
                iCachingModels = null;
            }
        }
        /// <summary>
        /// A null key, a cleared cache or a missing entry all yield null rather than throwing.
        /// </summary>
        protected virtual TModel doCacheGet(string key)
        {
            lock (LOCK)
            {
                TModel obj;
                if (iCachingModels != null && key != null && iCachingModels.TryGetValue(key, out obj))
                {
                    return obj;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the live dictionary rather than a copy, or null after a clear; the lock covers
        /// only the read of the field.
        /// </summary>
        protected virtual IDictionary<string, TModel> doCacheGet()
        {
            lock (LOCK)
            {
                return iCachingModels;
            }
        }
        protected virtual Task<IDictionary<string, TModel>> doCacheGetAsync()
        {
            return Task.Run(() =>
            {
                return doCacheGet();
            });
        }
        /// <summary>
        /// A null object is ignored; an existing entry with the same CacheId() is overwritten.
        /// </summary>
        protected virtual void doCacheSet(TModel obj)
        {
            if (obj != null)
            {
                lock (LOCK)
                {
                    if (iCachingModels != null)
                    {
                        iCachingModels[obj.CacheId()] = obj;
                    }
                }
            }
        }
        /// <summary>
        /// On the repository path the local cache is left as it is; on the store path the removed
        /// object's cache entry is dropped as well.
        /// </summary>
        protected virtual TModel doDelete(long id)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return managerV2Delegate.delete(id);
            }
            TModel obj = Stores.Delete(id);
            lock (LOCK)
            {
                string cacheId = obj?.CacheId() ?? string.Empty;
                if ((iCachingModels != null) && iCachingModels.ContainsKey(cacheId)) iCachingModels.Remove(cacheId);
            }
            return obj;
        }
        protected virtual void doDeleteAll(System.Func<TModel, bool> condition)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return;
            }
            Stores.DeleteAll(condition);
        }
        protected virtual Task doDeleteAllAsync(System.Func<TModel, bool> condition)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return Task.FromResult(default(TModel));
            }
            return Stores.DeleteAllAsync(condition);
        }
        /// <summary>
        /// doAfterGet is applied on both paths; on the store path it is handed to Stores.Get as a
        /// callback.
        /// </summary>
        protected virtual TModel doGet(long id)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return doAfterGet(managerV2Delegate.Get(id));
            }
            return Stores.Get(id, m =>
            {
                return doAfterGet(m);
            });
        }
        /// <summary>
        /// The repository path loads every record and then filters in memory, and a null condition
        /// keeps every record. Example: with records A and B and a condition matching only B, the
        /// result is [B] after doAfterGet.
        /// </summary>
        protected virtual IList<TModel> doGetAll(System.Func<TModel, bool> condition = null)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return managerV2Delegate.GetAll()
                    .Where(m => condition == null || condition(m))
                    .Select(m => doAfterGet(m)).ToList();
            }
            return Stores.List(condition, m =>
            {
                return doAfterGet(m);
            });
        }
        /// <summary>
        /// On the repository path the synchronous doGetAll runs on a thread-pool task, so an
        /// override of doGetAll also shapes the async result there.
        /// </summary>
        protected virtual Task<IList<TModel>> doGetAllAsync(System.Func<TModel, bool> condition = null)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return Task.Run(() =>
                {
                    return doGetAll(condition);
                });
            }
            return Stores.ListAsync(condition, m =>
            {
                return doAfterGet(m);
            });
        }
        protected virtual Task<TModel> doGetAsync(long id)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return Task.Run(() =>
                {
                    return doGet(id);
                });
            }
            return Stores.GetAsync(id, m =>
            {
                return doAfterGet(m);
            });
        }
        /// <summary>
        /// The modified time is stamped in UTC before either path saves, so both repositories
        /// receive it.
        /// </summary>
        protected virtual Task<TModel> doSet(TModel obj)
        {
            if (obj.NeedSaveModifiedTime)
            {
                obj.LastModifiedTime = DateTime.UtcNow;
            }
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return Task.Run(() =>
                {
                    return managerV2Delegate.Save2222(obj);
                });
            }
            return Stores.SetAsync(obj);
        }
        /// <summary>
        /// Saves items one at a time through Set, so each item gets doBeforeSet and is cached. The
        /// input list itself is returned, not the saved results, and a null or empty list is
        /// returned untouched.
        /// </summary>
        protected virtual async Task<IList<TModel>> doSet(IList<TModel> list)
        {
            if (list != null && list.Count > 0)
            {
                int i = 0, max = list.Count;
                do
                {
                    await Set(list[i]);
                    i++;
                }
                while (i < max);
            }
            return list;
        }
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public TModel Get(long id)
        {
            return doGet(id);
        }
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public IList<TModel> GetAll(System.Func<TModel, bool> condition = null)
        {
            return doGetAll(condition);
        }
        public Task<IList<TModel>> GetAllAsync(System.Func<TModel, bool> condition = null)
        {
            return doGetAllAsync(condition);
        }
        public Task<TModel> GetAsync(long id)
        {
            return doGetAsync(id);
        }
        /// <summary>
        /// The object passed in is cached, not the saved result, and caching happens only after the
        /// save has completed.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public async Task<TModel> Set(TModel obj)
        {
            doBeforeSet(obj);
            var result = await doSet(obj);
            CacheSet(obj);
            return result;
        }
        public async Task<IList<TModel>> Set(IList<TModel> objs)
        {
            return await doSet(objs);
        }
    }
}
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    public class GenericManager<TModel> : BaseGenericManager<TModel, ObjectStore<TModel>>
        where TModel : class, Identity
    {
        #region Comment: Definition of Constructor

        protected GenericManager()
            : base()
        {
        }

        #endregion
        #region Comment: Public Methods

        public async Task<SyncStatus<TModel>> ModelSync(TModel model)
        {
            var storeModel = await GetAsync(model.ID);
            // When nothing is stored under model.ID the model counts as changed. Equal means
            // unchanged and the stored copy is returned; otherwise the incoming model is returned
            // with ModelChanged set.
            if (storeModel != null && storeModel.Equals(model))
            {
                return new SyncStatus<TModel>(false, storeModel);
            }
            else
            {
                return new SyncStatus<TModel>(true, model);
            }
        }
        #endregion
    }
}
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Adds parent-scoped listing, deletion and syncing for models that have a parent, backed by a
    /// store that supports child lookups.
    /// </summary>
    public abstract class BaseParentGenericManager<TModel, TStore>
        : BaseGenericManager<TModel, TStore>
        where TModel : class, Identity, HasParent
        where TStore : ChildStore<TModel>, new()
    {
        /// <summary>
        /// Optional SyncAll hooks that can be set but not read from outside.
        /// BeforeStoredDataOfSyncAll receives the new models and the currently stored ones before
        /// saving, and CompletedSyncAll receives the new models after saving.
        /// </summary>
        public System.Func<IList<TModel>, Task> CompletedSyncAll { private get; set; }
        public System.Func<IList<TModel>, IList<TModel>, Task> BeforeStoredDataOfSyncAll { private get; set; }

        public void DeleteByParent(long parentID)
        {
            doDeleteByParent(parentID);
        }
        /// <summary>
        /// Both paths delete through Delete, so the delete hooks and the cache removal run for each
        /// child; the store path hands Delete to the store as a callback that takes each id.
        /// </summary>
        protected virtual void doDeleteByParent(long parentID)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                var lst = managerV2Delegate.listByParent(parentID);
                foreach (var model in lst)
                {
                    Delete(model.ID);
                }
                return;
            }
            Stores.DeleteByParent(parentID, id =>
            {
                return Delete(id);
            });
        }
        protected virtual Task doDeleteByParentAsync(long parentID)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                return Task.Run(() =>
                {
                    doDeleteByParent(parentID);
                });
            }
            return Stores.DeleteByParentAsync(parentID, id =>
            {
                return Delete(id);
            });
        }
        /// <summary>
        /// Lists the children of the given parent, passing each one through doAfterGet.
        /// </summary>
        public virtual IList<TModel> doListByParent(long parentID)
        {
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel))
                && managerV2Delegate != null)
            {
                var lst = managerV2Delegate.listByParent(parentID);
                foreach (var m in lst)
                {
                    doAfterGet(m);
                }
                return lst;
            }
            return Stores.ListByParent(parentID, null, arg =>
            {
                return doAfterGet(arg);
            });
        }
        public IList<TModel> ListByParent(long parentID)
        {
            return doListByParent(parentID);
        }
        /// <summary>
        /// Wraps the synchronous listing in a thread-pool task.
        /// </summary>
        public async Task<IList<TModel>> ListByParentAsync(long parentID)
        {
            return await Task.Run(() =>
            {
                return doListByParent(parentID);
            });
        }

        /// <summary>
        /// Brings the stored children of parentId in line with models. ModelsComparision deletes
        /// stored children absent from models and returns the ones not yet stored, which are then
        /// saved between the two hooks. After saving, the result carries ModelChanged false and a
        /// fresh listing; when nothing is new, the comparison result is returned as it is. Example:
        /// stored {A, B} and incoming {B, C} delete A, save C, and the result lists B and C.
        /// </summary>
        public virtual async Task<SyncStatus<TModel>> SyncAll(long parentId, IList<TModel> models)
        {
            Cyteno.Core.Services.Log.Debug(TAG, "SyncAll()");
            // A null list returns null without touching stored data.
            if (models == null) return null;

            var currentModels = ListByParent(parentId);
            var status = ModelsComparision(currentModels, models);
            if (status.ModelChanged)
            {
                IList<TModel> newModels = status.Models;
                //Save new models
                Cyteno.Core.Services.Log.Debug(TAG, $"Add new models size={newModels.Count()}");
                // A hook that is not set is replaced by a completed task, so the await always has
                // a task to wait on.
                await (BeforeStoredDataOfSyncAll?.Invoke(newModels, currentModels) ?? Task.CompletedTask);
                await Set(newModels);
                await (CompletedSyncAll?.Invoke(newModels) ?? Task.CompletedTask);
                return new SyncStatus<TModel>(false, ListByParent(parentId));
            }
            return status;
        }
    }
}
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    public abstract partial class BaseGenericManager<TModel, TStore>
    {
        /// <summary>
        /// The second repository. Every do* method uses it only when it is set and JsonExtensions
        /// reports TModel as migrated; otherwise the object store is used.
        /// </summary>
        protected IRepository<TModel> managerV2Delegate = null;

        /// <summary>
        /// Copies the records of the old store into the v2 repository; a manager without a v2
        /// repository copies nothing.
        /// </summary>
        public void MigrateToDBv2()
        {
            if (managerV2Delegate == null)
            {
                return;
            }
            IList<TModel> models = Stores.List();
            if (models != null && models.Count > 0)
            {
                managerV2Delegate.Save2222(models);
            }
        }

        /// <summary>
        /// Deletes stored models missing from models, by model.ID, and returns the models that are
        /// not yet stored. When the counts differ, ModelChanged is true even if nothing is new:
        /// stored {A, B, C} against incoming {A} deletes B and C and returns true with an empty
        /// list. With equal counts, ModelChanged is true only when something is new. A null list
        /// throws in Count().
        /// </summary>
        public virtual SyncStatus<TModel> ModelsComparision(IList<TModel> currentModels, IList<TModel> models)
        {
            // Removals are handled whether or not the counts differ. Contains uses the model's
            // Equals.
            if (currentModels.Count() != models.Count())
            {
                IEnumerable<TModel> lstNew = models.Where(model =>
                {
                    return currentModels.Contains(model) == false;
                });
                IEnumerable<TModel> lstRm = currentModels.Where(model =>
                {
                    return models.Contains(model) == false;
                });
                if (lstRm.Count() > 0)
                {
                    //Delete old model
                    foreach (var model in lstRm)
                    {
                        Delete(model.ID);
                    }
                }
                return new SyncStatus<TModel>(true, lstNew.ToList());
            }
            else
            {
                IEnumerable<TModel> lstNew = models.Where(model =>
                {
                    return currentModels.Contains(model) == false;
                });
                // ToList collects every model to remove before the first Delete runs.
                foreach (var model in currentModels.Where(m => models.Contains(m) == false).ToList())
                {
                    Delete(model.ID);
                }
                return new SyncStatus<TModel>(lstNew.Any(), lstNew.ToList());
            }
        }
    }
}
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Manages firmware records for a user. Records are synced from the remote theme store into the
    /// local store under the user's ID and listed by that ID, and sample entries can be built from
    /// .hex files.
    /// </summary>
    public class FirmwareManager : UserGenericManager<Access.Models.Firmware>
    {
        /// <summary>
        /// Hides the inherited TAG property within this class, so logging here uses this fixed
        /// name.
        /// </summary>
        private static readonly string TAG = typeof(FirmwareManager).FullName;

        /// <summary>
        /// The shared instance is held by ManagerRegistry and is not created here.
        /// </summary>
        public static FirmwareManager Instance
        {
            get { return ManagerRegistry.Firmwares; }
        }

        private Task<IList<Access.Models.Firmware>> Fetch(Access.Models.PagingFilter pagingFilter, Access.Models.User user, int timeOut, CancellationToken cancellationToken)
        {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetThemeStore().List(user.AccountID, user.ID, timeOut, pagingFilter, cancellationToken);
        }

        #region Comment: Public Methods
        /// <summary>
        /// Migrates each firmware's cloud content in order, waiting for one before starting the
        /// next; a null list throws.
        /// </summary>
        public async Task Download(IList<Access.Models.Firmware> lst)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                await LocalStoreManager.MigrateCloudContent(lst[i]);
            }
        }
        /// <summary>
        /// Returns null without a network call when ManagerRegistry reports offline mode. Otherwise
        /// the fetched list is written to the store under the user's ID and returned.
        /// </summary>
        private async Task<IList<Access.Models.Firmware>> doSync(Access.Models.User user,
            int timeOut,
            Access.Models.PagingFilter pagingFilter = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (await ManagerRegistry.CheckRunOffline(cancellationToken))
            {
                return null;
            }
            var lst = await Fetch(pagingFilter, user, timeOut, cancellationToken);
            Stores.Set(lst, user.ID, true);
            return lst;
        }
        /// <summary>
        /// Without a user the active one is used, and GetActiveUser(true) throws
        /// InvalidOperationException when none is set.
        /// </summary>
        public IList<Access.Models.Firmware> List(Access.Models.User user = null)
        {
            if (user == null)
            {
                user = GetActiveUser(true);
            }
            return ListByParent(user.ID);
        }
        /// <summary>
        /// Builds unsaved Firmware entries from the .hex files that ApplicationService returns. A
        /// file name starting with stm_ marks an STM application and any other name an SOC
        /// application, so stm_main.hex gives STMApplication. A null file list gives an empty list.
        /// </summary>
        public IList<Access.Models.Firmware> ListSample()
        {
            var lst = new List<Access.Models.Firmware>();
            var files = ApplicationService.GetFiles(string.Empty, ".hex");
            if (files != null)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    var file = files[i];
                    var name = System.IO.Path.GetFileName(file);
                    var m = new Access.Models.Firmware
                    {
                        Name = name,
                        URL = file,
                        TargetSOC = name.StartsWith("stm_") ? Access.Models.FirmwareType.STMApplication : Access.Models.FirmwareType.SOCApplication,
                    };
                    lst.Add(m);
                }
            }
            return lst;
        }
        /// <summary>
        /// With handleError set, a TaskCanceledException is rethrown, while any other exception is
        /// logged and turns into a null result; without it, every exception reaches the caller.
        /// </summary>
        private async Task<IList<Access.Models.Firmware>> Sync(Access.Models.User user,
            Access.Models.PagingFilter pagingFilter = null,
            int timeOut = 30,
            bool handleError = true,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            IList<Access.Models.Firmware> result = null;
            if (handleError)
            {
                try
                {
                    result = await doSync(user, timeOut, pagingFilter, cancellationToken);
                }
                catch (TaskCanceledException e)
                {
                    throw e;
                }
                catch (System.Exception e)
                {
                    Cyteno.Core.Services.Log.Debug(TAG, "error: " + e);
                }
            }
            else
            {
                result = await doSync(user, timeOut, pagingFilter, cancellationToken);
            }
            return result;
        }
        /// <summary>
        /// Always passes handleError false, so failures reach the caller; the arguments are passed
        /// in the order the private overload's parameter list expects.
        /// </summary>
        public async Task<IList<Access.Models.Firmware>> Sync(int timeOut,
            Access.Models.PagingFilter pagingFilter = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var user = GetActiveUser(true);
            return await Sync(user, pagingFilter, timeOut, handleError: false, cancellationToken);
        }

        public async Task<Access.Models.Firmware> fetchById(long id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetThemeStore().fetchById(GetActiveUser(true), id, cancellationToken);
        }

        /// <summary>
        /// Retries once and only on WebException, after waiting 2^1 / 4 = 0.5 seconds; a second
        /// failure or any other exception reaches the caller. The active user is looked up again on
        /// each attempt.
        /// </summary>
        public async Task<bool> updateFirewareUsingWifi(long sensorId, long firmwareId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var policy = Policy
                .Handle<System.Net.WebException>()
                .WaitAndRetryAsync(1, retryAttempt =>
                    System.TimeSpan.FromSeconds(Math.Pow(2, retryAttempt) / 4));
            return await policy.ExecuteAsync(async () =>
                {
                    return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetThemeStore().updateFirewareUsingWifi(GetActiveUser(true), sensorId, firmwareId, cancellationToken);
                }
            );
        }
        #endregion
    }
}
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    public class ResponseUI
    {
        #region Comment: Definition of Properties
        #region Comment: Public properties

        public Cyrodor.ZalleRix.CardSimLib.Proto.ResponseUIType Type { get; set; }

        public uint Major { get; set; }

        public uint Minor { get; set; }

        public string Identifier { get; set; }

        #endregion
        #endregion
    }
}
#endregion
