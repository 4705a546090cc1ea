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
        readonly string TAG = "UserManager";

        public UserManager() : base()
        {
        }

        private const int TIME_DIFF = 10800; //3h = 60min * 60s *3h

        private static global::App.Auth.UserApiClient UserApi => global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAuthService();

        private static Task<string> generateAesKey()
        {
            using (var aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                return Task.FromResult(Convert.ToBase64String(aes.Key));
            }
        }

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


        public bool CheckLiscense(User user)
        {
            return user != null && user.DeviceInfo != null && user.DeviceInfo.CheckFormat();
        }

        public async Task DeleteUser(User user, bool refreshNotificationToken = true)
        {
            if (refreshNotificationToken)
            {
                RefreshNotificationToken();
            }

            Log.Debug(TAG, "start DeleteUser");
            ManagerRegistry.CardSystems.DeleteByUserAsync(user.ID);
            Log.Debug(TAG, "Delete Card System");

            var device = (await ManagerRegistry.DeviceInfos.GetAllAsync()).FirstOrDefault(ora => ora.ID == user.DeviceInfo?.ID);
            if (device != null) await ManagerRegistry.DeviceInfos.DeleteAsync(device.ID);
            await ManagerRegistry.Users.DeleteAsync(user.ID);
            ManagerRegistry.Companies.CheckDelete(user.CompanyID);

            Log.Debug(TAG, "Delete Done");
        }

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

        protected override void doBeforeDelete(long id)
        {
            ManagerRegistry.AccessReports.DeleteByUser(id);
            ManagerRegistry.BuildingAccesses.DeleteByUser(id);
            ManagerRegistry.Firmwares.DeleteByUser(id);
        }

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

        protected override Task<IList<User>> doGetAllAsync(Func<User, bool> condition = null)
        {
            return Task.Run<IList<User>>(() => doGetAll(condition));
        }

        #endregion

        #region fetch
        public async Task<User> FetchUser(User loggedInUser, long userID, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await SyncAllData(loggedInUser.AccountID, userID, cancellationToken);
        }

        public async Task<User> Fetch(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            Log.Debug(TAG, "onFetch()");
            User currentUser = GetActiveUser(false);
            var userIdLoggedIn = currentUser.ID;
            var accountIdLoggedIn = currentUser.AccountID;
            var userId = user.ID;

            //if fetch my account
            if (userIdLoggedIn == userId)
            {
                user.CompanyID = currentUser.CompanyID;

                Company accountCompany = await ManagerRegistry.Companies.GetAsync(user.CompanyID);

                if (accountCompany != null)
                {
                    user.CompanyProvider = () => accountCompany;

                    var resp = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().Get(accountIdLoggedIn, userIdLoggedIn, accountCompany.ID, cancellationToken);

                    CompanyCustom customCompany = null;
                    if (resp != null)
                    {
                        customCompany = resp.Custom;
                    }

                    if (customCompany != null)
                    {
                        accountCompany.Custom = customCompany;
                    }

                    await ManagerRegistry.Companies.SetCompanyValue(accountCompany);
                }
            }
            else // if fetch another account
            {
                var fullUser = await UserApi.Get(accountIdLoggedIn, userIdLoggedIn, userId, cancellationToken);

                if (fullUser != null)
                {
                    user = fullUser;
                }
            }

            return user;
        }


        public async Task FetchAll(CancellationToken cancellationToken = default(CancellationToken))
        {
            var activeUser = GetActiveUser(false);
            if (activeUser?.Account != null)
            {
                User accountUser = new User()
                {
                    AccountID = activeUser.Account.ID,
                    Email = activeUser.Email,
                    ID = activeUser.ID
                };

                await Fetch(accountUser, cancellationToken);
            }
        }

        public IList<UserWithAccountAndCompanyKey> GetAllBriefInfo()
        {
            return Stores.GetAllUserWithAccountAndCompany();
        }

        public async Task<User> SyncAllData(long accountId, long userID, CancellationToken cancellationToken = default(CancellationToken), bool throwException = false)
        {
            SyncAllCompletionTask = new TaskCompletionSource<bool>();
            User updatedUser = null;
            try
            {
                // the account's full data (user, company, accesses, device) is stored as it came
                var resp = await UserApi.GetAllData(accountId, userID, cancellationToken);
                if (resp != null)
                {
                    await SyncOperations.SyncUserData(resp, userID, cancellationToken);
                    updatedUser = await SetActiveUser(await GetAsync(resp.ID), true);
                    Log.Debug(TAG, "Set activate Done");
                }
            }
            catch (Exception e)
            {
                Log.Error(TAG, "Error This is exception " + e.Message);
                if (throwException)
                {
                    throw;
                }
            }
            finally
            {
                SyncAllCompletionTask.TrySetResult(updatedUser != null);
            }

            return updatedUser;
        }

        public async Task<User> Fetch(Account account, Company company, string otp = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var user = await UserApi.GetByCompany(account.ID, company.ID, otp, cancellationToken);
            return await UpdateAndStoreUser(account, company, user, user.CompanyID);
        }

        public async Task<User> FetchUserIncludeWorkingTime(long accountIdLoggedIn, long userIdLoggedIn, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            //if fetch my account
            if (userIdLoggedIn == userId)
            {
                User currentUser = GetActiveUser(false);
                long companyKeyByUserId = currentUser.CompanyID;

                Company companyValue = await ManagerRegistry.Companies.GetAsync(companyKeyByUserId);
                return await Fetch(currentUser.Account, companyValue, null); // this api fetch user and working time
            }
            else
            {
                return await Fetch(new User { ID = userId }, cancellationToken);
            }
        }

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

        public async Task<User> Fetch(Account account, long companyKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            User user = await UserApi.GetByCompany(account.ID, companyKey, null, cancellationToken);

            Company company = await ManagerRegistry.Companies.GetAsync(companyKey);

            return await UpdateAndStoreUser(account, company, user, companyKey);
        }

        public async Task<User> generateUniversalUser(User admin, long companyKey)
        {
            var universalUser = new User()
            {
                Token = admin.Token,
                AccountID = admin.AccountID,
                Email = admin.Email,
                UserName = admin.UserName,
                FullName = admin.FullName
            };

            var key = await generateAesKey();

            Company companyValue = await ManagerRegistry.Companies.GetAsync(companyKey);

            universalUser.VirtualWalletEcryptionKey = key;

            return await UpdateAndStoreUser(admin.Account, companyValue, universalUser, companyValue.ID);
        }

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

        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]

        public async Task<User> SetActiveUser(User user, bool isForceSetUniversal = false)
        {
            Log.Debug(TAG, "===== Start SetActiveUser ()");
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
            User user1 = await UserApi.Update(user.AccountID, user.ID, user, cancellationToken);

            Log.Debug("Login to SerCom", "Login with User.Update remote success");

            if (user1.VirtualWalletEcryptionKey == null || user1.VirtualWalletEcryptionKey.Length == 0)
            {
                if (await generateAesKey() != null)
                {
                    user1.VirtualWalletEcryptionKey = await generateAesKey();
                    user1.Token = GetActiveUser(false).Token;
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
            var resp = await UserApi.ResetPassword(loggedInUser.AccountID, loggedInUser.ID, userId, GetAesPassword(newPassword), cancellationToken);

            Log.Debug(TAG, "reset password ok!");
            return resp;
        }
        /// <summary>
        /// resend invitation
        /// </summary>
        public async Task<User> ReInvite(User loggedInUser, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var user = await UserApi.ReInvite(loggedInUser.AccountID, loggedInUser.ID, userId, cancellationToken);

            return user;
        }
        public async Task<User> Update(User loggedInUser, User model, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await UserApi.Update(loggedInUser.AccountID, loggedInUser.ID, model, cancellationToken);
        }

        public async Task<bool> Delete(User loggedInUser, User model, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await UserApi.Delete(loggedInUser.AccountID, loggedInUser.ID, model.ID);
        }

        public async Task<User> Create(User loggedInUser, User model, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await UserApi.Create(loggedInUser.AccountID, loggedInUser.ID, model, cancellationToken);
        }

        /// <summary>
        /// invitation action
        /// </summary>
        public async Task<bool> AcceptInvitation(Account account, Company company, string acceptanceStatus, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                Log.Debug(TAG, $"Accept Invitation: {company.ID}, {acceptanceStatus}");

                var result = await UserApi.AcceptInvitation(account.ID, account.UserName, company.ID, acceptanceStatus, cancellationToken);

                User newApprovalStatus = GetAll(u => u.AccountID == account.ID && u.CompanyID == company.ID).FirstOrDefault();
                if (newApprovalStatus != null)
                {
                    newApprovalStatus.Status = acceptanceStatus;
                    await Set(newApprovalStatus);
                }

                return result;
            }
            catch (Exception e)
            {
                Log.Error("UserManager.cs", e.StackTrace);
            }
            return true;
        }



        public async Task<bool> DeleteDefaultCompany(User currentUser, long newCompanyId, bool buildingAccessSyncAllLocal = false)
        {
            try
            {
                Log.Info(TAG, "deleting default company ()");

                var users = await ManagerRegistry.Users.GetAllAsync(m => m.AccountID == currentUser.AccountID);
                await ManagerRegistry.Firmwares.DeleteAllAsync(m => users.Any(u => u.ID == m.UserID));

                foreach (var user in users.Where(ff => ff.CompanyID != newCompanyId))
                {
                    await ManagerRegistry.Users.DeleteUser(user, false);
                }
                Log.Info(TAG, "deleting default company () ok !");
                return true;
            }
            catch (Exception e)
            {
                Log.Error(TAG, "Error when delete default company: " + e);
                return false;
            }
        }

        #endregion

        #region v2 from web app
        public long GetAccountIdByUserId(long userId)
        {
            User user = Get(userId);
            if (user != null) return user.AccountID;
            return -1;
        }
        #endregion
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
            IList<User> users = await UserApi.ListAll(account.ID, GetActiveUser(false).ID, userFilter ?? new UserFilter { CompanyId = company?.ID ?? -1 }, cancellationToken);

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
            Log.Debug(TAG, "0");
            var value = await UserApi.GetVirtalWalletEncryptionKey(GetActiveUser(false), macAddress, cancellationToken);
            if (!string.IsNullOrEmpty(value))
            {
                Log.Debug(TAG, "0");
                return value;
            }
            else
            {
                Log.Debug(TAG, "2");
                return null;
            }
        }

        public async Task<IList<CardCredential>> FetchEcoBadgeCredential(string ecoBadgeSerial, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await UserApi.FetchEcoBadgeCredential(GetActiveUser(false), ecoBadgeSerial, cancellationToken);
        }

        public async Task<string> FetchVirtalWalletData(long userId, string firmwareVersion, string macAddress, CancellationToken cancellationToken = default(CancellationToken))
        {
            var results = await UserApi.GetVirtalWalletData(GetActiveUser(false), userId, firmwareVersion, macAddress, cancellationToken);

            if (!string.IsNullOrEmpty(results))
            {
                return results;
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
            while (string.IsNullOrEmpty(global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountToken()))
            {
                await Task.Delay(300);
            }

            try
            {
                User currentUser = GetActiveUser(false);
                var result = await UserApi.RevokeDevice(deviceInfoKey, currentUser.ID, currentUser.AccountID);
                if (!string.IsNullOrEmpty(result))
                {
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
            if (user.AccountID <= 0)
            {
                if (user.Account != null)
                {
                    user.AccountID = user.Account.ID;
                }
                else
                {
                    Log.Debug(TAG, "There is no any account for admin user");
                    return null;
                }
            }

            var result = await UserApi.RetriveUniversalToken(user.AccountID, user.ID, orgId, cancellationToken);
            if (!string.IsNullOrEmpty(result))
            {
                var keystoreData = Encoding.Default.GetString(Convert.FromBase64String(result));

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

        public void checkAndRestoreLogLevel(Action<RememberSession> onEnableDebugLog = null)
        {
            var user = GetAll().FirstOrDefault(u => Configuration.Get().isUserExistedInAdvanceSession(u));
            if (user != null)
            {
                var sessionInfo = Configuration.Get().getLastSessionInfo(user);
                onEnableDebugLog?.Invoke(sessionInfo);
            }
        }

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
                Configuration.Get().addToAdvanceSession(GetActiveUser(false), logLevel);
            }
        }

        public void enableDeveloperModeForActiveUser()
        {
            User activeUser = GetActiveUser(false);

            if (Configuration.Get().isUserExistedInAdvanceSession(activeUser))
            {
                Configuration.Get().DeveloperMode = true;
            }
        }
        #endregion
    }
}
