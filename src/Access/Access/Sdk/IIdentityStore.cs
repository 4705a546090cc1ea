using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace Access.Sdk
{
    /// <summary>
    /// Generic store for Identity models, keyed by long ID, plus the active user.
    /// </summary>
    public interface IIdentityStore : ISessionService
    {
        User getActiveUser();
        Task setActiveUser(User user, bool isForceSetUniversal = false);
        /// <summary>
        /// T must be a class with a parameterless constructor that implements Identity.
        /// </summary>
        T get<T>(long id) where T : class, Identity, new();
        IList<T> getAll<T>(Func<T, bool> filter = null) where T : class, Identity, new();
        Task<T> set<T>(T model) where T: class, Identity, new();
    }
}
