using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// One repository of UnitOfWork, for a record type no manager keeps: the type's ObjectStore
    /// (records kept as JSON under their type name and id in LocalDatabase), with the
    /// condition-based reads and deletes the callers use.
    /// </summary>
    public class UnitOfWorkRepository<T> where T : class, Identity
    {
        protected readonly ObjectStore<T> iStore = new ObjectStore<T>();

        public virtual Task<IList<T>> GetAllAsync(Func<T, bool> condition = null)
        {
            return iStore.ListAsync(condition);
        }

        public virtual Task<T> GetAsync(long id)
        {
            return iStore.GetAsync(id);
        }

        /// <summary>
        /// The stored record whose id is key; null when there is none or key is no id.
        /// </summary>
        public virtual T CacheGet(string key)
        {
            long id;
            return long.TryParse(key, out id) ? iStore.Get(id) : null;
        }

        public virtual Task<T> Set(T instance)
        {
            return iStore.SetAsync(instance);
        }

        public virtual Task<T> DeleteAsync(long id)
        {
            return iStore.DeleteAsync(id);
        }

        /// <summary>
        /// Deletes every stored record that meets the condition.
        /// </summary>
        public virtual Task DeleteAsync(Func<T, bool> condition)
        {
            return iStore.DeleteAllAsync(m => m != null && condition(m));
        }
    }

    /// <summary>
    /// A repository of UnitOfWork for a record type a manager keeps: every call hands on to that
    /// manager (taken from ManagerRegistry when first used), so its cache and hooks stay in step.
    /// </summary>
    public class ManagerRepository<TModel, TStore> : UnitOfWorkRepository<TModel>
        where TModel : class, Identity
        where TStore : ObjectStore<TModel>, new()
    {
        private readonly Func<BaseGenericManager<TModel, TStore>> iManager;

        public ManagerRepository(Func<BaseGenericManager<TModel, TStore>> manager)
        {
            iManager = manager;
        }

        public override Task<IList<TModel>> GetAllAsync(Func<TModel, bool> condition = null)
        {
            return iManager().GetAllAsync(condition);
        }

        public override Task<TModel> GetAsync(long id)
        {
            return iManager().GetAsync(id);
        }

        /// <summary>
        /// The manager's cached record, else its stored one.
        /// </summary>
        public override TModel CacheGet(string key)
        {
            long id;
            return iManager().CacheGet(key) ?? (long.TryParse(key, out id) ? iManager().Get(id) : null);
        }

        public override Task<TModel> Set(TModel instance)
        {
            return iManager().Set(instance);
        }

        public override Task<TModel> DeleteAsync(long id)
        {
            return iManager().DeleteAsync(id);
        }

        public override Task DeleteAsync(Func<TModel, bool> condition)
        {
            return iManager().DeleteAllAsync(condition);
        }
    }
}
