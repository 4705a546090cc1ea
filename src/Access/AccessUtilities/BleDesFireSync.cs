/*
 * Caches the DESFire credential data used for BLE reader access and serves it to the AuthV2
 * DESFire manager. syncForInstaller downloads and stores data only when online and given a user
 * with a positive ID. syncLocal registers fetchDesfireData as the manager's data getter, so the
 * manager reads the cache when it asks rather than at registration. canAuthV2 requires both the
 * EnableAuthV2 setting and matching cached data.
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
    using com.cyrodor.wallet.authV2.Models;
    using com.cyrodor.wallet.authV2.Services.Contracts;

    public partial class BleDesFireSync : DesFireCache<BleDesFireData>
    {
        /// <summary>
        /// Fetch-and-store is awaited, so this returns after storage finishes and its
        /// failures are logged by the catch here.
        /// </summary>
        public async Task syncForInstaller(User user, IList<BuildingSystem> buildingSystem, CancellationToken cancellationToken = default)
        {
            // Errors from the connectivity check or the fetch are logged here, not rethrown to the
            // caller.
            try
            {
                // Connectivity is checked first, so it runs even when user is null; a null user or
                // an ID of zero or less skips the fetch.
                if (await ConnectivityChecker.CheckInternet(cancellationToken) && user != null && user.ID > 0)
                {
                    await fetchAndStore(user, buildingSystem, cancellationToken);
                }
            }
            catch(Exception ex)
            {
                Log.Exception(TAG, ToString(), ex);
            }
        }

        public async override Task syncLocal()
        {
            try
            {
                // Only the getter is registered here; later cache changes are still seen because
                // the getter reads the cache on each call.
                setBleDataGetter();
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, "syncLocal", ex);
            }
        }

        public bool canAuthV2(Reader reader)
        {
            // The && short-circuits, so the cache is not scanned when AuthV2 is disabled.
            return Configuration.Get().EnableAuthV2 && hasData(reader);
        }

        public bool canAuthV2(BuildingAccess cred)
        {
            return Configuration.Get().EnableAuthV2 && tryCheckingData(cred, -1);
        }

        public bool hasData(Reader reader)
        {
            try
            {
                // A null reader counts as no data.
                if (reader == null)
                {
                    Log.Debug(TAG, "hasData cred is null! reader");
                    return false;
                }

                bool k = false;
                var data = GetAll(null);
                // An entry matches when any of its credential systems lists the reader's id in
                // RelativeIds. For example, reader id 42 matches a system whose RelativeIds are
                // [7, 42].
                k = data.Any(w => w.CredentialSystems.Any(c => c.RelativeIds.Contains(reader.CardSystemIdFromSerial)));
                Log.Debug(TAG, $"reader hasData {data.Count} {reader.CardSystemIdFromSerial} has {k}");

                return k;
            }catch(Exception ex)
            {
                Log.Debug(TAG, $"hasData error has use local {ex}");
                return false;
            }
        }

        public void setBleDataGetter()
        {
            Log.Debug(TAG, $"setBleDataGetter");
            // The method group is passed, so the manager calls fetchDesfireData itself on each
            // lookup.
            AuthEngineRegistry.get<IAuthV2DesfireManager>().setBleDesfireDataGetter(fetchDesfireData);
        }

        /// <summary>
        /// The reader asks by its card-system id; the answer is the first application and
        /// verification key of the first credential of the cached credential system that lists
        /// that id, or null when none does.
        /// </summary>
        BleDESFireDataWrapper fetchDesfireData(long cardSystemId)
        {
            // Scans all cached entries in the order GetAll returns them and takes the first
            // credential from any matching system.
            var credential = GetAll(null)
                .SelectMany(data => data.CredentialSystems)
                .Where(system => system.RelativeIds.Contains(cardSystemId))
                .SelectMany(system => system.Credentials)
                .FirstOrDefault();
            var application = credential?.Keysets.SelectMany(keyset => keyset.Applications).FirstOrDefault();
            var key = application?.VerificationKey.FirstOrDefault();
            // A null key covers all three gaps: no matching credential, no application in its
            // keysets, or no verification key.
            if (key == null)
            {
                Log.Debug(TAG, $"fetchDesfireData no data for {cardSystemId}");
                return null;
            }
            return new BleDESFireDataWrapper
            {
                appId = application.ApplicationId,
                credentialId = credential.Id,
                verifyKeyNum = (int)key.KeyNumber,
                verifyKeyValue = key.Value
            };
        }
    }
}
