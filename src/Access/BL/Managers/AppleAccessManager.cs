/*
 * Passes Apple-pass queries through to the metric store of the main client, reached on each call
 * via ClientRegistry.GetOrRegisterMain(). Neither method adds logic of its own.
 */
using System;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    public class AppleAccessManager : GenericManager<AppleAccess>
    {
        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<AppleAccess>> fetchByApplePass(User user, PagingFilter pagingFilter, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var cardAccesses = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetMetricStore().getByApplePass(user, pagingFilter, cancellationToken);
            return cardAccesses;
        }

        public async System.Threading.Tasks.Task<Boolean> revokeDeviceWithApplePass(User user, string deviceUdid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The store decides paging and the meaning of the returned flag; cancellationToken is
            // handed on untouched.
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetMetricStore().revokeDeviceWithApplePass(user, deviceUdid, cancellationToken);
        }
    }
}
