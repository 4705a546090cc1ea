/*
 * Keeps the DESFire credential cache in step with the server and the user database, and hands the
 * valid credentials to NFC card emulation. syncByCredential does nothing on the LOCAL platform.
 * Otherwise it needs internet and a user with a positive ID, then runs the base sync followed by
 * syncLocal. syncLocal clears the cache when there are no users or no building accesses, then
 * pushes the current credentials.
 */
namespace AccessUtilities
{
    using global::Platform;
    using Cyteno.Core.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using com.cyrodor.Access.Models;

    public partial class DesFireSync : DesFireCache<DesFireData>
    {
        public async Task syncByCredential(User user, IList<BuildingAccess> credentials, CancellationToken cancellationToken)
        {
            // nameof yields the string "LOCAL", which is compared with the runtime platform name.
            if (Xamarin.Forms.Device.RuntimePlatform == nameof(Configuration.LOCAL))
                return;

            if (await ConnectivityChecker.CheckInternet(cancellationToken) && user != null && user.ID > 0)
            { 
                await base.syncByCredential(user, credentials, cancellationToken);

                // This runs after the base sync, so the emulation receives the data just stored.
                await syncLocal();
            }
        }

        public async override Task syncLocal()
        {
            // Cleanup runs before the refresh, so after a wipe an empty list is handed to the
            // emulation.
            await verifyUserInDbAndKeep();
            await refreshCredentials();

            Log.Privacy(TAG, "syncLocal");
        }

        async Task verifyUserInDbAndKeep()
        {
            var cred = ManagerRegistry.Users.GetAll(null);

            if (cred == null || cred.Count == 0)
            {
                Log.Debug(TAG, "verifyUserInDbAndKeep - DM USER DB...");
                await DeleteAllAsync();
                return;
            }
            else if (ManagerRegistry.BuildingAccesses.GetAll(null).Select(k => k.ID).Count() == 0)
            {
                Log.Debug(TAG, "verifyUserInDbAndKeep - DM USER DB...");
                await DeleteAllAsync();
                return;
            }
        }

        public async Task deleteByUser(User user)
        {
            // The delete cannot be cancelled; it removes entries whose credential UserID equals
            // the user's ID.
            await deleteByCredential(System.Threading.CancellationToken.None, (cred) => cred.UserID == user.ID);
        }

        public async Task enableHceAutoAuthenticate()
        {
            await refreshCredentials();
        }

        DesFireData getValidCredential(DesFireData data)
        {
            return getValidCredential(data, true);
        }

        /// <summary>
        /// Hands the valid credentials of the stored data to the NFC card emulation; each entry is
        /// validated on a copy, so the stored data keeps all its credentials.
        /// </summary>
        Task refreshCredentials()
        {
            var hceData = GetAll()
                .Select(data => getValidCredential(DesFireData.fromJson<DesFireData>(data.toJson())))
                .Where(data => data.CredentialSystems.Any(system => system.Credentials.Length > 0))
                .Select(data => data.toJson())
                .ToList();
            AuthEngineRegistry.get<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2DesfireManager>().setHceDesfireData(hceData);
            // The work is synchronous; the returned task is already complete.
            return Task.CompletedTask;
        }
    }
}
