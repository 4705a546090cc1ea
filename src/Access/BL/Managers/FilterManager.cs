/*
 * Keeps per-user saved filters through the base manager, plus an in-memory record of the filter
 * last used for each filter type. The last-filter methods only touch the dictionary and never the
 * stored filters. AddByUser and UpdateByUser share one path: they stamp the owning user and, for a
 * default filter, first clear the default flag on that user's stored filters of the same type.
 * Lookups and bulk deletes match on the exact runtime type, so a subclass instance is not returned
 * when asking for its base type.
 */
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace com.cyrodor.Access.BL.Managers
{
    public class FilterManager : GenericManager<IFilterInfo>
    {
        /// <summary>
        /// Keyed by filter type; this state lives only as long as the manager instance.
        /// </summary>
        private IDictionary<Type, IFilterInfo> iLastFilterDict = new Dictionary<Type, IFilterInfo>();

        public void SetLastFilter(Type type, IFilterInfo filterInfo)
        {
            // A null filter is ignored, so it never overwrites or removes an existing entry.
            if (filterInfo != null)
            {
                if (iLastFilterDict.ContainsKey(type))
                {
                    iLastFilterDict[type] = filterInfo;
                }
                else
                {
                    iLastFilterDict.Add(type, filterInfo);
                }
            }
        }

        public void DeleteAllLastFilter()
        {
            iLastFilterDict.Clear();
        }

        public bool DeleteLastFilter(Type type)
        {
            // Returns false when no entry exists for the type.
            return iLastFilterDict.ContainsKey(type) && iLastFilterDict.Remove(type);
        }

        public IFilterInfo GetLastFilter(Type type)
        {
            if (iLastFilterDict.ContainsKey(type)) { return iLastFilterDict[type]; }
            return null;
        }

        public async Task<IFilterInfo> AddByUser(User LoggedInUser, IFilterInfo data, CancellationToken cancellationToken = default(CancellationToken))
        {
            data.UserID = LoggedInUser.ID;
            // Every stored filter of the same type for this user is saved with IsDefault false,
            // and only then is the new one saved.
            if (data.IsDefault)
            {
                IList<IFilterInfo> fs = await GetAllByUser(LoggedInUser, data.GetType(), default(CancellationToken));
                fs = fs.Select((IFilterInfo s) =>
                {
                    s.IsDefault = false;
                    return s;
                }).ToList();
                await Set(fs);
            }
            // Saved last, so its own IsDefault value is written after the others were cleared.
            return await Set(data);
        }

        public async Task<IFilterInfo> UpdateByUser(User LoggedInUser, IFilterInfo data, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Updates take the same path as adds.
            return await AddByUser(LoggedInUser, data, default(CancellationToken));
        }

        public async Task<IList<IFilterInfo>> GetAllByUser(User LoggedInUser, Type type = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null type means the plain FilterInfo type.
            if ((object)type == null)
                type = typeof(FilterInfo);

            // GetType() equality, not assignability: instances of subclasses of the requested type
            // are left out.
            return await GetAllAsync(con => con.GetType() == type && con.UserID == LoggedInUser.ID);
        }

        public async Task DeleteAllByUser(User LoggedInUser, Type type = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if ((object)type == null)
                type = typeof(FilterInfo);

            // Null entries are skipped before GetType() is called on them.
            await DeleteAllAsync(con => con != null && con.GetType() == type && con.UserID == LoggedInUser.ID);
        }
    }
}
