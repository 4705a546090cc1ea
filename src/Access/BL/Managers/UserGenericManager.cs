/*
 * Deletes and lists records owned by a user, keyed by the user's ID. The one-parameter class fixes
 * the store type to ChildStore of the model. For deletion, a model type marked as migrated with a
 * v2 delegate present has its records listed through that delegate and deleted one by one; any
 * other type is deleted through the store by parent ID.
 */
using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.Models;
using System.Threading.Tasks;

namespace com.cyrodor.Access.BL.Managers
{
    public class UserGenericManager<T> : UserGenericManager<T, ChildStore<T>> where T : UserIdentity, new()
    {
        public UserGenericManager()
        {
        }
    }

    public class UserGenericManager<TModel, TStore> : BaseParentGenericManager<TModel, TStore>
        where TModel : UserIdentity, new() where TStore : ChildStore<TModel>, new()
    {
        protected UserGenericManager()
        {
            // to prevent new instances
        }

        public void DeleteByUser(long userID)
        {
            // Both conditions must hold, so a migrated type with no delegate still falls back to
            // the store delete.
            if (JsonExtensions.isMigratedToDBv2(typeof(TModel)) && managerV2Delegate != null)
            {
                foreach (TModel obj in managerV2Delegate.listByParent(userID))
                {
                    doDelete(obj.ID);
                }
                // Returning here skips the store-level delete.
                return;
            }
            Stores.DeleteByParent(userID);
        }

        public Task DeleteByUserAsync(long userID)
        {
            // Runs the synchronous delete on a thread-pool thread, and any exception surfaces
            // through the returned task.
            return Task.Run(() => DeleteByUser(userID));
        }

        public string[] ListAllIds(long userId)
        {
            return Stores.ListAllIdsByParent(userId);
        }
    }
}
