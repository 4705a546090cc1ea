/*
 * Keeps the locally stored User records in step with the server and with the rest of the local
 * store. SyncAllData is the main path. It loads an account's local users and the server's account
 * record, then checks each user against the server's public-key response: it deletes users the
 * server no longer returns or has not accepted, and updates or creates the rest. It then sets the
 * active user, optionally loads cards, rebuilds the account's 2FA rows, and reconciles building
 * accesses, card systems, readers and access settings. DeleteUser and DeleteDefaultCompany remove
 * an account's dependent rows table by table. The overridden doAfterGet, doBeforeSet and doGetAll
 * hooks adjust each record as it is read or written, and the active user is shared through
 * AppState, with ActivateUserChanged announcing changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Platform;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class UserManager : CompanyGenericManager<User>
    {
        /// <summary>
        /// Log tag passed as the first argument to the Log.Debug and Log.Error calls in this class.
        /// </summary>
        readonly string TAG = "UserManager";

        public UserManager() : base()
        {
        }

        private const int TIME_DIFF = 10800; //3h = 60min * 60s *3h

        /// <summary>
        /// Raised by NotifyActiveUserChanged with a null EventArgs, after SetActiveUser has stored
        /// and activated a user.
        /// </summary>
        public event EventHandler ActivateUserChanged;

        public TaskCompletionSource<bool> SyncAllCompletionTask { get; set; }

        #region validate user
        public async Task<DeviceTimeMismatchException> ValidDate(long userId = -1)
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Stamps the server time on every stored user's DeviceInfo. Users without a DeviceInfo are
        /// skipped. Each changed user is saved through Set, so doBeforeSet keeps its stored token.
        /// </summary>
        private async Task updateServerTime(DateTime serverTime)
        {
            var allUsers = await ManagerRegistry.Users.GetAllAsync(null);
            foreach (var user in allUsers)
            {
                if (user.DeviceInfo != null)
                {
                    user.DeviceInfo.SetTime(serverTime);
                    await Set(user);
                }
            }
        }


        /// <summary>
        /// True only when the user, its DeviceInfo and the DeviceInfo format check all pass. A null
        /// user or a null DeviceInfo returns false instead of throwing.
        /// </summary>
        public bool CheckLiscense(User user)
        {
            return user != null && user.DeviceInfo != null && user.DeviceInfo.CheckFormat();
        }

        /// <summary>
        /// Removes a user and the rows tied to its account in a fixed order: card credentials,
        /// reader groups and readers, card systems, building systems, building accesses, device
        /// info, and the user row last. user.Account must be loaded, because the reader filter
        /// reads Account.CardSystemID.
        /// </summary>
        public async Task DeleteUser(User user, bool refreshNotificationToken = true)
        {
            // The token refresh is fire-and-forget, so it neither delays nor blocks the deletions
            // below.
            if (refreshNotificationToken)
            {
                RefreshNotificationToken();
            }

            Log.Debug(TAG, "start DeleteUser");
            // Loads the whole table and filters it in memory only to learn whether any row
            // matches. The delete call then repeats the same AccountID predicate against the
            // store.
            var relatedCardCredential = (await UnitOfWork.CardCredentials.GetAllAsync()).Where(m => m.AccountID == user.AccountID).ToList();
            if (relatedCardCredential.Count > 0)
            {
                await UnitOfWork.CardCredentials.DeleteAsync(m => m.AccountID == user.AccountID);
                Log.Debug(TAG, "Delete CardCredential");
            }

            var relatedReaders = (await UnitOfWork.Readers.GetAllAsync()).ToList();
            // Keeps only the readers that belong to the account's card system. Every key collected
            // below is therefore that same CardSystemID, repeated once per reader.
            relatedReaders.RemoveAll(m => m.CardSystemID != user.Account.CardSystemID);
            if (relatedReaders.Count > 0)
            {
                var keys = new List<long>();
                keys.AddRange(relatedReaders.Select(ora => ora.CardSystemID));

                // Reader groups are removed before the readers they group, both matched by card
                // system.
                await UnitOfWork.ReaderGroups.DeleteAsync(m => keys.Contains(m.CardSystemID));
                await UnitOfWork.Readers.DeleteAsync(m => keys.Contains(m.CardSystemID));

                Log.Debug(TAG, "Delete Reader");
            }

            var relatedCardSystems = (await UnitOfWork.CardSystems.GetAllAsync()).Where(m => m.AccountID == user.AccountID).ToList();
            if (relatedCardSystems.Count > 0)
            {
                await UnitOfWork.CardSystems.DeleteAsync(m => m.AccountID == user.AccountID);
                Log.Debug(TAG, "Delete Card System");
            }

            var relatedBuildingSystems = (await UnitOfWork.BuildingSystems.GetAllAsync()).Where(m => m.AccountID == user.AccountID).ToList();
            if (relatedBuildingSystems.Count > 0)
            {
                await UnitOfWork.BuildingSystems.DeleteAsync(m => m.AccountID == user.AccountID);
                Log.Debug(TAG, "Delete Building Systems");
            }

            var relatedBuildingAccesses = (await UnitOfWork.BuildingAccess.GetAllAsync()).Where(m => m.AccountID == user.AccountID).ToList();
            if (relatedBuildingAccesses.Count > 0)
            {
                await UnitOfWork.BuildingAccess.DeleteAsync(m => m.AccountID == user.AccountID);
                Log.Debug(TAG, "Delete Building Accesses");
            }

            // Only the first DeviceInfo row whose AccountId matches is deleted.
            var device = (await UnitOfWork.DeviceInfo.GetAllAsync()).FirstOrDefault(ora => ora.AccountId == user.AccountID);
            if (device != null) await UnitOfWork.DeviceInfo.DeleteAsync(device.ID);
            // The user row goes through ManagerRegistry.Users, not UnitOfWork, after all its
            // dependent rows are gone.
            await ManagerRegistry.Users.DeleteAsync(user.ID);

            Log.Debug(TAG, "Delete Done");
        }

        /// <summary>
        /// Runs the remote-notification refresh on the thread pool and discards the task. Any
        /// exception is logged here and never reaches the caller.
        /// </summary>
        public void RefreshNotificationToken()
        {
            Cyteno.Core.Extensions.TaskExtensions.Forget(Task.Run(async () =>
            {
                try
                {
                    NotificationManager.RefreshRemoteNotification();
                }
                catch (Exception e)
                {
                    Log.Error(TAG, "refresh notification token: " + e);
                }
            }));
        }

        /// <summary>
        /// Attaches a lazy CompanyProvider to each loaded user. A positive CompanyID (for example
        /// 15) tries CacheGet("15") first and falls back to Get(15). CompanyID -2 maps to the
        /// system organization. Any other value (0, -1, ...) leaves the provider as the base
        /// returned it.
        /// </summary>
        protected override User doAfterGet(User instance)
        {
            var user = base.doAfterGet(instance);
            if (user.CompanyID > 0)
            {
                user.CompanyProvider = () => ManagerRegistry.Companies.CacheGet(user.CompanyID.ToString())
                                     ?? ManagerRegistry.Companies.Get(user.CompanyID);
            }
            else if (user.CompanyID == -2)
            {
                user.CompanyProvider = () => ManagerRegistry.Companies.GetSystemOrganization();
            }

            return user;
        }

        /// <summary>
        /// Before a user row is deleted, removes that user's access reports, building accesses and
        /// firmwares, keyed by the same id.
        /// </summary>
        protected override void doBeforeDelete(long id)
        {
            ManagerRegistry.AccessReports.DeleteByUser(id);
            ManagerRegistry.BuildingAccesses.DeleteByUser(id);
            ManagerRegistry.Firmwares.DeleteByUser(id);
        }

        /// <summary>
        /// Keeps a stored token when the incoming record has none. For example, if the stored token
        /// is "abc" and the incoming one is empty, the instance is saved with "abc". If neither has
        /// a token, it is saved empty.
        /// </summary>
        protected override void doBeforeSet(User instance)
        {
            if (instance.Token.IsNullOrEmpty())
            {
                User user = Get(instance.ID);
                if (user != null && !user.Token.IsNullOrEmpty())
                {
                    instance.Token = user.Token;
                }
            }
        }

        /// <summary>
        /// Marks the active user's record in the loaded list with IsActive = true and stops at the
        /// first match. The other records keep whatever IsActive value they were loaded with.
        /// </summary>
        protected override IList<User> doGetAll(Func<User, bool> condition = null)
        {
            IList<User> users = base.doGetAll(condition);
            User activeUser = this.GetActiveUser(false);
            if (activeUser != null)
            {
                for (int i = 0, userCount = users.Count; i < userCount; i++)
                {
                    User user = users[i];
                    if (user.ID == activeUser.ID)
                    {
                        user.IsActive = true;
                        break;
                    }
                }
            }

            return users;
        }

        /// <summary>
        /// Runs the synchronous doGetAll on the thread pool, so the async path gets the same
        /// active-user flag.
        /// </summary>
        protected override Task<IList<User>> doGetAllAsync(Func<User, bool> condition = null)
        {
            return Task.Run<IList<User>>(() => doGetAll(condition));
        }

        #endregion

        #region fetch
        /// <summary>
        /// Delegates to SyncAllData for the logged-in user's account, passing userID through
        /// request.id. It returns whatever user SyncAllData resolves, which can be null.
        /// </summary>
        public async Task<User> FetchUser(User loggedInUser, long userID, CancellationToken cancellationToken = default(CancellationToken))
        {
            var request = new CyrodorAccessRequest
            {
                loggedInUser = loggedInUser,
                id = userID
            };
            return await SyncAllData(loggedInUser.AccountID, request.id, cancellationToken);
        }

        /// <summary>
        /// Has two paths. For the logged-in user, it refreshes that user's company, offline limit
        /// and security record. For any other user, it loads the full user for the configured
        /// account and takes the CompanyID from the server's card credential info.
        /// </summary>
        public async Task<User> Fetch(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            Log.Debug(TAG, "onFetch()");
            var userIdLoggedIn = CyrodorAccessApp.Instance.AppState.CurrentUserID;
            // Requires AppState to hold a current user with a loaded Account; otherwise this read
            // throws.
            var accountIdLoggedIn = CyrodorAccessApp.Instance.AppState.CurrentUser.Account.ID;
            var userId = user.ID;

            //if fetch my account
            if (userIdLoggedIn == userId)
            {
                User currentUser = CyrodorAccessApp.Instance.AppState.CurrentUser;
                user.CompanyID = await ManagerRegistry.Users.GetCompanyKeyByUserId(currentUser.ID);

                Company accountCompany = await ManagerRegistry.Companies.GetAsync(user.CompanyID);

                if (accountCompany != null)
                {
                    // The closure returns the company object loaded here, so later reads of the
                    // provider do not query the store again.
                    user.CompanyProvider = () => accountCompany;

                    var resp = await CyrodorApi.Create().ApiAdditionalIteratorFindOne($"companies/key/{accountCompany.ID}").GetObjectAsync<Agent>();

                    CompanyCustom customCompany = null;
                    if (resp != null)
                    {
                        // timeBetweenSync is multiplied by 60 into LimitOffine; for example, 30
                        // becomes 1800.
                        customCompany = new CompanyCustom()
                        {
                            LimitOffine = resp.timeBetweenSync * 60
                        };
                    }

                    if (customCompany != null)
                    {
                        customCompany.Id = accountCompany.ID;
                        // Looks up the security record by the custom company's security user id,
                        // creates or updates it, and links it to the company through SecurityKey.
                        var security = await CyrodorAccessApp.Instance.SecurityManager.CreateOrUpdateAsync(CyrodorAccessApp.Instance.SecurityManager.Get(customCompany.GetSecurityUserId()));
                        accountCompany.Custom = customCompany;
                        accountCompany.SecurityKey = security.ID;
                    }

                    // The company is saved whether or not the agent lookup returned data. Without
                    // data, it is saved without Custom or SecurityKey changes.
                    await ManagerRegistry.Companies.SetCompanyValue(accountCompany);
                }
            }
            else // if fetch another account
            {
                // The lookup uses the configured AccountId, not the passed user's. The result
                // replaces the passed user only when it is non-null.
                var fullUser = await ManagerRegistry.Users.GetUser(new CyrodorAccessRequest
                {
                    accountId = Configuration.Get().AccountId
                });

                if (fullUser != null)
                {
                    user = fullUser;
                }

                // userId was captured before any replacement, so this server lookup always uses
                // the id the caller passed in.
                var cardCredentialInfo = await CyrodorApi.Create().ApiFindOne<CardCredentialInfo>("users", userId, cancellationToken);
                if (cardCredentialInfo != null)
                {
                    user.CompanyID = cardCredentialInfo.Value.CompanyId;
                }
            }

            return user;
        }


        /// <summary>
        /// Builds a minimal User from the configured account and user id and runs Fetch to refresh
        /// the stored company data. The returned user is not used. Nothing happens when no account
        /// is configured.
        /// </summary>
        public async Task FetchAll(CancellationToken cancellationToken = default(CancellationToken))
        {
            var activeUser = Configuration.Get().Account;
            if (activeUser != null)
            {
                User accountUser = new User()
                {
                    AccountID = activeUser.ID,
                    Email = activeUser.Email,
                    ID = Configuration.Get().UserId
                };

                await Fetch(accountUser, cancellationToken);
            }
        }

        public IList<UserWithAccountAndCompanyKey> GetAllBriefInfo()
        {
            return Stores.GetAllUserWithAccountAndCompany();
        }

        /// <summary>
        /// Reconciles one account's local users with the server's AccountFull record and returns
        /// the account's own user as updated here, or null. throwException makes per-user failures
        /// propagate instead of being logged.
        /// </summary>
        public async Task<User> SyncAllData(long accountId, long userID, CancellationToken cancellationToken = default(CancellationToken), bool throwException = false)
        {
            // userId is the account's own local user id. The code treats -1 as meaning that no
            // such user exists locally.
            IList<User> fetchUsers = await ManagerRegistry.Users.GetAllAsync(m => m.AccountID == accountId);
            var userId = await ManagerRegistry.Users.GetUserIDBy(accountId);
            // Every reconciliation step below runs only when this server record is non-null. With
            // no record, the method skips straight to returning updatedUser.
            var resp = await CyrodorApi.Create().ApiFind("accounts", accountId, cancellationToken).GetObjectAsync<AccountFull>();

            // Gates the 2FA rebuild further down. It becomes true when there is no local account
            // user, when the configured account differs from the one being synced, or when the
            // account's own user is updated in the loop.
            bool allUserInThisAreFilled = false;
            User updatedUser = null;
            if (fetchUsers != null)
            {
                var currentAccount = Configuration.Get().Account;
                User currentUser = null;
                if (resp != null)
                {
                    if (userId == -1 || (currentAccount != null && currentAccount.ID != accountId))
                    {
                        allUserInThisAreFilled = true;
                    }

                    if (userId != -1)
                    {
                        // The account user is reloaded with its Account attached, so the loop can
                        // reuse its tokens and treat it as the record for non-positive company
                        // ids.
                        currentUser = await ManagerRegistry.Users.GetAsync(userId);
                        currentUser.Account = await UnitOfWork.Accounts.GetAsync(accountId);
                    }

                    var accountUsers = new List<User>();
                    // Set when a per-user error carries an HTTP code below 200. The loop then
                    // stops and the active-user step is skipped.
                    var pUException = false;
                    // Counts users created here as offline records other than the account's own
                    // user. A count above zero triggers the static data sync.
                    var offlineUsers = 0;
                    foreach (var user in fetchUsers)
                    {
                        // When the account user exists, users of the configured SDK company are
                        // skipped entirely: they are neither updated nor deleted.
                        if (currentUser != null && user.CompanyID == Configuration.Get().SDKCompanyId)
                        {
                            continue;
                        }

                        try
                        {
                            // Picks the wallet credential setting for this user's company. It is
                            // null when the server sent no settings or none match.
                            var acs = resp.WalletCredentialSettings?.FirstOrDefault(ba => ba.CompanyId == user.CompanyID);
                            var userResp = await CyrodorApi.Create().GetPublicKeys(user.CompanyID, acs, null, cancellationToken);
                            if (userResp != null)
                            {
                                // For a positive CompanyID the record is reloaded by id. Otherwise
                                // the account user is used, which is null when none was found, and
                                // that sends the user to the create branch.
                                var userInDb = user.CompanyID > 0 ? await ManagerRegistry.Users.GetAsync(user.ID) : currentUser;
                                if (userInDb != null)
                                {
                                    // Any status other than the exact string "Accepted" removes
                                    // the user through DeleteUser, which also removes its
                                    // account's dependent rows.
                                    if (!userResp.ApprovalStatus.Equals("Accepted"))
                                    {
                                        await ManagerRegistry.Users.DeleteUser(userInDb);
                                        continue;
                                    }

                                    // CompanyID -1 marks a universal user.
                                    userInDb.IsUniversalUser = user.CompanyID == -1;
                                    userInDb.VirtualWalletEcryptionKey = userResp.PublicKeys;
                                    userInDb.ZeroKitId = userResp.ZeroKitId;
                                    // Only the account's own user gets its access token, token and
                                    // cached access server reattached. Its LastSync is then moved
                                    // back two seconds before SetLastSync runs.
                                    if (currentUser != null && currentUser.ID == userInDb.ID)
                                    {
                                        userInDb.SetLogin(currentUser.AccessToken, currentUser.Token, Stores.AccessServer.CacheGet(accountId.ToString()));
                                        userInDb.LastSync = userInDb.LastSync.AddSeconds(-2);
                                        userInDb.SetLastSync();
                                    }

                                    userInDb.AccountID = accountId;
                                    // The offline login detail is derived from the server's
                                    // LastLoggedIn, converted through DateTimeOffset to a
                                    // DateTime.
                                    userInDb.SetLoginOfflineDetail(new DateTimeOffset(resp.LastLoggedIn).DateTime);
                                    await ManagerRegistry.Users.Set(userInDb);
                                    // Only the first record matching the account user id becomes
                                    // updatedUser, and its Account is loaded so callers receive it
                                    // populated.
                                    if (user.ID == userId && updatedUser == null)
                                    {
                                        updatedUser = userInDb;
                                        allUserInThisAreFilled = true;
                                        updatedUser.Account = await UnitOfWork.Accounts.GetAsync(accountId);
                                    }
                                }
                                else
                                {
                                    // There is no local record, so the fetched user is filled from
                                    // the server response and stored as offline. It keeps the
                                    // server's approval status and gets LastLoggedIn as its
                                    // offline expiration.
                                    Company b = await ManagerRegistry.Companies.GetAsync(user.CompanyID);
                                    user.IsUniversalUser = user.CompanyID == -1;
                                    user.AccountID = accountId;
                                    user.Account = await UnitOfWork.Accounts.GetAsync(accountId);
                                    user.Company = b;
                                    user.VirtualWalletEcryptionKey = userResp.PublicKeys;
                                    user.ZeroKitId = userResp.ZeroKitId;
                                    user.IsOffline = true;
                                    user.InvitationStatus = userResp.ApprovalStatus;
                                    user.LoginOfflineExpiration = new DateTimeOffset(resp.LastLoggedIn).DateTime;
                                    user.SetLoginOfflineDetail();
                                    await ManagerRegistry.Users.Set(user);
                                    if (user.ID == userId && updatedUser == null)
                                    {
                                        updatedUser = user;
                                        allUserInThisAreFilled = true;
                                    }
                                    else
                                    {
                                        offlineUsers++;
                                    }
                                }
                            }
                            else
                            {
                                // A null key response means the server no longer returns this
                                // user, so it is deleted locally.
                                await ManagerRegistry.Users.DeleteUser(user);
                            }
                        }
                        catch (Exception e)
                        {
                            Cyteno.Core.Services.Log.Error("Error This is exception " + e.GetMessage());
                            // With throwException set, the exception is rethrown with its original
                            // stack. Otherwise, errors with an HTTP code of 200 or more only skip
                            // this user, and the loop goes on.
                            if (throwException)
                            {
                                throw;
                            }
                            else
                            {
                                if (e.GetHttpErrorCode() < 200)
                                {
                                    pUException = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!pUException)
                    {
                        var thisState = AppState.Get();
                        // When a sign-out is in progress, the state is reset to IDLE and the
                        // method returns early. Active-user setting, 2FA and building-access
                        // reconciliation are all skipped.
                        if (thisState.IsSigningOut())
                        {
                            CyrodorAccessApp.Instance.AppState.ChangeState(AppState.STATE_ENUM.IDLE);
                            Log.Debug("User services is currently processing, skipping sync");
                            return updatedUser;
                        }
                        else
                        {
                            try
                            {
                                // The force flag makes SetActiveUser store and activate
                                // updatedUser whatever its IsUniversalUser value.
                                await SetActiveUser(updatedUser, true);
                                Log.Debug("Set activate Done");

                                // Sync Static Data
                                if (offlineUsers > 0) CyrodorAccessApp.Instance.StaticSyncHelper.Sync();

                                // Cards load only for a resolved user, when the sync has not been
                                // cancelled, and when the app is in its first step or has just
                                // switched account. The state is LOADING_CARD during the load and
                                // IDLE after it.
                                if (updatedUser != null && !cancellationToken.IsCancellationRequested &&
                                    (CyrodorAccessApp.Instance.AppState.IsAppFirstStep() ||
                                    CyrodorAccessApp.Instance.AppState.IsJustSetNewActiveAccount())
                                )
                                {
                                    CyrodorAccessApp.Instance.AppState.ChangeState(AppState.STATE_ENUM.LOADING_CARD);

                                    // Only the BiometricCard wallet type hands credentials to the
                                    // card services.
                                    if (updatedUser.Virtual_Wallet_Type == "BiometricCard")
                                    {
                                        var services = IoCRegister.Resolve<ICardServices>();
                                        var owner = new CredentialOwner(updatedUser.ID, updatedUser.InvitationStatus, updatedUser.ZeroKitId, updatedUser.VirtualWalletEcryptionKey);

                                        BuildingAccess credential = null;
                                        var acs = resp.WalletCredentialSettings.ToList();
                                        // With exactly one credential setting, that credential is
                                        // fetched from the server and the user's own company is
                                        // dropped from the list. For example, a single setting for
                                        // company 7 with the user in company 7 fetches the
                                        // credential and passes an empty list. With settings for
                                        // companies 7 and 9, the credential stays null and both
                                        // settings are passed.
                                        if (acs.Count == 1)
                                        {
                                            credential = await AccessCredentialFactory.FetchFromServer(updatedUser, 0, owner);
                                            acs = acs.Where(ac => ac.CompanyId != updatedUser.CompanyID).ToList();
                                        }

                                        services.AddCards(credential, acs, owner);
                                    }

                                    CyrodorAccessApp.Instance.AppState.ChangeState(AppState.STATE_ENUM.IDLE);
                                }
                            }
                            catch (Exception e)
                            {
                                // Failures in the active-user step are logged and rethrown to the
                                // caller.
                                Cyteno.Core.Services.Log.Error("Set Active User: This is exception " + e.GetMessage());
                                throw e;
                            }
                        }
                    }
                }

                // Rebuilds the account's 2FA rows. All existing rows are deleted, and at most two
                // new ones are stored: the one for updatedUser's company and the one for the MFA
                // identifier organization. Any failure in this block is logged and swallowed, so
                // reconciliation continues.
                if (allUserInThisAreFilled)
                {
                    try
                    {
                        await UnitOfWork.User2fa.DeleteAsync(m => m.AccountID == accountId);
                        var user2FaSettings = new List<User2fa>();
                        if (resp.FederationSettings != null)
                        {
                            resp.FederationSettings.ToList().ForEach(user2faSetting =>
                            {
                                user2FaSettings.Add(new User2fa(accountId, user2faSetting.OrganizationId, user2faSetting.IdpId));
                            });
                        }

                        var listUserTotal = fetchUsers.Count;
                        var user2Fa = user2FaSettings.FirstOrDefault(user2faSetting => user2faSetting.CompanyID == updatedUser.CompanyID);
                        var user2FaMfaIdentifier = user2FaSettings.FirstOrDefault(user2faSetting => user2faSetting.CompanyID == resp.Settings.MfaIdentifierOrganization);

                        // The MFA IdP and the password-login flag are set only when the account
                        // has exactly one local user. A null MfaIdentifierOrganization selects the
                        // default constant. Otherwise the IdP comes from the matching federation
                        // entry, or is null when there is none.
                        if (listUserTotal == 1)
                        {
                            updatedUser.MfaIdentifierOrganizationIdpId = resp.Settings.MfaIdentifierOrganization == null
                                ? GlobalConstant.DefaultMfaIdAndPasswordForUserLogin
                                : user2FaMfaIdentifier?.IdpID;

                            updatedUser.AllowPasswordLogin = resp.AllowPasswordLogin;

                            Log.Debug("listUserTotal: " + listUserTotal + " companyId : " + updatedUser.CompanyID + " mfa :" + updatedUser.MfaIdentifierOrganizationIdpId + " password login : " + updatedUser.AllowPasswordLogin);

                            await ManagerRegistry.Users.Set(updatedUser);
                        }

                        if (user2Fa != null)
                        {
                            await UnitOfWork.User2fa.Set(user2Fa);
                        }

                        if (user2FaMfaIdentifier != null)
                        {
                            await UnitOfWork.User2fa.Set(user2FaMfaIdentifier);
                        }
                    }
                    catch (Exception ee)
                    {
                        Log.Error("This is exception from fed setting ");
                    }
                }

                if (resp == null) return updatedUser;

                // accountIDs holds the BuildingSystemID of each server building access. Each one
                // is fetched with its own sequential request.
                var accountIDs = resp.BuildingAccesses.Select(ba => ba.BuildingSystemID);
                var buildingSystemFetch = new List<CyrodorAccessResponse<BuildingSystem>>();
                foreach (var id in accountIDs)
                {
                    buildingSystemFetch.Add(await CyrodorApi.Create().ApiAdditionalIteratorFindOne($"buildingsystems/key/{id}").GetObjectAsync<CyrodorAccessResponse<BuildingSystem>>(cancellationToken));
                }

                var fetchBuildingAccesses = await UnitOfWork.BuildingAccess.GetAllAsync(m => m.AccountID == accountId);
                Log.Debug("SerCom", "FetchAll was success");
                var fetchCardSystems = await UnitOfWork.CardSystems.GetAllAsync(m => m.AccountID == accountId);
                var acsList = new List<string>();
                foreach (var ba in resp.BuildingAccesses)
                {
                    BuildingAccess buildingAccess = fetchBuildingAccesses.FirstOrDefault(b => b.ID == ba.ID);
                    var buildingIdToUse = fetchBuildingAccesses.FirstOrDefault(b => b.ID == ba.ID)?.BuildingSystemID;
                    if (buildingAccess != null)
                    {
                        // A local access is deleted and skipped when no fetched building system
                        // matches its local or its server BuildingSystemID. Any fetch that
                        // returned a null Value prevents this deletion. For example, with systems
                        // 4 and 5 fetched and the access pointing at 6, it is deleted.
                        if (!buildingSystemFetch.Any(b => b.Value == null || b.Value.ID == buildingIdToUse || b.Value.ID == ba.BuildingSystemID))
                        {
                            await ManagerRegistry.BuildingAccesses.DeleteAsync(buildingAccess.ID);
                            continue;
                        }
                    }

                    // Readers are reconciled only for card systems that are missing locally. Card
                    // systems already stored keep their readers unchanged.
                    var cardSystem = fetchCardSystems.FirstOrDefault(cs => cs.ID == ba.CardSystemID);
                    if (cardSystem == null)
                    {
                        var cardSystemResp = await CyrodorApi.Create().ApiFind(CyrodorAccessModels.Endpoints.CardSystems, ba.CardSystemID, cancellationToken)
                              .GetObjectAsync<CardSystem>();
                        if (cardSystemResp != null)
                        {
                            var cardSystem1 = fetchCardSystems.FirstOrDefault(cs => cs.ID == ba.CardSystemID);

                            if (cardSystem1 == null)
                            {
                                cardSystem1 = await ManagerRegistry.CardSystems.Set(cardSystemResp);
                            }

                            // The stored readers of this card system are compared with the
                            // server's readers, which are listed under the card system's
                            // BuildingSystemID.
                            var readers = await UnitOfWork.Readers.GetAllAsync(m => m.CardSystemID == cardSystem1.ID);
                            var serverResp = await CyrodorApi.Create()
                                      .ApiAdditionalIteratorFind(CyrodorAccessModels.Endpoints.CardSystems, $"key/{cardSystem1.BuildingSystemID}/readers", cancellationToken)
                                      .GetObjectsAsync<Reader>();

                            List<Reader> listReaders = new List<Reader>();
                            listReaders.AddRange(serverResp);

                            foreach (var reader in readers)
                            {
                                // A stored reader the server no longer lists is deleted unless
                                // some account user on the same building system can still see it.
                                // FindLongList returning -1 means the reader is not in the
                                // exception list.
                                var res1 = listReaders.FirstOrDefault(m => m.ID == reader.ID);
                                if (res1 == null)
                                {
                                    bool isDelete = true;
                                    // Relies on each building access having its CardSystem
                                    // navigation loaded.
                                    var buildingAccessUsing = fetchBuildingAccesses.Where(m => m.CardSystem.BuildingSystemID == cardSystem1.BuildingSystemID);
                                    foreach (var buildingAccessItem in buildingAccessUsing)
                                    {
                                        User user = fetchUsers.FirstOrDefault(m => m.AccountID == buildingAccessItem.AccountID);
                                        // In SDK advance mode the reader stays visible whenever it
                                        // is not in the user's exceptions. Otherwise the rules
                                        // are: All keeps it; Exclusion keeps it when it is not
                                        // listed; Inclusion keeps it when it is listed. For
                                        // example, Inclusion with exceptions [12, 15] keeps reader
                                        // 15 but not reader 20.
                                        if (cardSystem1.SdkUseAdvanceUnlockSetting)
                                        {
                                            if ((user.AdvanceUnlockSetting.Exceptions.FindLongList(reader.ID) == -1))
                                            {
                                                isDelete = false;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if ((user.AdvanceUnlockSetting.Type == ReaderVisibleType.All)
                                                    || ((user.AdvanceUnlockSetting.Type == ReaderVisibleType.Exclusion) && (user.AdvanceUnlockSetting.Exceptions.FindLongList(reader.ID) == -1))
                                                    || ((user.AdvanceUnlockSetting.Type == ReaderVisibleType.Inclusion) && (user.AdvanceUnlockSetting.Exceptions.FindLongList(reader.ID) != -1)))
                                            {
                                                isDelete = false;
                                                break;
                                            }
                                        }
                                    }

                                    if (isDelete) await UnitOfWork.Readers.DeleteAsync(reader.ID);
                                }
                            }

                            // Every server reader is stamped with the local card system ID and
                            // saved. Readers already stored also get UpdatedAt set to the network
                            // time.
                            foreach (var reader in listReaders)
                            {
                                var res1 = readers.FirstOrDefault(m => m.ID == reader.ID);
                                reader.CardSystemID = cardSystem1.ID;
                                if (res1 == null)
                                {
                                    await UnitOfWork.Readers.Set(reader);
                                }
                                else
                                {
                                    Log.Debug("TimeCheck", "ReaderUpdate:" + JsonHelper.SerializeObject(reader));
                                    reader.UpdatedAt = DateTimeHelper.NetworkTimeStampNow;
                                    Log.Debug("TimeCheck", "ReaderUpdate:" + JsonHelper.SerializeObject(res1));
                                    await UnitOfWork.Readers.Set(reader);
                                }
                            }

                            Log.Debug("SerCom", "FetchAll Reader was success");
                            // The card system's reader groups are read and saved back unchanged.
                            var readerGroups = (await UnitOfWork.ReaderGroups.GetAllAsync(m => m.CardSystemID == cardSystem1.ID)).ToList();
                            foreach (var readerGroup in readerGroups)
                            {
                                await UnitOfWork.ReaderGroups.Set(readerGroup);
                            }

                            cardSystem = cardSystem1;
                        }
                    }

                    // The server building access is saved whether or not its card system was
                    // resolved; only the deleted-and-skipped case above bypasses this.
                    await ManagerRegistry.BuildingAccesses.Set(ba);
                }

                // Reconciles the non-FreeAccess access settings against acsList, whose strings are
                // parsed to AccessType through ToLong. A setting with no matching entry is
                // deleted. A matched entry is removed from the list, so each entry matches at most
                // one setting. Entries left over become new settings.
                var behaviors = await UnitOfWork.AccessSettings.GetAllAsync(access => access.AccountId == accountId && access.AccessType != AccessType.FreeAccess);
                foreach (var behavior in behaviors)
                {
                    var acs = acsList.FirstOrDefault(ora => ((AccessType)ora.ToLong()) == behavior.AccessType);
                    if (acs == null)
                    {
                        await UnitOfWork.AccessSettings.DeleteAsync(behavior.ID);
                    }
                    else
                    {
                        acsList.Remove(acs);
                    }
                }

                foreach (var ac in acsList)
                {
                    var access = new AccessSettings(accountId, ((AccessType)ac.ToLong()));
                    await UnitOfWork.AccessSettings.Set(access);
                }
            }

            return updatedUser;
        }

        /// <summary>
        /// Reloads the user by account.UserID and stores it again with the given account and
        /// company, keeping the user's own CompanyID.
        /// </summary>
        public async Task<User> Fetch(Account account, Company company, string otp = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var user = await ManagerRegistry.Users.GetAsync(account.UserID);
            return await UpdateAndStoreUser(account, company, user, user.CompanyID);
        }

        /// <summary>
        /// For the logged-in user, resolves its company key and company and runs the account-based
        /// Fetch. For anyone else, runs Fetch with a stub that carries only the id.
        /// </summary>
        public async Task<User> FetchUserIncludeWorkingTime(long accountIdLoggedIn, long userIdLoggedIn, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            //if fetch my account
            if (userIdLoggedIn == userId)
            {
                User currentUser = CyrodorAccessApp.Instance.AppState.CurrentUser;
                long companyKeyByUserId = await ManagerRegistry.Users.GetCompanyKeyByUserId(currentUser.ID);

                Company companyValue = await ManagerRegistry.Companies.GetAsync(companyKeyByUserId);
                return await Fetch(CyrodorAccessApp.Instance.AppState.CurrentUser.Account, companyValue, null); // this api fetch user and working time
            }
            else
            {
                return await Fetch(new User { ID = userId }, cancellationToken);
            }
        }

        /// <summary>
        /// Attaches the account and company, sets CompanyID, updates the login time and saves, so
        /// doBeforeSet keeps any stored token. The company is saved only when nothing is stored yet
        /// under companyId.
        /// </summary>
        private async Task<User> UpdateAndStoreUser(Account account, Company company, User user, long companyId)
        {
            //update user's account and company
            user.Account = account;
            user.Company = company;
            user.CompanyID = companyId;

            user.UpdateLoginTime();

            await Set(user);

            if (company != null && ManagerRegistry.Companies.Get(companyId) == null)
            {
                await ManagerRegistry.Companies.SetCompanyValue(company);
            }

            return user;
        }

        /// <summary>
        /// Same as the other account-based Fetch, but the company comes from companyKey and that
        /// key becomes the user's CompanyID.
        /// </summary>
        public async Task<User> Fetch(Account account, long companyKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            User user = await ManagerRegistry.Users.GetAsync(account.UserID);

            Company company = await ManagerRegistry.Companies.GetAsync(companyKey);

            return await UpdateAndStoreUser(account, company, user, companyKey);
        }

        /// <summary>
        /// Builds a universal user that copies the admin's identity and tokens, with a new key from
        /// generateAesKey. The company must exist locally, because its ID is read directly.
        /// </summary>
        public async Task<User> generateUniversalUser(User admin, long companyKey)
        {
            var universalUser = new User()
            {
                Token = admin.Token,
                AccountID = admin.AccountID,
                AccountToken = admin.AccountToken,
                AccessToken = admin.AccessToken,
                Email = admin.Email,
                Login = admin.Login,
                Name = admin.Name,
                CustomerID = admin.CustomerID,
                IsUniversalUser = true
            };

            var key = await generateAesKey();

            Company companyValue = await ManagerRegistry.Companies.GetAsync(companyKey);

            universalUser.VirtualWalletEcryptionKey = key;

            return await UpdateAndStoreUser(admin.Account, companyValue, universalUser, companyValue.ID);
        }

        /// <summary>
        /// Returns false when the user, company or Custom data is missing, when LimitOffine is 0
        /// (no limit), or when LastSync was never set. Otherwise it is true when the hours elapsed
        /// since LastSync exceed LimitOffine.
        /// </summary>
        public bool IsExpireLogin(User user, DateTime now)
        {
            if (user != null && user.Company != null && user.Company.Custom != null)
            {
                var limitOfflineTimeInSecond = user.Company?.Custom?.LimitOffine ?? 0;
                Log.Debug(TAG, "Time Limit: " + limitOfflineTimeInSecond);
                if (limitOfflineTimeInSecond == 0)
                {
                    Log.Debug(TAG, "Unlimit");
                    return false;
                }

                var lastSync = user.LastSync;
                if (lastSync == default(DateTime))
                {
                    return false;
                }

                var difference = (now - lastSync).TotalHours;
                Log.Debug(TAG, user.Email + "was login at: " + lastSync + " Now :" + now + " Difference Hours : " + difference);
                return difference > limitOfflineTimeInSecond;
            }

            return false;
        }

        /// <summary>
        /// Stores the user and makes it the AppState active user, then notifies listeners. It
        /// returns the stored instance, or the input unchanged when nothing was done.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]

        public async Task<User> SetActiveUser(User user, bool isForceSetUniversal = false)
        {
            Log.Debug(TAG, "===== Start SetActiveUser ()");
            // Proceeds for a non-universal user or whenever forced. A null user without force
            // skips, because null == false is false. The single | evaluates both operands.
            if (user?.IsUniversalUser == false | isForceSetUniversal)
            {
                user = await Stores.SetAsync(user);
                AppState.Get().ChangeActiveUser(user);
                NotifyActiveUserChanged();
                Log.Debug(TAG, "===== End SetActiveUser Success ()");
            }
            else
            {
                Log.Debug(TAG, "===== End SetActiveUser No Change Active User ()");
            }
            return user;
        }

        /// <summary>
        /// Raises ActivateUserChanged through the session's secondary-credentials runner. When no
        /// session or credentials exist, no event is raised.
        /// </summary>
        public void NotifyActiveUserChanged()
        {
            SessionState.GetInstance()?.GetSecondaryCredentials()?.RunnerHelper(() =>
            {
                ActivateUserChanged?.Invoke(this, null);
            }, null);


        }
        #endregion

        #region TEST

        public async Task<User> Update(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Creates or updates the user. When the result has no wallet key, a key is generated,
            // the current user's access token is copied, AccountToken is cleared, and the user is
            // saved again through this same method.
            User user1 = await ManagerRegistry.Users.CreateOrUpdateAsync(user);

            Log.Debug("Login to SerCom", "Login with User.Update remote success");

            if (user1.VirtualWalletEcryptionKey == null || user1.VirtualWalletEcryptionKey.Length == 0)
            {
                if (await generateAesKey() != null)
                {
                    user1.VirtualWalletEcryptionKey = await generateAesKey();
                    user1.AccessToken = CyrodorAccessApp.Instance.AppState.CurrentUser.AccessToken;
                    user1.AccountToken = "";
                    await Update(user1);
                }
            }

            return user1;
        }


        /// <summary>
        /// reset password
        /// </summary>
        public async Task<bool> ResetPassword(User loggedInUser, long userId, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The new password is sent in the form produced by GetAesPassword, never in plain
            // text. The server's boolean result is returned as is.
            var resp = await CyrodorApi.Create().ApiResetPassword(new CyrodorAccessRequest
            {
                id = userId,
                loggedInUser = loggedInUser,
                values = new
                {
                    password = GetAesPassword(newPassword)
                }
            });

            Log.Debug(TAG, "reset password ok!");
            return resp;
        }
        /// <summary>
        /// resend invitation
        /// </summary>
        public async Task<User> ReInvite(User loggedInUser, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Asks the server to resend the invitation for userId and returns the server's User.
            var user = await CyrodorApi.Create().ApiPost<User>("users/invite", new CyrodorAccessRequest
            {
                id = userId,
                loggedInUser = loggedInUser
            });

            return user;
        }
        /// <summary>
        /// Saves the model through ApiSave, the same call Create uses.
        /// </summary>
        public async Task<User> Update(User loggedInUser, User model, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await CyrodorApi.Create().ApiSave<User>(loggedInUser, model, cancellationToken);
        }

        public async Task<bool> Delete(User loggedInUser, User model, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await CyrodorApi.Create().ApiDelete<User>(loggedInUser, model);
        }

        public async Task<User> Create(User loggedInUser, User model, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await CyrodorApi.Create().ApiSave<User>(loggedInUser, model, cancellationToken);
        }

        /// <summary>
        /// invitation action
        /// </summary>
        public async Task<bool> AcceptInvitation(Account account, Company company, string acceptanceStatus, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Sends the new approval status under the company's administrator account, then writes
            // it locally with a stub user holding only ID and status. The local write happens
            // whatever the server returned. Any exception is logged and yields false.
            try
            {
                Log.Debug($"Accept Invitation: {company.ID}, {acceptanceStatus}");

                var result = (await CyrodorApi.Create().ApiUpdate("users", account.UserID, new CyrodorAccessRequest
                {
                    accountId = company.AdministratorAccountID,
                    values = new
                    {
                        approvalStatus = acceptanceStatus
                    },
                }));

                User newApprovalStatus = new User();
                newApprovalStatus.InvitationStatus = acceptanceStatus;
                newApprovalStatus.ID = account.UserID;

                await ManagerRegistry.Users.SetUserApprovalStatus(newApprovalStatus);

                return result;
            }
            catch (Exception e)
            {
                Log.Error("UserManager.cs", e.GetStackTrace());
            }
            return false;
        }



        /// <summary>
        /// Deletes the account's firmwares, its users outside newCompanyId, and its building
        /// accesses, card systems, access settings, card credentials and 2FA rows. An exception
        /// returns false, and deletions already done stay done.
        /// </summary>
        public async Task<bool> DeleteDefaultCompany(User currentUser, long newCompanyId, bool buildingAccessSyncAllLocal = false)
        {
            try
            {
                Log.Info(TAG, "deleting default company ()");

                await ManagerRegistry.Firmwares.DeleteAllAsync(m => m.AccountId == currentUser.AccountID);

                var users = await ManagerRegistry.Users.GetAllAsync(m => m.AccountID == currentUser.AccountID);
                await ManagerRegistry.Users.DeleteAsync(users.Where(ff => ff.CompanyID != newCompanyId));

                await UnitOfWork.BuildingAccess.DeleteAsync(m => m.AccountID == currentUser.AccountID);

                await UnitOfWork.CardSystems.DeleteAsync(m => m.AccountID == currentUser.AccountID);

                await UnitOfWork.AccessSettings.DeleteAsync(m => m.AccountId == currentUser.AccountID);

                await UnitOfWork.CardCredentials.DeleteAsync(m => m.AccountID == currentUser.AccountID);

                await UnitOfWork.User2fa.DeleteAsync(m => m.AccountID == currentUser.AccountID);
                Log.Info(TAG, "deleting default company () ok !");
                return true;
            }
            catch (Exception e)
            {
                Log.Error("Error when delete default company: " + e);
                return false;
            }
        }

        #endregion

        #region v2 from web app
        /// <summary>
        /// Returns -1 when no stored user has this id.
        /// </summary>
        public long GetAccountIdByUserId(long userId)
        {
            User user = Get(userId);
            if (user != null) return user.AccountID;
            return -1;
        }
        #endregion
        /// <summary>
        /// Appends a fixed suffix to the password and encrypts it with AES-CBC and PKCS7 padding.
        /// The key is the SHA-256 hash of a constant string, which gives a 32-byte AES-256 key, and
        /// the IV is fixed. The ciphertext is Base64-encoded with "::V2" appended, and that text is
        /// then Base64-encoded again as UTF-8.
        /// </summary>
        public string GetAesPassword(string password)
        {
            password += ":cyrodor-access-server";
            var iv = Convert.FromBase64String("5D9r9ZVzEYYgha93/aUK2w==");
            byte[] cipherText;
            using (var rijAlg = new AesManaged())
            {
                rijAlg.Mode = CipherMode.CBC;
                rijAlg.Padding = PaddingMode.PKCS7;
                rijAlg.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("<PASSWORD_ENCRYPTION_KEY>"));

                rijAlg.IV = iv;

                var encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                    {
                        // The writer and crypto stream must be disposed before ToArray, so the
                        // final padded block is flushed into the memory stream.
                        swEncrypt.Write(password);
                    }

                    cipherText = msEncrypt.ToArray();
                }
            }

            var combinedIvCt = Convert.ToBase64String(cipherText) + "::V2";

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(combinedIvCt));
        }

        public async Task<IList<User>> FetchByCompany(Account account, Company company, UserFilter userFilter = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The filter becomes a query string prefixed with "?". Without a filter, an empty
            // suffix is interpolated.
            IList<User> users = await CyrodorApi.Create()
                .ApiAdditionalIterator("companies", account.CompanyID, $"{(userFilter == null ? null : userFilter.ToUrlString("?"))}")
                .GetObjectsAsync<User>();

            // Returns null unless the server list, account and company are all present. Otherwise
            // each user is given that account and company.
            if (users != null && account != null && company != null)
            {
                foreach (var user in users)
                {
                    user.Account = account;
                    user.CompanyID = company.ID;
                    user.Company = company;
                }
                return users;
            }

            return null;
        }
        #region dev

        public async Task<string> FetchVirtalWalletEncryptionKey(string macAddress, CancellationToken cancellationToken = default(CancellationToken))
        {
            Log.Debug("0");
            string firmWareVersion = "1.0.0";
            // Requests an encryption key for the MAC address with the firmware version fixed at
            // "1.0.0". Returns the response's cryptKey, or null when there is no response.
            var value = await CyrodorApi.Create().ApiCustom($"accesses/{macAddress}/encrypt?firmwareVersion={firmWareVersion}", cancellationToken).GetObjectAsync<dynamic>();
            if (value != null)
            {
                Log.Debug("0");
                return value.cryptKey;
            }
            else
            {
                Log.Debug("2");
                return null;
            }
        }

        public async Task<IList<CardCredential>> FetchEcoBadgeCredential(string ecoBadgeSerial, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await UnitOfWork.CardCredentials.GetRemote(ecoBadgeSerial);
        }

        public async Task<string> FetchVirtalWalletData(long userId, string firmwareVersion, string macAddress, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same pattern as the key request above, with the user id and the caller's firmware
            // version in the path and query.
            dynamic results = await CyrodorApi.Create().ApiCustom($"accesses/{macAddress}/cryptkey/user/{userId}" + $"?firmwareVersion={firmwareVersion}", cancellationToken)
                .GetObjectAsync<dynamic>();

            if (results != null)
            {
                return results.cryptKey;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region v2
        public async Task SignOut(long deviceInfoKey)
        {
            // Polls every 300 ms until the connection holds a token. There is no timeout, so the
            // method waits for as long as the token stays empty.
            while (string.IsNullOrEmpty(CyrodorConnection.Instance.GetStringToken()))
            {
                await Task.Delay(300);
            }

            try
            {
                var body = new
                {
                    deviceInfoId = deviceInfoKey,
                    notificationToken = CyrodorAccessApp.Instance.UniversalStorage.Notification_Token,
                };

                // Posts the device info id and the stored notification token as AND conditions of
                // the sign-out request.
                var result = await CyrodorApi.Create().ApiPost<SignOutResult>("users/signOut", new CyrodorAccessRequest
                {
                    loggedInUser = CyrodorAccessApp.Instance.AppState.CurrentUser,
                    additionalConditions = new Where
                    {
                        AndDictionary = body
                    }
                });
                // After an acknowledged sign-out, the session token is refreshed only when the
                // connection token is empty. All failures are logged at debug level and swallowed.
                if (result.Ack == true)
                {
                    if (string.IsNullOrEmpty(CyrodorConnection.Instance.GetStringToken()))
                    {
                        await CyrodorApi.Create().RefreshToken(CyrodorApi.Create().SessionToken, true);
                    }

                    Log.Debug(TAG, "sign out done");
                }
                else
                {
                    Log.Debug(TAG, "sign out failed");
                }
            }
            catch (Exception e)
            {
                Log.Debug(TAG, "sign out exception");
            }
        }

        public async Task<string> RetriveUniversalToken(User user, long orgId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // When AccountID is not positive, it is filled from Account if an AccountProvider is
            // set. Otherwise the method returns null without calling the server.
            if (user.AccountID <= 0)
            {
                if (user.AccountProvider != null)
                {
                    user.AccountID = user.Account.ID;
                }
                else
                {
                    Log.Debug(TAG, "There is no any account for admin user");
                    return null;
                }
            }

            var result = await CyrodorApi.Create().ApiFind("users", orgId, cancellationToken).GetObjectAsync<CyrodorAccessModels>();
            if (result != null)
            {
                // The keystore's raw JSON text is Base64-decoded and read with the default
                // encoding. The result is assigned to the loaded admin record, which is not saved
                // here, and returned.
                var keystoreData = Encoding.Default.GetString(Convert.FromBase64String(result.Keystore.GetRawText()));

                var adminUser = await ManagerRegistry.Users.GetAsync(user.ID);

                adminUser.VirtualWalletEcryptionKey = keystoreData;

                return keystoreData;
            }
            else
            {
                Log.Debug(TAG, "no data from server");
                return null;
            }
        }

        /// <summary>
        /// True only for an active user that supports sensors and has no building access assigned
        /// to its id.
        /// </summary>
        public bool showInstallerPageAsDefault()
        {
            User user = GetActiveUser(false);

            if (user != null)
            {
                var credential = ManagerRegistry.BuildingAccesses.GetAll().FirstOrDefault(cre => cre.UserID == user.ID);

                return user.IsSensorSupport() && credential == null;
            }

            return false;
        }

        /// <summary>
        /// Finds the first stored user listed in the advance session and passes that session's
        /// details to the callback, if one is given.
        /// </summary>
        public void checkAndRestoreLogLevel(Action<RememberSession> onEnableDebugLog = null)
        {
            var user = GetAll().FirstOrDefault(u => Configuration.Get().isUserExistedInAdvanceSession(u));
            if (user != null)
            {
                var sessionInfo = Configuration.Get().getLastSessionInfo(user);
                onEnableDebugLog?.Invoke(sessionInfo);
            }
        }

        /// <summary>
        /// False when there is no active user; otherwise it reflects the user's advance role.
        /// </summary>
        public bool isActiveUserHasAdvanceRole()
        {
            User activeUser = GetActiveUser(false);
            if (activeUser == null)
            {
                return false;
            }

            return activeUser.IsCyrodorAdvanceUser();
        }

        public void checkAndAddToAdvanceSession(Cyteno.Core.Services.LogLevel logLevel)
        {
            if (isActiveUserHasAdvanceRole())
            {
                // Only users with the advance role are added to the advance session, at the given
                // log level.
                Configuration.Get().addToAdvanceSession(GetActiveUser(false), logLevel);
            }
        }

        public void enableDeveloperModeForActiveUser()
        {
            User activeUser = GetActiveUser(false);

            // Developer mode is switched on only for an active user already listed in the advance
            // session. Otherwise the setting is left as it was.
            if (Configuration.Get().isUserExistedInAdvanceSession(activeUser))
            {
                Configuration.Get().DeveloperMode = true;
            }
        }
        #endregion

        /// <summary>
        /// The first stored user that meets the condition, or null (AccountLoader's invitation
        /// popup looks the invited account's user up this way).
        /// </summary>
        public User Get(System.Func<User, bool> condition)
        {
            return GetAll(condition)?.FirstOrDefault();
        }
    }
}
