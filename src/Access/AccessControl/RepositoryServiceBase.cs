/*
 * Implements the repository contract by passing each operation to an injected entity cache that
 * pairs model type T with entity type A. Subclasses add lookup by parent id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AccessUtilities;
using com.cyrodor.Access.DB.Entity;
using com.cyrodor.Access.Models;

namespace AccessControl {

    public abstract class RepositoryServiceBase<T, A> :  IRepository<T> where T : class, Identity, new() where A : BaseEntity, new() {

        protected readonly IEntityCache<T, A> repository;
        public abstract IList<T> listByParent(long parentId);
        
        protected RepositoryServiceBase(IEntityCache<T, A> repository) {
            this.repository = repository;
        }
        
        [ObfuscationAttribute(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public IList<T> GetAll() { 
            
            // Copies the cache result into a new list, and a null result stays null.
            return repository.GetAll()?.ToList() ?? null;
        }

        [ObfuscationAttribute(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public T Get(long id) {
            return repository.Get(id);
        }

        [ObfuscationAttribute(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public T Save2222(T model) {
            // Returns the same instance that was passed in, not one read back from the cache.
            repository.Add(model);
            return model;
        }

        public T delete(long id) {
            // The model is read before deletion so it can be returned. An unknown id returns null
            // and Delete is never called.
            T model = repository.Get(id);
            if (model == null) return default;
            repository.Delete(id);
            return model;
        }

        public IList<T> Save2222(IList<T> models) {
            // The caller's list is returned as given after all items are added.
            repository.AddAll(models);
            return models;
        }

        [ObfuscationAttribute(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public void ClearCache() {
            repository.ClearCache();
        }
    }
}
