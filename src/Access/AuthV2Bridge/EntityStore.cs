/*
 * Implements LocalDatabase entirely in memory. Entities are grouped in one dictionary per type,
 * keyed by the type's short Name. Within each group they are keyed by Id.ToString(). Types that
 * share a Name in different namespaces share a group. initDBConnection replaces the whole store,
 * dropping every entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AccessControl;
using com.cyrodor.Access.DB.Entity;
using Messages;
using Cyteno.Core.Services;

namespace AuthV2Bridge
{
    public class EntityStore : LocalDatabase
    {
        /// <summary>
        /// The outer key is typeof(T).Name and the inner key is the entity Id as text.
        /// </summary>
        protected IDictionary<string, IDictionary<string, BaseEntity>> entitiesByType = new Dictionary<string, IDictionary<string, BaseEntity>>();

        /// <summary>
        /// Returns the number of entities removed for T. It returns 0 when T has no group or when
        /// clearing throws, in which case the exception message is logged.
        /// </summary>
        protected override int doClear<T>()
        {
            try
            {
                var key = typeof(T).Name;
                if (this.entitiesByType.TryGetValue(key, out var value))
                {
                    int output = value.Count;
                    value.Clear();
                    return output;
                }
            }
            catch (Exception e)
            {
                Log.Privacy(LogMessages.Logger(), LogMessages.ErrorLocalDb() + e.Message);
            }

            return 0;
        }

        protected override void doClearAll()
        {
            this.entitiesByType.Clear();
        }

        /// <summary>
        /// A missing type or id is ignored. The result is 0 whether or not anything was removed.
        /// </summary>
        protected override int doDelete<T>(string id)
        {
            var key = typeof(T).Name;
            if (this.entitiesByType.TryGetValue(key, out var value))
            {
                value.Remove(id);
            }
            return 0;
        }

        protected override int doDelete<T>(Expression<Func<T, bool>> queryDelegate)
        {
            return 0;
        }

        protected override T doGet<T>(string id)
        {
            var key = typeof(T).Name;
            BaseEntity resource = null;
            // Returns null when the type group or the id is missing, or when the stored entity is
            // not a T.
            if (this.entitiesByType.TryGetValue(key, out var dict) && dict.TryGetValue(id, out resource))
            {
                return resource as T;
            }
            return null;
        }

        protected override IEnumerable<T> doQuery<T>(Expression<Func<T, bool>> queryConditions = null, int limit = Int32.MaxValue, bool decrypt = true)
        {
            if (!this.entitiesByType.TryGetValue(typeof(T).Name, out var entities))
            {
                return Enumerable.Empty<T>();
            }
            // Null conditions match every entity. Otherwise the expression is recompiled for each
            // entity checked. The query is lazy, so results reflect the store at enumeration time.
            // Changing that group during enumeration throws. The decrypt flag is not read.
            var input = entities.Values.Cast<T>().Where(p => queryConditions == null ? true : (queryConditions.Compile()?.Invoke(p) ?? true));
            return input.Take(limit);
        }

        protected override int doInsert<T>(T item)
        {
            var key = typeof(T).Name;
            // A type's group is created on its first insert.
            if (!this.entitiesByType.TryGetValue(key, out var itemCollection))
            {
                itemCollection = new Dictionary<string, BaseEntity>();
                this.entitiesByType.Add(key, itemCollection);
            }

            // Inserting an entity with an Id already present replaces the stored one. For example,
            // inserting Id 7 twice leaves a single entry under "7".
            var itemkey = item.Id.ToString();
            if (itemCollection.ContainsKey(itemkey))
            {
                itemCollection[itemkey] = item;
            }
            else
            {
                itemCollection.Add(itemkey, item);
            }

            return 0;
        }

        protected override void initDBConnection()
        {
            this.entitiesByType = new Dictionary<string, IDictionary<string, BaseEntity>>();
        }
    }
}
