/*
 * Exposes an identity store whose operations each ask getDb<T> for a method and target by name,
 * then call that method through reflection. When no method comes back, the null-conditional call
 * yields null. Results cast with as become null on a type mismatch, while Task results use a
 * direct cast, so a non-Task return value throws InvalidCastException.
 */
using com.cyrodor.Access.Models;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using File = System.IO.File;
using Access.Sdk;

namespace com.cyrodor.wallet.core.Services.Implementations
{
    public partial class DatabaseImpl : CancellableSessionBase, IIdentityStore, ISessionService
    {
        private static DatabaseImpl instanceInstance;

        public static IIdentityStore instance()
        {
            return instanceInstance ?? (instanceInstance = new DatabaseImpl());
        }

        [Obfuscation(Feature = "stringencryption", Exclude = true, ApplyToMembers = true)]
        public User getActiveUser()
        {
            var (db, userInstance) = getDb<User>("GetActiveUser");
            // The single argument passed is false; a result that is not a User becomes null.
            return db?.Invoke(userInstance, new object[] { false }) as User;
        }

        [Obfuscation(Feature = "stringencryption", Exclude = true, ApplyToMembers = true)]
        public Task setActiveUser(User user, bool isForceSetUniversal = false)
        {
            var (db, userInstance) = getDb<User>("SetActiveUser");
            // Casting a null result to Task gives null, which is returned as is.
            return (Task)db?.Invoke(userInstance, new object[] { user, isForceSetUniversal });
        }

        [Obfuscation(Feature = "stringencryption", Exclude = true, ApplyToMembers = true)]
        T IIdentityStore.get<T>(long id)
        {
            var (method, instance) = getDb<T>("Get");
            // The explicit interface implementation is reachable only through an IIdentityStore
            // reference.
            return method?.Invoke(instance, new object[] { id }) as T;
        }

        [Obfuscation(Feature = "stringencryption", Exclude = true, ApplyToMembers = true)]
        IList<T> IIdentityStore.getAll<T>(Func<T, bool> filter)
        {
            var (method, instance) = getDb<T>("GetAll");
            // The filter delegate is passed through unchanged to the resolved method.
            return method?.Invoke(instance, new object[] { filter }) as IList<T>;
        }

        [Obfuscation(Feature = "stringencryption", Exclude = true, ApplyToMembers = true)]
        Task<T> IIdentityStore.set<T>(T model)
        {
            var (method, instance) = getDb<T>("Set");
            // The direct cast requires the resolved method to return Task<T>.
            return (Task<T>)method?.Invoke(instance, new object[] { model });
        }
    }
}
