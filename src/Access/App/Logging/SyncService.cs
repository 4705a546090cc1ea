using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using Platform;

namespace App.Logging
{
    /// <summary>
    /// The wallet SDK's way into the app's managers: each accessor hands on the manager that
    /// ManagerRegistry holds, and the instance methods are the sign-in steps LoginManager runs
    /// through AuthenticateManager.
    /// </summary>
    public class SyncService
    {
        private static SyncService instance;
        private static SyncApi api;

        public static SyncService GetInstance()
        {
            if (instance == null)
                instance = new SyncService();
            return instance;
        }

        public static UserManager GetUserManager() => ManagerRegistry.Users;

        public static CardSystemManager GetCardSystemManager() => ManagerRegistry.CardSystems;

        public static BuildingAccessManager GetBuildingAccessManager() => ManagerRegistry.BuildingAccesses;

        public static AuthenticateManager GetAuthenticateManager() => ManagerRegistry.Authentication;

        public static BuildingSystemManager GetBuildingSystemManager() => ManagerRegistry.BuildingSystems;

        public static CardTypeManager GetCardTypeManager() => ManagerRegistry.CardTypes;

        public static SyncApi GetSyncApi()
        {
            if (api == null)
                api = new SyncApi();
            return api;
        }

        public static ReaderManager GetReaderManager() => ManagerRegistry.Readers;

        public string GetMD5Password(string password) => GetAuthenticateManager().GetMD5Password(password);

        public Task<bool> RequestOTP(string username) => GetAuthenticateManager().RequestOTP(username);

        public Task<bool> RequestOTP(string username, long index, string captchaKey) => GetAuthenticateManager().RequestOTP(username, index, captchaKey);

        /// <summary>
        /// A captcha for the user and index; the index of the reply is the captcha's key.
        /// </summary>
        public async Task<CaptchaInfo> GetCaptcha(string username, long index)
        {
            var captcha = await GetAuthenticateManager().RequestCaptcha(username, index);
            if (captcha == null)
                return null;
            return new CaptchaInfo { index = captcha.key, status = CaptchaStatus.OK, maskedRequest = username };
        }

        public Task<CaptchaInfo> GetCaptcha() => GetCaptcha(null, -1);

        public Task<Account> GetAccount(Credential credential) => GetAuthenticateManager().Authenticate(credential);

        public Task<Account> GetAccount(string email, string ssoToken) => GetAuthenticateManager().Authenticate(new OAuthCredential(email, ssoToken));

        /// <summary>
        /// Checks the captcha first; a wrong one gives no account.
        /// </summary>
        public async Task<Account> GetAccount(string email, string ssoToken, string captchaKey, long index)
        {
            if (!await GetAuthenticateManager().VerifyCaptcha(email, index, captchaKey))
                return null;
            return await GetAccount(email, ssoToken);
        }

        public Task<PasswordValidationStatus> ValidatePasswordPolicy(string password, string username) => GetAuthenticateManager().ValidatePasswordPolicy(username, password);
    }

    public enum CaptchaStatus
    {
        OK,
        LOCKED,
        TIMEBLOCK,
    }

    /// <summary>
    /// A captcha request as LoginManager keeps it: the index to answer with and the request it
    /// belongs to.
    /// </summary>
    public class CaptchaInfo
    {
        public long index { get; set; }
        public CaptchaStatus status { get; set; }
        public string maskedRequest { get; set; }
    }

    /// <summary>
    /// A media download: the file name, the account and user it belongs to, and whether the local
    /// copy may be used.
    /// </summary>
    public class SyncRequest
    {
        public string FileName { get; private set; }
        public long AccountId { get; private set; } = -1;
        public long UserId { get; private set; } = -1;
        public bool UseLocal { get; private set; }
        public bool IsLogo { get; private set; }

        public void SetFileName(string fileName) => FileName = fileName;

        public void SetAccountId(long accountId) => AccountId = accountId;

        public void SetUserId(long userId) => UserId = userId;

        public void SetUseLocal(bool useLocal) => UseLocal = useLocal;

        public void SetIsLogo(bool isLogo) => IsLogo = isLogo;
    }

    /// <summary>
    /// The account, organisation and media calls of the wallet SDK, handed on to the app's
    /// managers.
    /// </summary>
    public class SyncApi
    {
        public Account loggedInAccount() => ManagerRegistry.Users.GetActiveUser(false)?.Account;

        public async Task<IList<Company>> getAllCompanies(bool useLocal, bool includeUniversal, string tag, CancellationToken cancellationToken)
        {
            var account = loggedInAccount();
            if (account == null)
                return new List<Company>();
            return await ManagerRegistry.Companies.List(account, cancellationToken, includeUniversal);
        }

        /// <summary>
        /// The signed-in account, or null when there is none.
        /// </summary>
        public Task<Account> validateAccountV1(string tag, CancellationToken cancellationToken) => Task.FromResult(loggedInAccount());

        public MediaFile GetMediaFile(string fileName, long userId) => ManagerRegistry.MediaFiles.GetMediaFile(fileName, userId);

        /// <summary>
        /// The local file when the request allows it; otherwise null, as no download is known for
        /// a plain file name.
        /// </summary>
        public Task<MediaFile> Sync(SyncRequest request, bool force, string tag, bool isCompleted, CancellationToken cancellationToken)
        {
            if (request == null || string.IsNullOrEmpty(request.FileName))
                return Task.FromResult<MediaFile>(null);
            return Task.FromResult(ManagerRegistry.MediaFiles.GetMediaFile(request.FileName, request.UserId));
        }

        /// <summary>
        /// Asks the server for the two-factor code of the account's organisations.
        /// </summary>
        public async Task<bool> confirmCredentialUsage(long accountId, IList<long> organizationIds, string tag)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null)
                return false;
            return await ManagerRegistry.Authentication.RequestOTP(user.UserName, -1, null);
        }

        /// <summary>
        /// Accepts or declines the invitation of an organisation for the signed-in account and
        /// reports the outcome through the result callback.
        /// </summary>
        public async Task<bool> confirmCredentialUsage(Action<string> log, string organizationId, bool accepted, string tag, Action<string> result, bool isCompleted, CancellationToken cancellationToken)
        {
            var account = loggedInAccount();
            var company = new Company { ID = Convert.ToInt64(organizationId) };
            var done = account != null && await ManagerRegistry.Users.AcceptInvitation(account, company, (accepted ? AcceptanceStatus.ACCEPTED : AcceptanceStatus.NON_ACCEPTED).ToString(), cancellationToken);
            App.Access.SdkResponses.SendResult(done, result, tag);
            return done;
        }
    }
}
