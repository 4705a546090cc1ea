using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using User = com.cyrodor.Access.Models.User;
using Account = com.cyrodor.Access.Models.Account;
using Captcha = com.cyrodor.Access.Models.Captcha;

namespace Access.Sdk
{
    /// <summary>
    /// Account sign-in, registration, OTP or captcha, and activation flows. Like every service
    /// here, it also exposes session IDs for cancellation.
    /// </summary>
    public interface IAccountService : ISessionService
    {
        // auth
        Task<Account> authenticateWithEmail(string email, string password);
        /// <summary>
        /// The overloads differ only by the credential used with the email: a Google token, a SAML
        /// pin or an OAuth token.
        /// </summary>
        Task<Account> authenticateWithGoogleOauthToken(string email, string googleToken);
        Task<Account> authenticateWithSaml(string email, string pin);
        Task<string> getOAuthToken(string username);
        Task<Account> authenticateWithOAuthToken(string email, string token);

        // setUser
        Task<User> setUser(User user, ulong sessionID = 0);

        // register otp, captcha
        Task<string> requestOtpCodeForPhoneNumber(string phoneNumber);
        /// <summary>
        /// Same name as the overload above; the extra captchaCode selects this one and returns a
        /// Captcha instead of a string.
        /// </summary>
        Task<Captcha> requestOtpCodeForPhoneNumber(string phoneNumber, string captchaCode);
        Task<Account> verifyOtp(string phoneNumber, string otpCode);
        Task<bool> verifyCaptcha(string phoneNumber, long captchaKey, string verifyCode);
        Task<User> selectOrganization(string accountId, string organizationId, string otp, bool syncNotification);

        // account
        Task<Account> registerAccount(string email, string firstName, string lastName, long countryCode);
        Task<Account> registerDevice(string userIdentifier, string encryptPassword = null);
        Task<Account> SaveAccountData(Account account, bool forRegisterDevice = false);
        Task<AuthenticationInfo> activateAccountChecking(string userIdentifier, string pin);
        Task<Account> activateAccount(string userIdentifier, string password, string pin);
        /// <summary>
        /// Callback form of activation, taking link data instead of separate IDs. The result
        /// arrives through completion rather than a Task.
        /// </summary>
        void activateAccount(string urlData, string password, Action<string, ErrorDetail> completion = null);
        Task<Account> activateDevice(string accountId, string pin);

        void activateDeviceFromLink(string urlData, Action<string, ErrorDetail> completion = null);
        Task<AccountStatus> getAccountStatus(string userIdentifier);
        Task<AuthenticationInfo> getAuthenticationInfo(string email);
        Task<Captcha> requestNewActivationCode(string accountId, string captchaCode, bool isActiveDevice);
        Task<Captcha> requestNewActivationCodeHasNotAccountId(string phoneNumber, string captchaCode);
        Task<bool> changeUserPassword(string userIdentifier, string oldPassword, string newPassword);
        Task<bool> requestResetPassword(string userIdentifier);
        Task<com.cyrodor.wallet.core.Models.CallResultInternal> requestPhoneCallForOtpCode(string phoneNumber, string captchaCode, bool isLogin);
        Task<Captcha> refreshCaptcha(string userIdentifier);
        Task<com.cyrodor.wallet.core.Models.PhoneCallResult> getPhoneCallStatus(string phoneNumber);
        /// <summary>
        /// sessionID 0 is the default when the caller does not supply a session.
        /// </summary>
        Task<Account> authenticate(com.cyrodor.Access.Models.Credential cre, ulong sessionID = 0);
    }

    public enum SessionStatus
    {
        Idle,
        Busy,
        Done,
        Cancelled,
    }

    /// <summary>
    /// The values are not contiguous: Elevated is 2 and Admin is 73. changeAppOrientation takes a
    /// plain int, so these numbers must stay stable.
    /// </summary>
    public enum AppOrientation
    {
        Normal = 1,
        Elevated,
        Admin = 73,
    }

    public enum ActivationStatus
    {
        Unset,
        Set,
        Pending,
        Confirmed,
    }

    public enum ScanMode
    {
        Off,
        On,
        Locked,
    }

    /// <summary>
    /// Failed is 0x23 and Timeout follows at 0x24. Denied is 0x30. Only Ok and Warning fall in the
    /// low range.
    /// </summary>
    public enum SdkErrorCode
    {
        Ok = 1,
        Warning,
        Failed = 0x23,
        Timeout,
        Denied = 0x30,
    }

    public enum PasscodeMode
    {
        Standard,
        Extended,
        Full,
    }

    public enum AccessLevel
    {
        None,
        Basic,
        Advanced,
        Expert,
    }

    /// <summary>
    /// InvalidCredential starts at 0x31, so the following members run 0x32 to 0x38 in declaration
    /// order. Inserting a member shifts all later values.
    /// </summary>
    public enum ResultCode
    {
        Success = 1,
        Pending,
        InvalidCredential = 0x31,
        ExpiredCredential,
        NotFound,
        Unauthorized,
        NetworkError,
        ServerError,
        Cancelled,
        Unknown,
    }

    public enum AccountStatus
    {
        Inactive,
        Active,
        Suspended,
        Locked,
    }

    public interface IBleService : ISessionService
    {
        Task changeBleStateBelongPage(bool supportPage, bool scanningOnly);
    }

