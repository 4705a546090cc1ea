/*
 * Defines a generic repository over Identity models: get all or by id, save one or many, delete,
 * and clear the cache.
 */
using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace AccessControl {
    public interface IRepository<T> : IBaseService where T: Identity, new() {
        IList<T> GetAll();

        T Get(long id);

        T Save2222(T model);

        T delete(long id);

        IList<T> Save2222(IList<T> models);
    }
    public interface IBaseService{
        void ClearCache();
    }
}
