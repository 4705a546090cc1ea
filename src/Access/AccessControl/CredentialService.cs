/*
 * Serves building-access credentials and the wallet operations around them through one shared
 * instance. Remote work goes to walletClient: most calls run inside RunInSession, which hands the
 * delegate a token `ct`, while callback-style wallet calls are turned into tasks by
 * ErrorCodeMapper.asAsync and their JSON is parsed by ParseAndInvoke. Reads and writes of single
 * credentials go straight to identityStore with no session. getCredentialsByUser builds on
 * getCredentials: it filters and sorts the list, groups it by building system, and attaches each
 * group's building system along with its card format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using Access.StringResources;
using com.cyrodor.Access.Heper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.sdk.lib;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using User = com.cyrodor.Access.Models.User;
using LicenseStatus = com.cyrodor.Access.Models.LicenseStatus;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using com.cyrodor.wallet.core.Services.Implementations;

namespace AccessControl
{
    partial class CredentialService : CancellableSessionBase, IBuildingAccessService, ISessionService
    {
        /// <summary>
        /// Created on the first call to instance() and returned by every later call.
        /// </summary>
        private static CredentialService current;
        private readonly WalletClient walletClient;
        private readonly IIdentityStore orientationHelper;
        private readonly IIdentityStore identityStore;

        public static IBuildingAccessService instance()
        {
            if (current == null) current = new CredentialService();
            return current;
        }

        /// <summary>
        /// Resolves its collaborators once. orientationHelper serves the building-system lookups in
        /// getCredentialsByUser, and identityStore serves the credential reads and writes.
        /// </summary>
        public CredentialService()
        {
            walletClient = WalletClient.GetInstance();
            orientationHelper = DatabaseImpl.instance();
            identityStore = ServiceLocator.get<IIdentityStore>();
        }

        public async Task<IEnumerable<Grouping<long, BuildingAccess>>> getCredentialsByUser(User user, bool local = true)
        {
            // The cached path is taken only when local is true and no user is given. A given user,
            // or local set to false, fetches for that user with cache off.
            var repoCreds = local && user == null
                ? await getCredentials(null, true)
                : await getCredentials(user, false);

            // Keeps only credentials that have a building system ID of zero or more, are visible
            // and belong to the given user, nearest reader first. A null user skips the user
            // check, matching the local branch above that accepts null.
            var credentials = repoCreds.Where(x => x.CardSystem.BuildingSystemID > -1
                                                   && x.Visible && (user == null || x.UserID == user.ID))
                .OrderBy(x => x.AccessibilityReaderNearestDistance)
                .ToList();
            // Card formats are fetched in one call for the distinct building system IDs, so
            // several credentials sharing an ID cause a single lookup.
            var dicCardFormat = await WalletClient.GetInstance()
                .getCardFormatDictionary(credentials.Select(x => x.CardSystem.BuildingSystemID)
                    .Distinct().ToList());

            // Example: sorted credentials with building IDs 7, 3, 7 give group 7 (two items) and
            // group 3 (one item). Groups keep the order in which their keys first appear, so the
            // group holding the nearest credential comes first.
            var gCreds = (from c in credentials
                group c by c.CardSystem.BuildingSystemID into g
                select new Grouping<long, BuildingAccess>(g.Key, g)).ToArray();

            foreach (var grouping in gCreds)
            {
                // Only the first credential of each group, which is its nearest, gets
                // BuildingServer assigned below; the others keep whatever they had.
                var credential = grouping.FirstOrDefault();
                if (credential == null) continue;

                BuildingSystem b;
                // A building system already attached to the credential is reused; otherwise it is
                // loaded from orientationHelper by the group's building system ID.
                if (credential.BuildingServer is BuildingSystem system)
                    b = system;
                else
                    b = orientationHelper
                        .get<BuildingSystem>(credential.CardSystem.BuildingSystemID);

                // CardFormat is set only when the dictionary has an entry for this system's ID; a
                // system without one keeps its current format.
                if (dicCardFormat.ContainsKey(b?.ID ?? -1L))
                {
                    b.CardFormat = dicCardFormat[b?.ID ?? -1L];
                }

                credential.BuildingServer = b;
            }

            return gCreds;
        }

        /// <summary>
        /// Runs the wallet fetch in session 0, passing a null user straight through. cache appears
        /// only in the log line.
        /// </summary>
        public async Task<IList<BuildingAccess>> getCredentials(User user = null,
            bool cache = false, bool isFirstTimeLoad = false)
        {
            return await RunInSession(async (ct) =>
            {
                try
                {
                    Log.Debug(LazyStringTable.Text34(),
                        string.Empty + (user?.UserName ?? LazyStringTable.Text29()) + string.Empty + cache);

                    var credentials = await walletClient.GetCredentials(user);
                    return credentials.ToList();
                }
                catch (Exception e)
                {
                    // The message is logged and the exception is rethrown, so callers still see
                    // the failure.
                    Log.Debug(LazyStringTable.Text34(), string.Empty + e.Message);
                    throw e;
                }
                finally
                {
                    // Being in finally, the preloading signal fires whether the fetch succeeded or
                    // threw, so a failed first load still ends preloading.
                    if (isFirstTimeLoad)
                    {
                        ExternalSDK.onPreLoadingCompleted();
                    }
                }
            }, 0);
        }

        public async Task<IList<BuildingAccess>> getAll()
        {
            // LoadAll reads every BuildingAccess from identityStore and reports it through the
            // callback with no error; asAsync turns that callback into the returned task.
            return await ErrorCodeMapper.asAsync<IList<BuildingAccess>>(LoadAll);
        }

        private async void LoadAll(Action<IList<BuildingAccess>, ErrorDetail> callback)
        {
            IList<BuildingAccess> credentials = identityStore.getAll<BuildingAccess>(null);
            callback?.Invoke(credentials.ToList(), null);
        }

        public async Task<ExportedCredential> exportCredentialToExternalWallet(long credentialId, long userId)
        {
            return await ErrorCodeMapper.asAsync<ExportedCredential>(callback =>
                {
                    // The wallet reports the result as JSON through a callback. ParseAndInvoke
                    // turns that JSON into either the exported credential or an error for the
                    // awaiting task.
                    walletClient.ExportCredentialToExternalWallet(credentialId, userId, json =>
                    {
                        Cyteno.Core.Services.Log.Debug(LazyStringTable.Text34(), LazyStringTable.Text35() + json);
                        ParseAndInvoke<ExportedCredential>(callback, json);
                    });
                }
            );
        }

        /// <summary>
        /// The parser yields a result and an error. A non-null error wins, and the callback gets
        /// default(T) with it; otherwise it gets the result with a null error. A null callback is
        /// ignored.
        /// </summary>
        private void ParseAndInvoke<T>(Action<T, ErrorDetail> callback, string json)
        {
            (T result, ErrorDetail error) = JsonParser.parseData<T>(json);

            if (error != null) callback?.Invoke(default, error);
            else callback?.Invoke(result, null);
        }

        //This function is used to accept the License Agreement from the user
        public async Task<bool> approveLicenseAgreement(long userId, long licenseAgreementKey, LicenseStatus status,
            CancellationToken cancellationToken = default)
        {
            return await RunInSession(async (ct) =>
            {
                var errorCode = await walletClient.A(licenseAgreementKey, userId, status);
                Log.Debug(LazyStringTable.Text34(), string.Format(LazyStringTable.Text43(), errorCode));
                // Only SUCCESS gives true. Any other code is logged and returns false rather than
                // throwing.
                return errorCode == SWDKErrorCode.SUCCESS ? true : false;
            }, default);
        }

        //This function is used to retrieve the license agreement for a building access
        public async Task<LicenseAgreement> retrieveLicenseAgreementForBuildingAccess(long buildingAccessKey,
            long userId = -1, CancellationToken cancellationToken = default)
        {
            // Returns the wallet's agreement unchanged; userId is -1 when the caller gives none.
            return await RunInSession(async (ct) =>
            {
                return await walletClient.A(buildingAccessKey, userId);
            }, default);
        }

        public async Task<AppleAccessData> getAppleAccessData(string serialNumber,
            CancellationToken cancellationToken = default)
        {
            return await ErrorCodeMapper.asAsync<AppleAccessData>((callback) =>
            {
                // Here the caller's cancellationToken goes straight to the wallet call rather than
                // through a session.
                walletClient.GetAppleAccessData(
                    serialNumber,
                    json =>
                    {
                        Log.Debug(LazyStringTable.Text34(), LazyStringTable.Text36() + json);
                        ParseAndInvoke<AppleAccessData>(callback, json);
                    }, cancellationToken
                );
            });
        }

        public async Task<bool> enableAutoAuthentication(long credentialId, bool enabled)
        {
            return await RunInSession(async (ct) =>
            {
                // Same rule as license approval: only SUCCESS counts, and other codes are logged
                // and yield false.
                var errorCode = await walletClient.EnableAutoAuthentication(credentialId, enabled);
                Log.Debug(LazyStringTable.Text34(), string.Format(LazyStringTable.Text43(), errorCode));
                return errorCode == SWDKErrorCode.SUCCESS;
            }, default);
        }

        public BuildingAccess getCredential(long credentialId)
        {
            // Reads and writes of single credentials are synchronous local store calls with no
            // session.
            return identityStore.get<BuildingAccess>(credentialId);
        }

        public void setCredential(BuildingAccess credential)
        {
            identityStore.set<BuildingAccess>(credential);
        }

        public async Task<SelfEnrollInfo> enrollment(Reader reader, string coreUuid, string sensorSerialNumber,
            long cardSystemId, Func<SelfEnrollStep, Task<bool>> stepAction, ulong sessionID = 0)
        {
            // The session's token ct and the caller's stepAction are both handed to Enroll.
            // sessionID picks the session and defaults to 0.
            return await RunInSession(async (ct) => await walletClient.Enroll(reader, coreUuid, sensorSerialNumber,
                    cardSystemId, stepAction, ct), sessionID);
        }

        public async Task<BuildingAccess> syncData(User user, BuildingAccess ba, ulong sessionID = 0)
        {
            // The sync calls pass sessionID to RunInSession but do not forward its token ct to the
            // wallet.
            return await RunInSession(async (ct) => await walletClient.SyncData(user, ba), sessionID);
        }

        public async Task<BuildingSystem> Sync(long id, User user = null, ulong sessionID = 0)
        {
            return await RunInSession(async (ct) => await walletClient.Sync(id, user), sessionID);
        }

        public async Task<IList<BuildingAccess>> syncAll(bool useLocal = true, ulong sessionID = 0)
        {
            return await RunInSession(async (ct) => await walletClient.SyncAll(useLocal), sessionID);
        }
    }
}