    /// <summary>
    /// Device-level access settings: BLE auth mode, leashing, logging, notifications and tap
    /// thresholds.
    /// </summary>
    public interface IAccessControlService : ISessionService
    {
        Configuration getConfig();
        /// <summary>
        /// Failures are reported through the error callback; the returned mode is the one in effect
        /// afterwards.
        /// </summary>
        Task<AutoAuthMode> setBleAuthMode(AutoAuthMode mode, Action<ErrorCodes, string> error);
        AutoAuthMode getAuthMode();
        bool changeLeashingPower(int power);
        bool accessFeedback(int mode);
        bool enableShake(bool enable);
        int updateAntiPassback(double duration);
        void enableBeaconAutoStart(bool enabled);
        bool enableDebugLog(Cyteno.Core.Services.LogLevel level);
        bool getBluetoothAdapterStatus();
        void enableNotificationOnMeshAuthentication(bool enabled);
        void enableNotificationOnBeaconWakeup(bool enabled);
        Task<SWDKErrorCode> shareLog(string title = "", bool clearLogFiles = false);
        Task<SWDKErrorCode> shareSupportLog(string title = "", bool clearLogFiles = false);
        Task<SWDKErrorCode> shareAdvancedLog(string title = "", bool clearLogFiles = false);
        Task<SWDKErrorCode> clearLog();
        void registerPasscodeEvent(Action<string> callback = null);
        void chagneBleConnectionTimeout(int seconds);
        Task<bool> setMaxLeashingConnection(int count);
        void enableLocalNotification(bool enabled);
        void setLeashingV3Interval(int ms);
        void changeAppOrientation(int orientation);
        void enableAnalyticLog(bool enabled);
        void enableAdvertiseSapLocalName(bool enabled);
        void changeScanningSensitive(int value);
        void changeTapInValue(int value);
        void changeTapOutValue(int value);
        /// <summary>
        /// completeAction receives the outcome. needResyncData asks for data to be synced again
        /// after the switch.
        /// </summary>
        void enableUniversalCredential(bool enabled, bool activeUserChanged, Action<bool> completeAction, bool needResyncData = false);
        void changeBleFailedAttempts(int count);
        void enableAuthV2(bool enabled);
        void enableAuthV2Notification(bool enabled);
        void enableAuthTime(bool value);
    }

    public interface ICardSystemService : ISessionService
    {
        CardSystem get(long id);
    }

    public interface IAccessReportService : ISessionService
    {
        /// <summary>
        /// The time range is given in ticks; startIndex and limit page through the results.
        /// </summary>
        Task<IList<AccessReport>> fetchByUser(User user, long fromTicks, long toTicks, int startIndex, int limit);
        Task<IList<AccessReport>> fetchByBuildingAccess(User user, BuildingAccess ba, long fromTicks, long toTicks, int startIndex, int limit, ulong sessionID = 0);
    }

    public interface IOrganizationService : ISessionService
    {
        Task<IList<Company>> getOrganizations(string accountId);
        Task<bool> acceptInvitation(string accountId, string organizationId, bool inviteAccepted);
        void registerDownloadImageEvent(Action<long, string> onDownloaded);
        Task<bool> requestOtpFor2FA(long accountId, IList<long> organizationIds);
    }

    public interface IScanningService : ISessionService
    {
        Task<bool> enableScanning(bool enabled);
        bool getScanningStatus();
        void registerRangingEvent(Action<IList<CredentialRangingEvent>> rangingChanged = null);
        void unregisterRangingEvent();
        Task<bool> authenticateManual(long credentialId);
        void registerAuthenticationEvent(Action<com.cyrodor.Access.Helper.Models.AuthenticationResult> onResult = null);
        void unregisterAuthenticationEvent();
    }

    public interface IWalletSdkService : ISessionService
    {
        /// <summary>
        /// The log level is passed by name as a string, not as an enum.
        /// </summary>
        Task<int> initialize(string credentialManagerServiceUrl, string applicationUUID, string sdkUUID, string logLevelName);
        void startSession(Action<ErrorDetail> callback = null);
        Task<bool> signOut(User user, Func<Task<bool>> restartApp = null);
        /// <summary>
        /// The two callbacks let the caller choose a user or sign in again while validity is
        /// checked.
        /// </summary>
        Task<bool> isSessionValid(Func<Task<User>> onSelectUser, Func<Task<User>> onReloginUser);
        Task<bool> initializeUniversal(ulong sessionID = 0);
        void registerSessionCallbackEvent(Action<SessionStatus> callback = null);
        string getUDID();
        com.cyrodor.wallet.core.Models.SdkInfo getSdkInfo();
        void applicationLaunching();
        void applicationWillEnterForeground();
        void applicationDidEnterBackground();
        void applicationWillTerminate();
    }

    public interface IUserService : ISessionService
    {
        Task<IList<User>> getAll(Func<User, bool> filter = null);
        Task<IList<User>> refreshAll(ulong sessionID = 0);
        User getUser(long id);
        User getActiveUser();
        Task setActiveUser(User user, bool isForceSetUniversal = false);
        void syncUserAvatar(User user, Action<string> onDownloaded);
        Task<string> updateUserAvatar(long userId, string absPath);
        Task<IList<DeviceInfo>> getDeviceSessions(PagingFilter pagingFilter, System.Threading.CancellationToken cancellationToken = default);
        Task<bool> terminateDeviceSession(long deviceInfoKey);
        Task<User> fetch(Account account, long companyKey, ulong sessionID = 0);
        Task<bool> deleteDefaultCompany(User currentUser, long newCompanyId, bool buildingAccessSyncAllLocal = false);
        Task<User> syncAllData(long accountId, long userID, ulong sessionID = 0, bool throwException = false);
    }

    /// <summary>
    /// Base contract for all services: generateSessionID issues an ID that the caller can pass to
    /// long operations and later to cancelSession.
    /// </summary>
    public interface ISessionService
    {
        ulong generateSessionID();
        /// <summary>
        /// The returned bool reports whether cancelling the given session took effect.
        /// </summary>
        bool cancelSession(ulong sessionID);
    }
}
