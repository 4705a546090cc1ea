/*
 * Generic base for repositories that turn database entities into models through two mappers each
 * subclass supplies, with an optional concurrent cache keyed by model ID in front of the database.
 * Reads fill the cache and writes update it before the database; models that come back flagged
 * NeedCleanUpOnDbV2 have their rows deleted and are never handed out. After GetAll, allLoaded
 * marks the cache as complete, so GetAll and cached Select answer from memory until ClearCache.
 * Rows are addressed by the model ID as a string.
 */
namespace Platform {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using com.cyrodor.Access.DB.Entity;
    using com.cyrodor.Access.Models;
    using Cyteno.Core.Services;
    using Xamarin.Forms.Internals;
    using AccessControl;
    using AccessUtilities;

    public abstract class EntityRepository<TModel, TEntity> : IEntityCache<TModel, TEntity> where TModel : Identity, new() where TEntity : BaseEntity, new() {
        private const string Tag = "BaseRepository";
        private readonly AccessControl.LocalDatabase database;
        protected readonly IDictionary<long, TModel> modelCache;
        private bool cacheEnabled;
        /// <summary>
        /// Set by GetAll even while caching is off; ClearCache resets it.
        /// </summary>
        private bool allLoaded;
        protected abstract TModel mapToModel(TEntity entity);
        protected abstract TEntity mapToEntity(TModel model);
        protected EntityRepository(AccessControl.LocalDatabase dbController, bool cache = true) {
            modelCache = new ConcurrentDictionary<long, TModel>();
            database = dbController;
            cacheEnabled = cache;
        }
        public void EnableCache(bool enable = true) {
            // Turning caching off, or turning it on after it was off, clears the cache, because
            // writes made while off skipped it; going from on to on keeps it.
            if (!enable || !cacheEnabled) {
                ClearCache();
            }
            cacheEnabled = enable;
        }
        /// <summary>
        /// Fills the cache without writing the database or setting allLoaded; a later model with
        /// the same ID replaces an earlier one.
        /// </summary>
        public void setCache(IEnumerable<TModel> models) {
            if (models != null) {
                models.ForEach(model => modelCache[model.ID] = model);
            }
        }
        public void ClearCache() {
            modelCache.Clear();
            allLoaded = false;
        }
        private bool CleanUpIfNeeded(TModel model) {
            if (model != null ? model.NeedCleanUpOnDbV2 : false) {
                Delete(model.ID);
                return true;
            }
            return false;
        }
        public TModel Get(long id) {
            if (modelCache == null) {
                return default(TModel);
            }
            // A hit skips both the database and the mapper.
            if (cacheEnabled && ExistedInCache(id)) {
                return modelCache[id];
            }
            TModel model = mapToModel(GetEntity(id));
            if (this.CleanUpIfNeeded(model)) {
                return default(TModel);
            }
            // Null results are not cached, so a missing ID queries the database on every call.
            if (cacheEnabled && model != null) {
                modelCache[id] = model;
            }
            return model;
        }
        public TEntity GetEntity(long id) {
            return database.Get<TEntity>(id.ToString());
        }
        public bool ExistedInCache(long id) {
            return modelCache.ContainsKey(id);
        }
        public IEnumerable<TModel> GetAll() {
            if (cacheEnabled && allLoaded) {
                return modelCache.Values;
            }
            IEnumerable<TEntity> entities = database.Query<TEntity>(null, int.MaxValue, true);
            List<TModel> models = entities == null ? null : entities.Select(new Func<TEntity, TModel>(mapToModel)).ToList();
            // Null models are skipped, and flagged ones are deleted instead of cached.
            models?.ForEach(model => {
                if (model != null && !this.CleanUpIfNeeded(model)) {
                    modelCache[model.ID] = model;
                }
            });
            allLoaded = true;
            // Flagged models are filtered out again from the returned sequence.
            return models == null ? null : models.Where(model => !model.NeedCleanUpOnDbV2);
        }
        public void Add(TModel item) {
            if (item == null) {
                return;
            }
            if (cacheEnabled) {
                modelCache[item.ID] = item;
            }
            database.Insert<TEntity>(mapToEntity(item));
        }
        /// <summary>
        /// Returns the database's insert count; when caching is on, the items are enumerated once
        /// for the cache and again for mapping.
        /// </summary>
        public int AddAll(IEnumerable<TModel> items) {
            if (cacheEnabled) {
                items.ForEach(item => modelCache[item.ID] = item);
            }
            return database.InsertAll<TEntity>(items.Select(item => mapToEntity(item)));
        }
        public void Delete(long id) {
            if (cacheEnabled) {
                modelCache.Remove(id);
            }
            database.Delete<TEntity>(id.ToString());
        }
        public void Delete(Expression<Func<TEntity, bool>> queryDelegate) {
            if (cacheEnabled) {
                // The predicate is written against entities, so each cached model is mapped back
                // to an entity before it is tested.
                foreach (long key in modelCache.Keys) {
                    TModel model = modelCache[key];
                    if (queryDelegate.Compile().Invoke(mapToEntity(model))) {
                        modelCache.Remove(key);
                    }
                }
            }
            database.Delete<TEntity>(queryDelegate);
        }
        public int DeleteAll() {
            if (cacheEnabled) {
                ClearCache();
            }
            return database.Clear<TEntity>();
        }
        /// <summary>
        /// A null item returns 0 without touching the cache or the database; otherwise the
        /// database's update count is returned.
        /// </summary>
        public int Update(TModel item) {
            if (item == null) {
                return 0;
            }
            if (cacheEnabled) {
                modelCache[item.ID] = item;
            }
            return database.Update<TEntity>(mapToEntity(item));
        }
        /// <summary>
        /// Always queries the database, bypassing the cache and the cleanup of flagged rows.
        /// </summary>
        public IEnumerable<TEntity> SelectEntity(Expression<Func<TEntity, bool>> queryDelegate, int limit = int.MaxValue) {
            return database.Query<TEntity>(queryDelegate, limit, false).ToList();
        }
        /// <summary>
        /// Answers from the cache while it is enabled, else from the database; records dropped as
        /// corrupt are left out.
        /// </summary>
        public IEnumerable<TModel> Select(Expression<Func<TEntity, bool>> queryDelegate, int limit = int.MaxValue, bool ignoreLogger = false) {
            if (cacheEnabled) {
                List<TModel> cached = QueryCache(queryDelegate, limit).ToList();
                LogPrivacy(Tag, $"Select {typeof(TModel).Name} from cache: {cached.Count}", ignoreLogger);
                return cached;
            }
            // Flagged models are deleted while the list is built and left out of it.
            List<TModel> models = SelectEntity(queryDelegate, limit).Select(new Func<TEntity, TModel>(mapToModel)).Where(model => model != null && !CleanUpIfNeeded(model)).ToList();
            LogPrivacy(Tag, $"Select {typeof(TModel).Name} from database: {models.Count}", ignoreLogger);
            return models;
        }
        private void LogPrivacy(string tag, string message, bool skip = false) {
            if (!skip) {
                Cyteno.Core.Services.Log.Privacy(tag, message);
            }
        }
        /// <summary>
        /// Loads everything first so the cache is complete, then tests each cached model mapped
        /// back to an entity; the limit applies after filtering, in the dictionary's undefined
        /// order, so a limit of 2 over 5 matches returns any 2 of them.
        /// </summary>
        private IEnumerable<TModel> QueryCache(Expression<Func<TEntity, bool>> queryDelegate, int limit) {
            if (!allLoaded) {
                GetAll();
            }
            IQueryable<TModel> cachedModels = modelCache.Values.AsQueryable<TModel>();
            return cachedModels.Where(item => queryDelegate.Compile().Invoke(mapToEntity(item))).Take(limit);
        }
    }
}
