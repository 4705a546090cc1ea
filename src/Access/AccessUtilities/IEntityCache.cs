/*
 * Cache over a database entity type and its model type, keyed by long id. Models go in and come
 * out, while entity-level selects and deletes take LINQ expression predicates over TEntity. Both
 * type parameters need parameterless constructors, so instances can be created generically.
 */
using System;
using System.Collections.Generic;
using com.cyrodor.Access.DB.Entity;
using System.Linq.Expressions;
using com.cyrodor.Access.Models;

namespace AccessUtilities
{
    public interface IEntityCache<TModel, TEntity> where TModel : Identity, new() where TEntity : com.cyrodor.Access.DB.Entity.BaseEntity, new()
    {
        void setCache(IEnumerable<TModel> models);
        void Add(TModel item);
        int AddAll(IEnumerable<TModel> items);
        TModel Get(long id);

        TEntity GetEntity(long id);

        bool ExistedInCache(long id);
        void Delete(long id);   
        int DeleteAll();
        int Update(TModel item);
        IEnumerable<TModel> GetAll();
        void EnableCache(bool enable = true);
        void ClearCache();
        /// <summary>
        /// limit defaults to int.MaxValue, which in practice means no cap.
        /// </summary>
        IEnumerable<TEntity> SelectEntity(Expression<Func<TEntity, bool>> queryDelegate, int limit = int.MaxValue);
        void Delete(Expression<Func<TEntity, bool>> queryDelegate);
        IEnumerable<TModel> Select(Expression<Func<TEntity, bool>> queryDelegate, int limit = int.MaxValue, bool ignoreLogger = false);
    }
}
