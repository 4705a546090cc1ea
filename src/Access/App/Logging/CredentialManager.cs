/*
 * Turns stored building accesses into wallet SDK credentials and drives card sync,
 * auto-authenticate updates and card self-enrolment at a reader. In the sync path,
 * CacheAccessesAsync fills the access cache, then SyncCardsAsync converts the synced accesses to
 * CardData and stores that list under the login key with WriteSetting. UpdateAuthenticateAsync
 * reads the list back with ReadSetting, so it finds a card only after a sync has run for the same
 * login key. The callback-style methods wrap their async work in RunGuardedAsync and hand results
 * to the caller as a JSON string or an int error code. Self-enrolment runs through the
 * ReaderEnrollment extension, which records the step it stopped at in the context's StepOnFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using App.Access;
using Resources;
using com.cyrodor.Access.Heper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Credential = com.cyrodor.wallet.sdk.lib.Models.Credential;
using User = com.cyrodor.Access.Models.User;

namespace App.Logging
{
    /// <summary>
    /// Single shared instance reached through GetInstance; the check-then-create there is not locked,
    /// so concurrent first calls can each build an instance.
    /// </summary>
    public class CredentialManager : SecureWalletBase
    {
        /// <summary>
        /// Maps each app license status onto the SDK status of the same name. BuildCredential
        /// indexes this dictionary directly, so a status with no entry here would throw
        /// KeyNotFoundException there.
        /// </summary>
        private IDictionary<com.cyrodor.Access.Models.LicenseStatus, com.cyrodor.wallet.sdk.lib.Models.LicenseStatus> licenseStatusMap = new Dictionary<com.cyrodor.Access.Models.LicenseStatus, com.cyrodor.wallet.sdk.lib.Models.LicenseStatus>
        {
          {
              com.cyrodor.Access.Models.LicenseStatus.APPROVE,
              com.cyrodor.wallet.sdk.lib.Models.LicenseStatus.APPROVE
          },
          {
              com.cyrodor.Access.Models.LicenseStatus.DECLINE,
              com.cyrodor.wallet.sdk.lib.Models.LicenseStatus.DECLINE
          },
          {
              com.cyrodor.Access.Models.LicenseStatus.PENDING,
              com.cyrodor.wallet.sdk.lib.Models.LicenseStatus.PENDING
          },
          {
              com.cyrodor.Access.Models.LicenseStatus.UNKNOW,
              com.cyrodor.wallet.sdk.lib.Models.LicenseStatus.UNKNOW
          }
        };
        /// <summary>
        /// Set and read only through the two accessors below; no code in this class invokes it.
        /// </summary>
        private Action<string> logCallback;
        private static CredentialManager instance;
        public void SetLogCallback(Action<string> callback) => this.logCallback = callback;
        public Action<string> GetLogCallback() => this.logCallback;
        /// <summary>
        /// Private, so GetInstance is the only way to get an instance; scopeName becomes
        /// "CredentialManager".
        /// </summary>
        private CredentialManager() => this.scopeName = this.GetType().Name;
        public static CredentialManager GetInstance()
        {
            if (CredentialManager.instance == null)
                CredentialManager.instance = new CredentialManager();
            return CredentialManager.instance;
        }
        /// <summary>
        /// Loads every building access and stores each in the manager's cache one at a time.
        /// SyncCardsAsync and EnrollSelfAsync both await this before doing anything else.
        /// </summary>
        private async Task CacheAccessesAsync()
        {
            IList<BuildingAccess> all = await SyncService.GetBuildingAccessManager().GetAllAsync();
            for (int index = 0; index < all.Count; ++index)
                SyncService.GetBuildingAccessManager().CacheSet(all[index]);
        }

        /// <summary>
        /// Puts the SDK's credentials to use: the cards are synced from the stored accesses.
        /// </summary>
        public Task UseSWDK() => this.SyncCardsAsync(false, true);

        public async Task<IList<CardData>> SyncCardsAsync(bool forceRefresh = false, bool useCache = false)
        {
            await this.CacheAccessesAsync();
            // The synced list is stored under this key, which is the same key
            // UpdateAuthenticateAsync reads with.
            string hashCode = SecureStorage.GetLoginKey();
            // SyncAll receives the negation of forceRefresh, so forceRefresh true passes false as
            // its first argument. The token is a fresh, uncancellable one, and useCache is passed
            // through unchanged.
            IList<CardData> sendData = UtilsHelper.ToCardData(await SyncService.GetBuildingAccessManager().SyncAll(!forceRefresh, new CancellationToken(), false, useCache));
            this.WriteSetting(hashCode, sendData);
            return sendData;
        }

        public Credential BuildCredential(
          BuildingAccess access,
          User user,
          MediaFile frontImage = null,
          MediaFile backImage = null)
        {
            // A null access yields a null credential rather than an exception.
            if (access == null)
                return null;
            CardSystem cardSystem = access.CardSystem;
            BuildingSystem buildingSystem = cardSystem?.BuildingSystem;
            // When Custom is null, the status counts as changeable and AutoAuthenticate is null.
            // When EnabledChangeStatus is false, AutoAuthenticate is forced to "Off". When it is
            // true, the access's own AutoStatus is used as a string.
            bool statusChangeable = access.Custom?.EnabledChangeStatus ?? true;
            string autoStatus;
            if (statusChangeable)
            {
                if (access.Custom == null)
                    autoStatus = null;
                else
                    autoStatus = access.Custom.AutoStatus.ToString();
            }
            else
                autoStatus = AutoAuthenticateStatus.Off.ToString();
            // The sensor lookup uses the access ID; sensorName stays empty unless a PKI reader is
            // connected for that ID.
            bool sensorConnected = SyncService.GetReaderManager().HasPKIConnected(access.ID);
            string sensorName = string.Empty;
            if (sensorConnected)
                sensorName = SyncService.GetReaderManager().GetConnectedReader(access.ID);
            // Missing IDs, names, email and image paths become empty strings rather than null.
            // UserIdentifier prefers the access name and falls back to the user name, which may
            // still be null. OrganizationName falls back to the user's company name when there is
            // no building-system company name.
            return new Credential()
            {
                Id = access.ID.ToString(),
                Username = user?.UserName ?? string.Empty,
                UserIdentifier = !string.IsNullOrEmpty(access.Name) ? access.Name : user?.UserName,
                IdentitySystemId = (buildingSystem != null ? buildingSystem.ID.ToString() : null) ?? string.Empty,
                IdentitySystemName = buildingSystem?.Domain ?? string.Empty,
                CredentialSystemId = (cardSystem != null ? cardSystem.ID.ToString() : null) ?? string.Empty,
                CredentialIdentifier = access.CardNumber.ToString(),
                ContactEmail = buildingSystem?.PrimaryContact?.Email ?? string.Empty,
                OrganizationName = ((CompanyIdentity)buildingSystem)?.Company?.Name ?? user?.CompanyName,
                LastUseDate = access.LastUsed,
                ExpireDate = access.Expiry,
                EffectiveDate = access.EffectDate,
                AutoAuthenticate = autoStatus,
                AutoAuthenticateChangeable = statusChangeable,
                FrontImagePath = frontImage?.GetFullPath() ?? string.Empty,
                BackImagePath = backImage?.GetFullPath() ?? string.Empty,
                IsSupportPassDesign = access.IsSupportVasVisualTemplate,
                LicenseStatus = this.licenseStatusMap[access.LicenseAgreementStatus],
                IsSenSorConnected = sensorConnected,
                ConnectedSensorName = sensorName
            };
        }

        /// <summary>
        /// Both images are looked up by their URLs and the credential's user ID, and the user is
        /// fetched by the same ID before delegating to the public overload.
        /// </summary>
        private Credential BuildCredential(CardData card)
        {
            MediaFile frontImage = SyncService.GetSyncApi().GetMediaFile(card.FrontImageUrl, card.Credential.UserID);
            MediaFile backImage = SyncService.GetSyncApi().GetMediaFile(card.BackImageUrl, card.Credential.UserID);
            BuildingAccess credential = card.Credential;
            User user = SyncService.GetUserManager().Get(credential.UserID);
            return this.BuildCredential(credential, user, frontImage, backImage);
        }

        /// <summary>
        /// The same callback that receives the JSON result is also handed to RunGuardedAsync as its
        /// second argument.
        /// </summary>
        public void SyncWithCallback(bool forceRefresh, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            this.RunGuardedAsync(async () =>
            {
                IList<CardData> sendData = await this.SyncCardsAsync(forceRefresh, false);
                // Cards whose credential is not Visible are dropped before conversion, so each one
                // left costs two media lookups and one user lookup.
                IList<Credential> credentialList = sendData
                    .Where(card => card.Credential.Visible)
                    .Select(card => this.BuildCredential(card))
                    .ToList();
                // With no visible cards, the callback still receives a JSON array, just an empty
                // one.
                callback?.Invoke(Newtonsoft.Json.JsonConvert.SerializeObject(credentialList));
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Only whether startId equals endId matters; the callback is never invoked by the lambda
        /// itself.
        /// </summary>
        public void SyncRangeWithCallback(long startId, long endId, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            this.RunGuardedAsync(async () =>
            {
                // Disconnect errors are logged and swallowed inside the lambda, so they never
                // reach RunGuardedAsync.
                try
                {
                    // The sensor session is only disconnected when the range is a single id and
                    // that card has a connected sensor; wider ranges do nothing.
                    if (startId == endId && SyncService.GetReaderManager().HasPKIConnected(endId))
                        await SyncService.GetReaderManager().DisconnectHf(AccessEvent.TapOut);
                }
                catch (Exception ex)
                {
                    // Log line is the method name, the exception message and the stack trace,
                    // joined by two table strings.
                    this.Log(methodName + StringTable.GetString23() + ex.Message + StringTable.GetString21() + ex.StackTrace);
                }
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// requireSensor reaches UpdateAuthenticateAsync as its forceUpdate argument.
        /// </summary>
        public void SyncReaderWithCallback(long readerId, bool requireSensor, Action<int> resultCallback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            this.RunGuardedAsync(async () =>
            {
                SWDKErrorCode swdkErrorCode = await this.UpdateAuthenticateAsync(readerId, requireSensor);
                // On the normal path the caller gets the numeric value of the returned code. The
                // handler given as the second argument reports FAIL's value whatever status it is
                // passed.
                resultCallback?.Invoke((int)swdkErrorCode);
            }, status => resultCallback?.Invoke((int)SWDKErrorCode.FAIL), methodName, false, false);
        }

        /// <summary>
        /// Returns the prerequisite check's code, not the outcome of the card update. SUCCESS is
        /// returned even when no stored card matches readerId. Any exception leaves the initial
        /// FAIL in place.
        /// </summary>
        public async Task<SWDKErrorCode> UpdateAuthenticateAsync(long readerId, bool forceUpdate)
        {
            SWDKErrorCode result = SWDKErrorCode.FAIL;
            string methodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                SWDKErrorCode res = this.CheckPrerequisites(false, false);
                if (res == SWDKErrorCode.SUCCESS)
                {
                    string loginKey = SecureStorage.GetLoginKey();
                    // If the stored setting is missing or is not an IList of CardData, card is
                    // null and nothing is updated. Otherwise the first card whose ID equals
                    // readerId is used.
                    CardData card = (this.ReadSetting(loginKey) as IList<CardData>)?.Where(cardData => cardData.ID == readerId).FirstOrDefault();
                    // This is the same EnabledChangeStatus rule that BuildCredential reports as
                    // AutoAuthenticateChangeable.
                    if (card?.Credential?.Custom != null && card.Credential.Custom.EnabledChangeStatus)
                        await card.UpdateAuthenticate(forceUpdate);
                }

                result = res;
            }
            catch (Exception ex)
            {
                this.Log(methodName + StringTable.GetString23() + ex.Message + StringTable.GetString21() + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Returns null when the user is unknown, when no connected sensor name is found, or when
        /// anything throws. Otherwise Step is the failing step, or Success when StepOnFailed is
        /// None.
        /// </summary>
        public async Task<SelfEnrollInfo> EnrollSelfAsync(
          Reader reader,
          string accessCode,
          string label,
          long identityId,
          Func<SelfEnrollStep, Task<bool>> stepCallback,
          CancellationToken cancellation = default(CancellationToken))
        {
            SelfEnrollInfo selfEnrollInfo = null;
            string methodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                await this.CacheAccessesAsync();
                User user = await SyncService.GetUserManager().GetAsync(identityId);
                if (user != null)
                {
                    long companyId = user.CompanyID;
                    // With a null stepCallback, both step lambdas return null tasks.
                    // SelfEnrollAsync then skips the confirmation check and goes on to upload.
                    SelfEnrollmentContext selfEnrollmentContext = await reader.SelfEnrollAsync(
                        accessCode,
                        label,
                        companyId,
                        () => stepCallback?.Invoke(SelfEnrollStep.TapCard),
                        () => stepCallback?.Invoke(SelfEnrollStep.ConfirmCard),
                        cancellation);
                    // The sensor name is looked up by identityId. An empty name leaves the result
                    // null even if the enrolment itself finished.
                    string sensorName = SyncService.GetReaderManager().GetConnectedReader(identityId);
                    if (!string.IsNullOrEmpty(sensorName))
                    {
                        selfEnrollInfo = new SelfEnrollInfo()
                        {
                            ConnectedSensorName = sensorName,
                            Step = selfEnrollmentContext.StepOnFailed != SelfEnrollStep.None ? selfEnrollmentContext.StepOnFailed : SelfEnrollStep.Success
                        };
                    }
                }
                else
                {
                    // The unknown-user case is logged without a stack trace, and null is returned.
                    this.Log($"{methodName}{StringTable.GetString23()}{StringTable.GetString31()}{StringTable.GetString21()}");
                }
            }
            catch (Exception ex)
            {
                this.Log(methodName + StringTable.GetString23() + ex.Message + StringTable.GetString21() + ex.StackTrace);
                // Any exception from caching, the user lookup or the enrolment makes the method
                // return null.
                selfEnrollInfo = null;
            }
            return selfEnrollInfo;
        }

        /// <summary>
        /// Runs the self-enrolment of a card at reader (ReaderEnrollment, for the active user and
        /// the reader serial of the accepted request in data) and tells onEvent of its events whose
        /// names are in events: "card:on-door-active" when the card is to be tapped (the listener
        /// learns then that the phone is connected to the reader), "step:request-picture" when the
        /// read card waits for the user's confirmation (onEvent's result is that confirmation),
        /// "wiegand:timeout" when no card was read and "done" when the credential was added. An
        /// enrolment that stops before that throws.
        /// </summary>
        public async Task UseDeviceForSelfEnrollment(
          com.cyrodor.wallet.sdk.lib.SelfEnrollAuthListener listener,
          Reader reader,
          com.cyrodor.wallet.sdk.lib.SelfEnrollData data,
          Func<object, com.cyrodor.wallet.sdk.lib.SelfEnrollMessage, Task<bool>> onEvent,
          System.Collections.Immutable.ImmutableHashSet<string> events,
          CancellationToken cancellation = default(CancellationToken))
        {
            // With no handler, no event set, or the event name not in the set, this completes with
            // true. Unsubscribed confirmation steps therefore count as confirmed.
            Task<bool> raise(string eventName, SelfEnrollStep step)
            {
                if (onEvent == null || events == null || !events.Contains(eventName))
                    return Task.FromResult(true);
                return onEvent(this, new com.cyrodor.wallet.sdk.lib.SelfEnrollMessage(new com.cyrodor.wallet.sdk.lib.SelfEnrollEvent(eventName, step)));
            }

            // Without an active user, the company ID passed on is 0, so SelfEnrollAsync keeps the
            // server's company only if that is positive.
            User user = SyncService.GetUserManager().GetActiveUser(false);
            // The reader's uuid serves as coreUuid, and the serial is the workflow ID when data
            // supplies one, otherwise the reader's own serial.
            SelfEnrollmentContext context = await reader.SelfEnrollAsync(
                reader.uuid,
                data?.workflowId ?? reader.Serial,
                user?.CompanyID ?? 0L,
                () =>
                {
                    // The listener is told first, then the tap event is raised, and its result
                    // becomes the tap callback's result.
                    listener?.Authenticated();
                    return raise("card:on-door-active", SelfEnrollStep.TapCard);
                },
                () => raise("step:request-picture", SelfEnrollStep.ConfirmCard),
                cancellation);

            // A null context counts as stopped at Start. With None, "done" is raised and the
            // method returns normally. With TapCard, "wiegand:timeout" is raised and then it
            // throws. With Start, VerifyCard, ConfirmCard or UploadingCard, it throws without
            // raising anything.
            SelfEnrollStep stoppedAt = context?.StepOnFailed ?? SelfEnrollStep.Start;
            if (stoppedAt == SelfEnrollStep.None)
            {
                await raise("done", SelfEnrollStep.Success);
                return;
            }
            if (stoppedAt == SelfEnrollStep.TapCard)
                await raise("wiegand:timeout", stoppedAt);
            throw new InvalidOperationException("Self enrollment stopped at step " + stoppedAt);
        }
    }

    /// <summary>
    /// The self-enrolment of a card at a reader, strung together from the app's own calls: the
    /// server says whether the reader's card system takes self-enrolled cards (and the key the
    /// reader reads the card with), the reader reads the tapped card's Wiegand, the server checks
    /// it against the card system, the user confirms and the credential is added.
    /// </summary>
    public static class ReaderEnrollment
    {
        /// <summary>
        /// The returned context's StepOnFailed names the step that stopped the enrolment, None
        /// when the credential was added.
        /// </summary>
        public static async Task<SelfEnrollmentContext> SelfEnrollAsync(
            this Reader reader,
            string coreUuid,
            string serial,
            long companyId,
            Func<Task<bool>> tapCard,
            Func<Task<bool>> confirmCard,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // The card system comes from the reader, and every later server call in this method
            // uses it.
            long cardSystemId = reader.CardSystemID;
            SelfEnrollmentContext context = await SyncService.GetCardSystemManager().CheckSelfEnroll(cardSystemId, serial, cancellationToken);
            // The context from CheckSelfEnroll is used as the result, with the card system ID
            // written back onto it.
            context.CardSystemId = cardSystemId;
            // The server names the company the card system enrols for; without it the user's.
            if (context.CompanyId <= 0)
                context.CompanyId = companyId;
            // A card system that takes no self-enrolment stops before any reader contact, at
            // Start.
            if (!context.SelfEnrollable)
            {
                context.StepOnFailed = SelfEnrollStep.Start;
                return context;
            }

            // The AES key from the server check is handed to the reader for the card read. tapCard
            // is invoked through a wrapper, so a null tapCard yields a null task. A null or empty
            // Wiegand stops the enrolment at TapCard.
            string wiegand = await SyncService.GetReaderManager().GetWiegand(reader, coreUuid, serial, context.AesKey, () => tapCard?.Invoke(), cancellationToken);
            if (string.IsNullOrEmpty(wiegand))
            {
                context.StepOnFailed = SelfEnrollStep.TapCard;
                return context;
            }

            // A Wiegand the server rejects for this card system stops the enrolment at VerifyCard.
            if (!await SyncService.GetCardSystemManager().CheckWiegand(cardSystemId, wiegand, cancellationToken))
            {
                context.StepOnFailed = SelfEnrollStep.VerifyCard;
                return context;
            }

            // A null confirmCard, or one that returns a null task, skips confirmation and proceeds
            // as confirmed. Only a task completing with false stops the enrolment at ConfirmCard.
            Task<bool> confirmed = confirmCard?.Invoke();
            if (confirmed != null && !await confirmed)
            {
                context.StepOnFailed = SelfEnrollStep.ConfirmCard;
                return context;
            }

            // The credential is added for the active user, not for the companyId argument. A null
            // result marks UploadingCard. Otherwise StepOnFailed keeps whatever value
            // CheckSelfEnroll gave it.
            BuildingAccess credential = await SyncService.GetBuildingAccessManager().AddSelfEnrollment(SyncService.GetUserManager().GetActiveUser(false), cardSystemId, serial, wiegand, cancellationToken: cancellationToken);
            if (credential == null)
                context.StepOnFailed = SelfEnrollStep.UploadingCard;
            return context;
        }
    }
}
