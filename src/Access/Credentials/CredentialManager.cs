namespace Credentials
{
    #region Using Directives.

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using App.Access;
    using App.Logging;
    using com.cyrodor.Access.Models;
    using com.cyrodor.wallet.sdk.lib.Const;
    using Newtonsoft.Json;
    using Resources;
    using Cyteno.Core.Extensions;
    using Cyteno.Core.Utils;
    using Models = com.cyrodor.wallet.sdk.lib.Models;

    #endregion

    /// <summary>
    ///  Manual Mode Manager Classs
    /// </summary>
    public partial class CredentialManager : SecureWalletBase
    {
        #region Constants

        private const string ConstManual = "Manual";

        #endregion

        #region Static Fields.

        private static CredentialManager instance;
		
		// Used For Manage All Request Which Add Credential One By One.
        private SemaphoreSlim semaphore = new SemaphoreSlim(1);
		
        #endregion

        #region Constructotrs

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialManager"/> class.
        /// </summary>
        private CredentialManager() : base()
        {
            // The scope name is taken from the runtime type, so it follows this class name.
            scopeName = this.GetType().Name;
        }

        #endregion

        #region Overridden Methods.

        /// <summary>
        /// Manual mode has no prerequisites, so this always succeeds.
        /// </summary>
        /// <returns></returns>
        protected override SWDKErrorCode CheckPrerequisites(bool force = false, bool silent = false)
        {
            // Both force and silent are ignored, because manual mode has no prerequisites to
            // check.
            return SWDKErrorCode.SUCCESS;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Get SingleTon Object.
        /// </summary>
        /// <returns>CredentialManager Object.</returns>
        public static CredentialManager GetInstance()
        {
            // The lazy creation has no lock, so concurrent first calls can create separate
            // instances, each with its own semaphore.
            if (instance == null)
            {
                instance = new CredentialManager();
            }
            return instance;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method is used to set the active user.
        /// </summary>
        /// <returns></returns>
        public async Task ActivateFirstUserAsync(User user = null)
        {
            // If we do not have a user then take the first stored user.
            if (user == null)
            {
                // A null or empty user list leaves user null, and nothing is activated.
                IList<User> users = await SyncService.GetUserManager().GetAllAsync();
                user = users != null && users.Count > 0 ? users[0] : null;
            }

            if (user != null)
            {
                // Refresh User Device Info.
                User activeUser = user;
                // The device info is replaced on the same object that is then activated, because
                // activeUser and user refer to one instance. The server time is set to now.
                activeUser.DeviceInfo = new DeviceInfo()
                {
                    Now = DateTime.UtcNow,
                    Uptime = DateTime.UtcNow.TimeOfDay,
                    ServerTime = DateTime.UtcNow
                };

                // Activation happens only when a user was passed in or at least one stored user
                // exists.
                await SyncService.GetUserManager().SetActiveUser(user);
            }
        }

        /// <summary>
        /// Checks that the card system allocates card numbers manually and that the card number is within its range.
        /// </summary>
        /// <param name="credentialSystem"></param>
        /// <param name="credentialIdentifier"></param>
        /// <returns></returns>
        private bool IsCardNumberAllowed(CardSystem credentialSystem, long credentialIdentifier)
        {
            // A missing card system counts as not allowed, so the caller reports
            // CREDENTIAL_SYSTEM_INVALID instead of failing on a null.
            if (credentialSystem != null)
            {
                // Only an exact, case-sensitive "Manual" allocation is accepted, so any other
                // allocation mode rejects the card number even when it is within range.
                Boolean allocationControl = string.Equals(credentialSystem.CardNumberAllocation, ConstManual);
                // The range is split on every hyphen, so only a string with exactly one hyphen
                // gives two parts and can pass. A negative bound or a missing separator leaves the
                // range check false.
                IList<String> credentialRange = credentialSystem.CardNumberRange.Split('-').ToList();

                // CardNumberRange From Card System.
                Boolean cardNumberRangeControl = false;
                if (credentialRange != null && credentialRange.Count() == 2)
                {
                    // Both bounds are inclusive and parsed per call. For example, a range
                    // "1000-1999" accepts 1000 and 1999 and rejects 2000. A bound that is not a
                    // valid integer throws here rather than returning false.
                    cardNumberRangeControl = Convert.ToInt64(credentialRange[0]) <= credentialIdentifier && !(credentialIdentifier > Convert.ToInt64(credentialRange[1]));
                }

                return allocationControl && cardNumberRangeControl;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Public Methods.

        /// <summary>
        /// This method is used to run a request, refreshing first when the mode or the saved hash requires it.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="payload"></param>
        /// <param name="callback"></param>
        public void SyncIfChanged(string key, string payload, Action<string> callback = null)
        {
            String methodName = $"{MethodInfo.GetCurrentMethod().Name}{StringTable.GetString160()}";

            // If no hash is stored yet, changed stays false, so the first call never forces a
            // refresh because of the hash.
            object storedHash = this.ReadSetting(SecureStorage.GetPasscodeKey());
            string keyHash = MD5.GetMd5String(key);

            // If the saved hash does not equal the current one then get data again.
            bool changed = storedHash != null && !String.Equals(keyHash, storedHash.ToString());

            // The non-short-circuit | evaluates both conditions. Either the secondary mode or a
            // changed hash forces a refresh before the request runs.
            if (ReadMode() == OperationMode.Secondary | changed)
            {
                // The request runs only from the refresh callback, whatever that result is. The
                // return keeps it from also running directly.
                App.Logging.CredentialManager.GetInstance().SyncWithCallback(true, async result =>
                {
                    await this.ExecuteAsync(key, payload, callback);
                });
                return;
            }
            else
            {
                async Task SyncAsync()
                {
                    await this.ExecuteAsync(key, payload, callback);
                }

                this.RunGuardedAsync(
                    SyncAsync,
                    callback,
                    methodName
                );
            }
        }

        /// <summary>
        /// This method is used to start a sync and log its result.
        /// </summary>
        /// <param name="callback"></param>
        public void RequestRefresh(Action<string> callback)
        {
            String methodName = MethodInfo.GetCurrentMethod().Name;

            // The first argument is fixed to false for every refresh requested here.
            App.Logging.CredentialManager.GetInstance().SyncWithCallback(false, result =>
            {
                // Run Normal Callback.
                this.Log(methodName + StringTable.GetString180() + result);
                // The callback is optional. The result is logged even when no callback is given.
                callback?.Invoke(result);
            });
        }

        /// <summary>
        /// This method is used to add Credential.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="callback"></param>
        public void RequestCredential(
            string data,
            Action<string> callback
        )
        {
            // This method is used to Offline add credential.

            String methodName = $"{MethodInfo.GetCurrentMethod().Name}";

            // Credentials can be added here only in offline mode. Every other mode gets
            // CAN_NOT_REQUEST_CREDENTIAL_IN_ONLINE_MODE.
            if (ReadMode() == OperationMode.Offline)
            {
                // The payload has to decode to a non-empty string. Otherwise the request fails as
                // invalid data without being queued.
                string credentialData = CertificateCrypto.ExtractWithCredentialPairs(data);
                if (!String.IsNullOrEmpty(credentialData))
                {
                    async Task RunAsync()
                    {
                        // Each request waits here so that only one runs the read of existing
                        // entries, the duplicate check, the next-ID calculation and the save at a
                        // time. Without this, two concurrent requests could pick the same ID or
                        // store the same card number twice.
                        await this.semaphore.WaitAsync();
                        try
                        {
                            // Deserialize our raw Data to SDK Credential type.
                            Models.Credential credential = JsonConvert.DeserializeObject<Models.Credential>(credentialData);

                            // Convert To Long For Database compatible.
                            long credentialSystemId = Convert.ToInt64(credential.CredentialSystemId);
                            // A non-numeric identifier throws here inside the guarded run, before
                            // any lookup or save happens.
                            long cardNumber = Convert.ToInt64(credential.CredentialIdentifier);

                            // 1. First find CardSystem.
                            CardSystem cardSystem = SyncService.GetCardSystemManager().Get(credentialSystemId);

                            // Control CardNumber constraint and CardNumberAllocation.
                            if (this.IsCardNumberAllowed(cardSystem, cardNumber))
                            {
                                // The duplicate check and the next ID are both taken from this one
                                // snapshot, which stays consistent only while the semaphore is
                                // held.
                                IList<BuildingAccess> buildingAccesses = await SyncService.GetBuildingAccessManager().GetAllAsync();

                                // 2. Check any BuildingAccess which has CardNumber and return.
                                if (buildingAccesses.Where(v => v.CardNumber == cardNumber).FirstOrDefault() == null)
                                {
                                    //Max Index Control Utility Method.
                                    long id = (buildingAccesses != null && buildingAccesses.Count > 0 ? buildingAccesses.Max(v => v.ID) : 0) + 1;

                                    //Get Active User.
                                    User user = SyncService.GetUserManager().GetActiveUser();

                                    // 3. AccessCredentialAssociating.
                                    // 3.1. BuildingAccessClass.
                                    BuildingAccess buildingAccess = new BuildingAccess()
                                    {
                                        ID = id,
                                        Name = credential.UserIdentifier,

                                        // Get Foreign Key Of User and Associate to BuildingAccess.
                                        UserID = user.ID,

                                        // Card Destination Identifier.
                                        BuildingSystemID = Convert.ToInt64(credential.IdentitySystemId),

                                        // Identity Provider Identifier.
                                        CardSystemID = credentialSystemId,

                                        // Credential Expire Date.
                                        Expiry = credential.ExpireDate,

                                        // CardSystem FK.
                                        CardSystem = cardSystem,

                                        // CardNumber.
                                        CardNumber = cardNumber,

                                        Custom = new BuildingAccessCustom()
                                        {
                                            AutoStatus = AutoAuthenticateStatus.Off,
                                            EnabledChangeStatus = true
                                        }
                                    };

                                    // Get CardInfo
                                    buildingAccess.CardInfo = await AsyncMethods.SendRequestAsync(
                                        cardSystem.CardFormatID,
                                        cardSystem.Facility,
                                        cardNumber
                                    );

                                    // Get CardWiegand
                                    buildingAccess.CardWiegand =
                                        await AsyncMethods.SendTimedRequestAsync(
                                            cardSystem.CardFormatID,
                                            cardSystem.Facility,
                                            cardNumber
                                        );

                                    // Save to Database.
                                    await SyncService.GetBuildingAccessManager().Set(buildingAccess);

                                    // Sent Back Result.
                                    Models.Credential result = App.Logging.CredentialManager.GetInstance().BuildCredential(
                                        buildingAccess,
                                        user
                                    );

                                    // The built credential goes back through the callback with the
                                    // final flag set to true, the same path errors use. The entry
                                    // is already saved at this point, so a failure reported here
                                    // does not roll it back.
                                    this.ReportErrorWithOptions(
                                        result,
                                        callback,
                                        methodName,
                                        true
                                    );
                                }
                                else
                                {
                                    // A card number that is already stored is rejected before any
                                    // ID is reserved or any card data is requested.
                                    this.ReportError(SWDKErrorCode.CREDENTIAL_ALREADY_EXISTS, callback, methodName);
                                }
                            }
                            else
                            {
                                // This covers an unknown card system, a non-manual allocation and
                                // an out-of-range card number alike.
                                this.ReportError(SWDKErrorCode.CREDENTIAL_SYSTEM_INVALID, callback, methodName);
                            }
                        }
                        finally
                        {
                            // The release sits in finally so that a throw from parsing, lookups or
                            // saving never leaves later requests blocked forever.
                            this.semaphore.Release();
                        }
                    }

                    // The local function runs through the guarded runner, which is given the
                    // callback and method name for reporting.
                    this.RunGuardedAsync(
                        RunAsync,
                        callback,
                        methodName
                    );
                }
                else
                {
                    this.ReportError(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.CREDENTIAL_REQUEST_DATA_INVALID, callback, methodName);
                }
            }
            else
            {
                this.ReportError(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.CAN_NOT_REQUEST_CREDENTIAL_IN_ONLINE_MODE, callback, methodName);
            }

        }

        #endregion

        /// <summary>
        /// Takes the trusted issuer's data: the SWDK certificate must verify against itself and is
        /// stored as the local certificate, the issuer's root must be signed by it, and every
        /// credential key pair by the root. Only then is the key's hash stored, so SyncIfChanged
        /// sees the same key as unchanged.
        /// </summary>
        private async Task ExecuteAsync(string key, string payload, Action<string> callback)
        {
            String methodName = nameof(ExecuteAsync);
            Models.TrustedIssuerData issuerData;
            try
            {
                issuerData = new Models.TrustedIssuerData(payload);
            }
            catch (Exception)
            {
                this.ReportError(SWDKErrorCode.INVALID_CONTENT_SIGNATURE, callback, methodName);
                return;
            }

            Org.BouncyCastle.X509.X509Certificate swdkCertificate = issuerData.SwdkCertificate == null ? null :
                new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(issuerData.SwdkCertificate);
            if (swdkCertificate == null || !swdkCertificate.IsValidNow || !IsSelfSigned(swdkCertificate))
            {
                this.ReportError(SWDKErrorCode.SWDK_CERTIFICATE_INVALID, callback, methodName);
                return;
            }
            CertificateCrypto.SaveLocalCertificate(swdkCertificate);

            if (issuerData.IssuerData == null || !CertificateCrypto.VerifyAndStoreCertificate(issuerData.IssuerData))
            {
                this.ReportError(SWDKErrorCode.ROOT_DATA_INVALID, callback, methodName);
                return;
            }

            if (issuerData.CertAndKeys == null || issuerData.CertAndKeys.Count == 0)
            {
                this.ReportError(SWDKErrorCode.CREDENTIAL_CERTIFICATES_DONT_EXIST, callback, methodName);
                return;
            }
            if (!CertificateCrypto.VerifyCredentialPairs(issuerData.CertAndKeys))
            {
                this.ReportError(SWDKErrorCode.CREDENTIAL_CERTIFICATES_INVALID, callback, methodName);
                return;
            }

            this.WriteSetting(SecureStorage.GetPasscodeKey(), MD5.GetMd5String(key));
            this.ReportErrorWithOptions(SWDKErrorCode.SUCCESS, callback, methodName, true);
        }

        private static bool IsSelfSigned(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            try
            {
                certificate.Verify(certificate.GetPublicKey());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
