/*
 * Picks the credential to present at a door reader, runs the door-opening exchange over the LF or
 * HF path, and keeps the local store of building-access credentials in step with the server.
 * Reader lookups try CredentialCachingHelper first and fall back to doGetBAToOpenDoor. That method
 * filters by owner, effective period and card system, then branches on the reader's capabilities;
 * only its Wiegand branch stores a pick in the cache, and its leashing and Wiegand branches clear
 * the cache when nothing fits. Server replies pass through ProcessSingleNetworkResult or
 * ProcessNetworkResult, which fill a missing UserID, store the credential and post-process it.
 * SyncAll loads the store, chooses between a local and a network pass, syncs each account's user
 * and universal users, and then deletes credentials whose user is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.DB;
using com.cyrodor.Access.DB.Entity;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Exceptions;
using com.cyrodor.Access.Models.ModelsExtension;
using Plugin.Connectivity;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Utils;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Cyteno.Core;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class BuildingAccessManager : UserGenericManager<BuildingAccess>
    {
        /// <summary>
        /// Log tag for every log call in this class, the static helpers included.
        /// </summary>
        private const string TAG = "BuildingAccessManager";
        /// <summary>
        /// Local credential store, opened in the constructor and also handed to the v2 delegate, so
        /// both read and write the same entities.
        /// </summary>
        private readonly IEntityCache<BuildingAccess, BuildingAccessEntity> _repository;
        public event EventHandler OnUpdateWalletSetting;
        /// <summary>
        /// Starts as an empty handler, so raising it with no subscribers does not hit a null
        /// delegate. The second argument is a fresh manager that only carries the ForceSync or
        /// SyncFromRemoteNotification flag to subscribers.
        /// </summary>
        public event EventHandler<BuildingAccessManager> SyncEvent = (sender, args) => { };

        /// <summary>
        /// Flags read from the manager that is passed as the event argument; TriggerSyncEvent and
        /// TriggerSyncForRemoteNotification each set one of them on a new instance.
        /// </summary>
        public bool ForceSync { get; set; }
        public bool SyncFromRemoteNotification { get; set; }

        /// <summary>
        /// Repository-backed service that the base manager delegates to through managerV2Delegate;
        /// it overrides only the listing by parent, where the parent is the owning user.
        /// </summary>
        private class BuildingAccessManagerV2 : RepositoryServiceBase<BuildingAccess,
            BuildingAccessEntity>
        {
            public BuildingAccessManagerV2(
                IEntityCache<BuildingAccess, BuildingAccessEntity> repository) : base(repository)
            {
            }

            /// <summary>
            /// Selects entities whose UserId equals parentId, so ListByParentAsync(parentId) in the
            /// SyncAll(long, …) override yields that user's credentials; the count is logged
            /// through Log.Privacy.
            /// </summary>
            public override IList<BuildingAccess> listByParent(long parentId)
            {
                var result = repository.Select(entity => entity.UserId == parentId).ToList();
                Log.Privacy(TAG, $"listByParent {parentId} from entity {result.Count}");
                return result;
            }
        }

        public BuildingAccessManager()
            : base()
        {
            // The repository and the v2 delegate are both built over the shared LocalDatabase
            // instance. Every construction builds a new repository, including the instances
            // created only as event arguments by the Trigger methods.
            _repository = new BuildingAccessRepository(AccessControl.LocalDatabase.getInstance(), true);
            managerV2Delegate = new BuildingAccessManagerV2(_repository);
        }

        /// <summary>
        /// Never returns null: it gives an empty list for a null credential or when no card system
        /// with CardSystemID is found. A card system that is found is stored on the credential, so
        /// later calls skip the registry lookup.
        /// </summary>
        IList<TransportChannel> getTransportChannels(BuildingAccess ba)
        {
            if (ba == null) return new List<TransportChannel>();
            if (ba.CardSystem == null)
            {
                ba.CardSystem = ManagerRegistry.CardSystems.Get(ba.CardSystemID);
            }

            return ba.CardSystem != null
                       ? ba.CardSystem.TransportChannels
                       : new List<TransportChannel>();
        }

        /// <summary>
        /// Each has… check asks whether one channel is in getTransportChannels' list, so all of
        /// them return false for a credential without a card system.
        /// </summary>
        public bool hasBleChannel(BuildingAccess ba)
        {
            return getTransportChannels(ba)?.Contains(TransportChannel.CYRODOR_BLE) ?? false;
        }

        public bool hasHceChannel(BuildingAccess ba)
        {
            return getTransportChannels(ba)?.Contains(TransportChannel.ANDROID_HCE) ?? false;
        }

        public bool hasAppleVas(BuildingAccess ba)
        {
            return getTransportChannels(ba)?.Contains(TransportChannel.APPLE_VAS) ?? false;
        }

        public bool hasAppleAccess(BuildingAccess ba)
        {
            return getTransportChannels(ba)?.Contains(TransportChannel.APPLE_ACCESS) ?? false;
        }

        /// <summary>
        /// The physical DESFire transport channel is what marks a credential as a physical DESFire
        /// card.
        /// </summary>
        public bool hasPhysicDESFire(BuildingAccess ba)
        {
            return getTransportChannels(ba)?.Contains(TransportChannel.PHYSICAL_DESFIRE) ?? false;
        }

        /// <summary>
        /// The HID iClass transport channel is what marks a credential as HID iClass.
        /// </summary>
        public bool hasHIDiClass(BuildingAccess ba)
        {
            return getTransportChannels(ba)?.Contains(TransportChannel.HID_ICLASS) ?? false;
        }

        /// <summary>
        /// Lookups made for the scanning cache log through Log.Privacy; all other messages go to
        /// Log.Debug.
        /// </summary>
        private void logDebug(string tag, string message, bool fromScanningCaching = false)
        {
            if (fromScanningCaching) Log.Privacy(tag, message);
            else Log.Debug(tag, message);
        }

        /// <summary>
        /// Drops this reader's cached credential for the given open type and leashing mode and
        /// always returns null. Failing branches of doGetBAToOpenDoor can therefore return its
        /// result directly, and the next lookup for the reader starts fresh.
        /// </summary>
        private BuildingAccess checkAndCleanCaching(Reader reader, OpenDoorType type, bool leashingMode)
        {
            CredentialCachingHelper.removeCredentialCaching(reader.Serial, type, leashingMode);
            return null;
        }

        /// <summary>
        /// Asks the credential cache for the reader's serial first and also hands the helper a
        /// callback that runs doGetBAToOpenDoor. When the cache gives null, the full lookup runs
        /// here and its result is returned.
        /// </summary>
        public async Task<BuildingAccess> GetBAToOpenDoor(Reader reader, OpenDoorType type, bool leashingMode = false, bool getFromScanning = false)
        {
            var cachedAccess = CredentialCachingHelper.checkAndGetCredentialFromCaching(reader.Serial, type, leashingMode, getFromScanning, async () =>
          {
              await doGetBAToOpenDoor(reader, type, leashingMode, getFromScanning);
          });

            return cachedAccess ?? await doGetBAToOpenDoor(reader, type, leashingMode, getFromScanning);
        }

        /// <summary>
        /// This picks one credential to present to the reader. Candidates must belong to the active
        /// user, or to a company created by one of the device's accounts. They must also be inside
        /// their effective period and be of a card system the reader accepts. The
        /// reader's capabilities then choose the matching path: hardware parsing, key
        /// authentication, leashing, or Wiegand matching. When several credentials qualify, the one
        /// with the newest Timestamp wins. It returns null when there is no active user or no
        /// match.
        /// </summary>
        private async Task<BuildingAccess> doGetBAToOpenDoor(Reader reader, OpenDoorType type, bool leashingMode = false, bool fromScanningCaching = false)
        {
            Log.Debug(TAG, "Start GetBAToOpenDoor");
            var activeUser = GetActiveUser(true);
            if (activeUser == null)
            {
                var loggerMsg = $"activeUser is null";
                logDebug(TAG, loggerMsg, fromScanningCaching);
                return null;
            }
            // IDs of the accounts signed in on this device, which the query below joins against
            // company creators.
            var myAccounts = ManagerRegistry.Authentication.GetAll().Select(acc => acc.ID).ToList();
            // This collects the IDs of organizations whose creator (Company.CreatedBy) is one of the
            // accounts signed in on this device. Credentials owned by those companies (through
            // their building system) count as the user's own even when UserID differs.
            var myListMyCompanies =
                from com in ManagerRegistry.Companies.GetAll()
                join acc in myAccounts on com.CreatedBy equals acc
                select com.ID;

            // Materialized once, so the Contains check inside the GetAll predicate below does not
            // rerun the join for every credential.
            var myAccIds = myListMyCompanies.ToList();

            // The Where below keeps only credentials for which IsInEffective returns true.
            Func<BuildingAccess, bool> notYetEffectiveOrExpired = ba => ba.IsInEffective();

            // A credential counts when its UserID is the active user's, or when its building
            // system's company is one of the device accounts' companies. A missing building system
            // falls back to DEFAULT_COMPANY_ID. Example: active user 7 and a credential of user 9
            // whose building system belongs to company 3, created by a device account, means the
            // credential is kept.
            var allBas = GetAll(x => x.UserID == activeUser.ID ||
                                     myAccIds.Contains(ManagerRegistry.BuildingSystems.Get(x.BuildingSystemID)?.CompanyID ?? Company.DEFAULT_COMPANY_ID))
                .Where(notYetEffectiveOrExpired).ToList();

            // A credential may open the reader's door when its card system is the reader's own or
            // one the reader accepts.
            var filterBasByAccessRule = allBas.Where(x => x.CardSystemID == reader.CardSystemID
                || (reader.AccessibleCardSystemIDs != null && reader.AccessibleCardSystemIDs.Contains(x.CardSystemID))).ToList();

            // Lookups that fill the scanning cache consider only credentials marked IsDefault;
            // normal lookups consider all filtered credentials.
            if (fromScanningCaching)
                filterBasByAccessRule = filterBasByAccessRule.Where(x => x.IsDefault).ToList();

            // Logs (ID, CardWiegand) pairs; with fromScanningCaching set they go through
            // Log.Privacy.
            var strUmAu = $"filtered {filterBasByAccessRule.Select(x => new Tuple<long, string>(x.ID, x.CardWiegand)).ToJson()}";
            logDebug(TAG, strUmAu, fromScanningCaching);

            // Branch choice: a reader that parses card data, or parses the card number without key
            // authentication, takes this branch. Example: NeedParsingCardNumber true and
            // NeedAuthenticateKey false leads here; both true leads to the key branch below; none
            // of the three flags leads to the channel branches further down.
            if (reader.Capabilities.NeedParsingCardData ||
                (reader.Capabilities.NeedParsingCardNumber && !reader.Capabilities.NeedAuthenticateKey))
            {
                Log.Debug(TAG, "CaptureCard(event, serial, type)");
                var selectedBas = await getBAforHWParsing(filterBasByAccessRule, reader, type);
                strUmAu = $"by getBAforHWParsing(nt42): {selectedBas.Select(x => new Tuple<long, object>(x.ID, x.CardNumber)).ToJson()}";
                logDebug(TAG, strUmAu, fromScanningCaching);
                // Among the MIFARE Classic and UID-only candidates the newest Timestamp wins; this
                // branch neither stores nor clears the cache.
                return selectedBas.MaxBy(x => x.Timestamp);
            }

            // Key branch: candidates are matched by DESFire application ID, using the first AID
            // the reader lists, or -1 when it lists none.
            if (reader.Capabilities.NeedAuthenticateKey)
            {
                IList<BuildingAccess> matchAccesses = new List<BuildingAccess>();
                if (reader.Capabilities.NeedParsingCardData)
                    matchAccesses = filterBasByAccessRule;
                var matchingKeyAccess = await FilterMatchAccessByKey(matchAccesses, reader.Capabilities.DESFireAIDs?.FirstOrDefault() ?? -1);
                strUmAu = $"by filterBasByKeys: {matchingKeyAccess.Select(x => new Tuple<long, string>(x.ID, x.CardWiegand)).ToJson()}";
                logDebug(TAG, strUmAu, fromScanningCaching);
                // The winner must be in the candidate list and also among the key matches,
                // compared by ID; the result is not cached here.
                BuildingAccess baMatched = LatestMatchingAccess(matchAccesses.Any() ? matchAccesses : allBas, matchingKeyAccess);
                return baMatched;
            }

            // Only credentials with at least one phone-side channel (BLE, HCE, Apple VAS or Apple
            // Access) go on to the leashing and Wiegand steps. A physical DESFire or HID iClass
            // channel alone does not qualify.
            var baByBle = filterBasByAccessRule.Where(x => hasBleChannel(x) || hasAppleVas(x) || hasHceChannel(x) || hasAppleAccess(x)).ToList();
            strUmAu =
                $"allBas for carIds: {filterBasByAccessRule.Select(x => new Tuple<long, string>(x.ID, x.CardWiegand)).ToJson()}";
            logDebug(TAG, strUmAu, fromScanningCaching);
            strUmAu = $"baByBle: {baByBle.Select(x => new Tuple<long, string>(x.ID, x.CardWiegand)).ToJson()}";
            logDebug(TAG, strUmAu, fromScanningCaching);
            // In leashing mode the newest credential that both supports leashing and has its
            // leashing credential granted is returned without being cached. When there is none,
            // the cache entry is cleared and null is returned.
            if (leashingMode)
            {
                BuildingAccess baForLeashing = baByBle.Where(x => x.IsSupportLeashing() && x.IsLeashingCredentialGranted()).MaxBy(x => x.Timestamp);
                if (baForLeashing == null)
                {
                    return checkAndCleanCaching(reader, type, leashingMode);
                }

                // The credential's Wiegand bits are turned into bytes only to check that its card
                // number was encoded by its card format. A FormatException rejects the credential
                // and clears the cache. On success the bytes are used only for logging.
                byte[] bytesWiegand;
                try
                {
                    bytesWiegand = WiegandBytes(baForLeashing);
                }
                catch (FormatException invalidFacilityCode)
                {
                    logDebug(TAG,
                        $"matched: ({invalidFacilityCode.GetType()}) credential not match with reader {reader.Name}.",
                        fromScanningCaching);
                    return checkAndCleanCaching(reader, type, leashingMode);
                }

                strUmAu =
                    $"by for leashing (ba, cN, bw): ({baForLeashing.ID}, {baForLeashing.CardNumber}, {bytesWiegand.toHexString()}){type}";
                logDebug(TAG, strUmAu, fromScanningCaching);
                return baForLeashing;
            }

            // Credentials whose card number was not encoded by their card format (no Wiegand bits)
            // are dropped here. bytesList holds the encoded bytes, which are used only for logging.
            var matchingByWiegand = MatchAccessCredentialByWiegand(baByBle);
            // baByBle is replaced by the kept credentials, in their original order.
            baByBle = matchingByWiegand.accessMatched.ToList();
            strUmAu = $"by MatchAccessCredentialByWiegand: {baByBle.Select(x => new Tuple<long, string>(x.ID, x.CardWiegand)).ToJson()}";
            logDebug(TAG, strUmAu, fromScanningCaching);
            // bytesList lines up index by index with accessMatched, so each logged byte string
            // belongs to the credential at the same position.
            foreach (var byteArrays in matchingByWiegand.bytesList)
            {
                strUmAu = $"AsBinaryString: {byteArrays.toHexString()}";
                logDebug(TAG, strUmAu, fromScanningCaching);
            }

            // With no credential left, this reader's cache entry is cleared and null is returned.
            if (!baByBle.Any())
            {
                return checkAndCleanCaching(reader, type, leashingMode);
            }

            // The newest Timestamp wins. Example: two candidates stamped T1 and T2 with T1 < T2
            // means the T2 one is chosen.
            var baByWiegand = baByBle.MaxBy(x => x.Timestamp);
            strUmAu =
                $"LatestMatchingAccess byTimestamp :{baByBle.Select(x => new Tuple<long, DateTime>(x.ID, x.Timestamp)).ToJson()}( {baByWiegand?.ID} {baByWiegand?.CardNumber})";
            logDebug(TAG, strUmAu, fromScanningCaching);
            // Only this branch stores its pick, keyed by reader serial, open type and leashing
            // mode, so a later GetBAToOpenDoor for the same reader can answer from the cache.
            CredentialCachingHelper.StoreBuildingAccess(reader.Serial, baByWiegand, type, leashingMode);
            return baByWiegand;
        }

        /// <summary>
        /// Fills the credential's card system, then its card format, then the format's card type,
        /// each only when it is missing. A missing level stops the chain and leaves the deeper
        /// levels null. A null credential does nothing.
        /// </summary>
        private async Task assignCardType(BuildingAccess buildingAccess)
        {
            if (buildingAccess == null) return;

            // ??= fetches the card system only when none is attached yet.
            buildingAccess.CardSystem ??= await ManagerRegistry.CardSystems.GetAsync(buildingAccess.CardSystemID);
            if (buildingAccess.CardSystem != null && buildingAccess.CardSystem.CardFormat == null)
            {
                // The card format comes from a synchronous static lookup, unlike the two async
                // registry lookups around it.
                buildingAccess.CardSystem.CardFormat =
                    CardSystemManager.GetCardFormat(buildingAccess.CardSystem.CardFormatID);
            }
            if (buildingAccess.CardSystem?.CardFormat != null && buildingAccess.CardSystem.CardFormat.CardType == null)
            {
                var cardType = await ManagerRegistry.CardTypes.GetAsync(buildingAccess.CardSystem.CardFormat.CardTypeID);
                buildingAccess.CardSystem.CardFormat.CardType = cardType;
            }
        }

        /// <summary>
        /// For universal mode, candidates are the credentials of the universal users, not those
        /// chosen by access rules. For Auto (tap-out), the list narrows to credentials that can
        /// leash, but only if at least one exists. Otherwise all role credentials stay in play. Nothing here reads
        /// or writes the credential cache.
        /// </summary>
        public async Task<BuildingAccess> getUniversalBAToOpenDoor(Reader reader, OpenDoorType type)
        {
            // Gathers the IDs of all universal users on the device and then their credentials. The
            // owner, effective-period and card-system filters of doGetBAToOpenDoor are not applied
            // here.
            var universalUserIds = ManagerRegistry.Users.GetAll(u => u.IsUniversalUser).Select(u => u.ID).ToList();
            IEnumerable<BuildingAccess> baByBle = GetAll(ba => universalUserIds.Contains(ba.UserID));
            var baClone = baByBle.ToList();
            // Example: three universal credentials, one of which supports leashing and is granted,
            // means that for Auto only that one is considered. If none qualifies, all three stay.
            if (type == OpenDoorType.Auto)
            {
                // Filters the materialized copy, so Any and the later enumeration read the same
                // list.
                var baForLeashingCheck = baClone.Where(x => x.IsSupportLeashing() && x.IsLeashingCredentialGranted());
                if (baForLeashingCheck.Any())
                    baByBle = baForLeashingCheck;
            }

            // Same Wiegand step as in doGetBAToOpenDoor: credentials without valid bits are
            // dropped, and the bytes are only logged.
            var matchingByWiegand = MatchAccessCredentialByWiegand(baByBle);
            baByBle = matchingByWiegand.accessMatched.ToList();
            foreach (var byteArrays in matchingByWiegand.bytesList)
            {
                Log.Privacy(TAG, $"AsBinaryString: {byteArrays.toHexString()}");
            }

            // No qualifying credential gives null; otherwise the newest Timestamp wins below.
            if (!baByBle.Any())
            {
                return null;
            }

            BuildingAccess baByWiegand = baByBle.MaxBy(x => x.Timestamp);
            Log.Privacy(TAG,
                $"LatestMatchingAccess byTimestamp :{baByBle.Select(x => new Tuple<long, DateTime>(x.ID, x.Timestamp)).ToJson()}( {baByWiegand?.ID} {baByWiegand?.CardNumber})");

            return baByWiegand;
        }

        public async Task<AuthenticationResult> OpenDoorManuallyForLeashing(
            BuildingAccess ba, Reader reader, Action<Reader, BuildingAccess> onConnected = null,
            bool handleTapOutInCentralMode = false, bool runUniversalMode = false)
        {
            // The context is filled from the credential's card format, so ba.CardSystem.CardFormat
            // and its TypeMapped must already be loaded, for example by assignCardType. A missing
            // level throws here, before AuthenticateByLfOrHf and its catch are reached.
            var lfContext = new LfRequestContext(reader)
            {
                sendInitPackage = true, // had connect, not need init
                sendDisconnect = true,
                waitForResponse = true,// wait send state response to server.
                connectedDevice = reader.uuid,
                guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(reader.uuid),
                isLeashingService = false,// open door manually
                cardType = EnumMapper.map(ba.CardSystem.CardFormat.TypeMapped.Type),
                technology = EnumMapper.map(ba.CardSystem.CardFormat.TypeMapped.Tech),
                isUniversal = runUniversalMode,//use for universal mode
                enableDESFire = ManagerRegistry.BleDesFire.canAuthV2(ba),
            };

            // Runs as a Manual open with isManuallyForLeashing set, so on the LF path
            // AuthenticateByLfOrHf builds the access report itself. The callback forwards that
            // report to DoorAccessService together with this credential and reader.
            AuthenticationResult authenticationResult =
                await AuthenticateByLfOrHf(ba, reader,
                    OpenDoorType.Manual, lfContext,
                    onConnected,
                    onSendAccessReport: (info) =>
                    {
                        DoorAccessService.OnSendAccessReport(ba, reader, "", info);
                    }, handleTapOutInCentralMode, isManuallyForLeashing: true);
            // Apply antipassback for manual credential in case universal + OR leashing.
            if (AntiPassbackRules.NeedApplyAntiPassback(authenticationResult))
            {
                // Only results that the antipassback rules select stamp the reader's
                // LastAntipassbackTime, in UTC.
                reader.LastAntipassbackTime = DateTime.UtcNow;
            }

            return authenticationResult;
        }

        /// <summary>
        /// This authenticates at a reader using the LF path for MIFARE Classic and UID-only card
        /// systems, and the HF path for all others. The result starts as Fail and is returned
        /// unchanged when the user's device time check fails. Any exception during the exchange is
        /// logged and swallowed, so callers always get an AuthenticationResult and never an
        /// exception.
        /// </summary>
        public async Task<AuthenticationResult> AuthenticateByLfOrHf(
            BuildingAccess ba, Reader reader, OpenDoorType type, LfRequestContext lfContext, Action<Reader, BuildingAccess> onConnected = null,
            Action<AccessReportInfo> onSendAccessReport = null, bool handleTapOutInCentralMode = false,
            bool isManuallyForLeashing = false)
        {
            AuthenticationResult result;
            // The default result is a failure that carries the credential, so early returns and
            // swallowed exceptions still report Fail.
            var openDoorResult = new OpenDoorResult(OpenResult.Fail, string.Empty);
            result = new AuthenticationResult(openDoorResult, reader) { BuildingAccess = ba };
            // A non-null value from ValidDate ends the attempt before any contact with the reader.
            var deviceTimeMismatchException = await ManagerRegistry.Users.ValidDate(ba.UserID);
            if (deviceTimeMismatchException != null)
            {
                return result;
            }
            if (ba != null)
                Log.Debug(TAG,
                    $"open with building Access name: {ba.CardSystem?.BuildingSystem?.Domain}: sensor: {lfContext.connectedDevice}");
            try
            {
                // The exchanger is initialised for the reader only when the context is not the
                // leashing service; OpenDoorManuallyForLeashing sets isLeashingService to false,
                // so its calls always initialise it.
                if (lfContext.isLeashingService == false)
                {
                    Log.Debug(TAG, "AuthenticateByLfOrHf...init exchanger");
                    await SessionState.GetInstance().GetPelririoEngine().InitPelririoExchanger(reader, reader.uuid);
                }

                // Same test as getBAforHWParsing: MIFARE Classic or UID-only card systems take the
                // LF path through Readers.Access.
                if (ba.CardSystem.CardFormat.TypeMapped.Type == Cyrodor.ZalleRix.CardSimLib.Card.CardType.Mifare_Classic
                    || ba.CardSystem.IsMifareUidOnly())
                {
                    var authenticationResult
                        = await ManagerRegistry.Readers.Access(ba, reader, type, lfContext);
                    result = authenticationResult;
                    // Only manual leashing opens report on the LF path, because on the HF path the
                    // report callback is passed to AccessHf instead. A missing OpenDoorResult is
                    // reported as Unknow.
                    if (isManuallyForLeashing)
                    {
                        AccessReportInfo manualAccessInfo = null;
                        if (result.OpenDoorResult?.Result == OpenResult.Success)
                            manualAccessInfo = new AccessReportInfo(true, "", ReaderManager.ACTION_OPEN_DOOR);
                        else
                        {
                            // Example: an LF attempt whose OpenDoorResult is null is reported as
                            // failed with Unknow; one whose result is Fail is reported with Fail.
                            var errorCode = result.OpenDoorResult == null ? OpenResult.Unknow : result.OpenDoorResult.Result;
                            manualAccessInfo = new AccessReportInfo(false, "", ReaderManager.ACTION_OPEN_DOOR, openResult: errorCode);
                        }
                        onSendAccessReport?.Invoke(manualAccessInfo);
                    }
                }
                else
                {
                    // HF path: AccessHf receives the report callback, the connect callback and the
                    // tap-out flag itself.
                    var authenticationResult = await ManagerRegistry.Readers.AccessHf(
                            ba, reader, lfContext, onConnected, onSendAccessReport, handleTapOutInCentralMode);
                    result = authenticationResult;
                }
            }
            catch (Exception e)
            {
                // After an exception, result holds whatever was last assigned: the Fail default
                // unless a path had already returned its result.
                Log.Exception(TAG, "can not open door.", e);
            }

            Log.Debug(TAG,
                $"AuthenticateByLfOrHf() type {type}: ====== result is: {result.OpenDoorResult?.Result} ======");
            return result;
        }

        /// <summary>
        /// Refetches the credential from the server as the active user and stores it. No user is
        /// passed on, so a UserID of zero or less in the reply is not filled in.
        /// </summary>
        public async Task<BuildingAccess> fetchById(BuildingAccess ba, CancellationToken cancellationToken = default)
        {
            BuildingAccess result =
                await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().fetchById(GetActiveUser(true), ba, cancellationToken);
            return await ProcessSingleNetworkResult(
                result, this,
                cancellationToken, BuildingAccessExtensions.GetCardSystem);
        }

        /// <summary>
        /// Defaults to the active user. Example: CompanyID 0 gives an empty list without any server
        /// call. CompanyID 5 with fetchCredentialListOnly false runs a full user-data sync through
        /// the secondary credentials and returns its BuildingAccesses. CompanyID 5 with true
        /// returns FetchByUserAsync's server list, which is not stored.
        /// </summary>
        public async Task<IList<BuildingAccess>> SyncByUser(bool fetchCredentialListOnly = false, User user = null, CancellationToken cancellationToken = default, bool throwException = false)
        {
            if (user == null)
                user = GetActiveUser(true);
            Log.Debug(TAG, $"Sync By User : {user.CompanyName} =={user.ID}");

            var userId = user.ID;

            // A regular user has no company, move to the next else
            if (!fetchCredentialListOnly && user.CompanyID > 0)
            {
                return (await SessionState.GetInstance().GetSecondaryCredentials().SyncUserData(user, cancellationToken, throwException))
                    ?.BuildingAccesses;
            }
            else if (user.CompanyID < 1)
            {
                return new List<BuildingAccess>();
            }
            else
            {
                return await FetchByUserAsync(user, userId, user.CompanyID, cancellationToken);
            }
        }

        /// <summary>
        /// Returns every stored credential, most recently used first and then oldest Timestamp
        /// first, after either a local-only pass or a full network sync. The first step loads the
        /// whole store on a background thread before any check.
        /// </summary>
        public async Task<IList<BuildingAccess>> SyncAll(bool useLocal = false, CancellationToken cancellationToken = default, bool throwException = false, bool isFirstTimeLoad = false)
        {
            // load data from db to memory. it need to execute in background because it will execute long time
            await Task.Run(() => { GetAll().ToList(); });

            // A caller's true skips both checks; otherwise being offline switches to the local
            // pass.
            if (useLocal == false)
            {
                useLocal = await ManagerRegistry.CheckRunOffline(cancellationToken);
            }

            // The first-time check runs only when the device is still online and isFirstTimeLoad
            // is set.
            if (!useLocal && isFirstTimeLoad)
            {
                useLocal = await ManagerRegistry.RunFirstime(cancellationToken);
            }

            // Local pass: the ordering is LastUsed descending, ties broken by Timestamp ascending.
            // Example: equal LastUsed and timestamps T1 < T2 puts T1 first.
            if (useLocal == true)
            {
                return await Task.Run(()
                                          => GetAll()
                                             .OrderByDescending(o => o.LastUsed)
                                             .ThenBy(o => o.Timestamp).ToList());
            }


            var activeUser = GetActiveUser(false);
            var accountList = new Dictionary<long, User> { };

            // Users listed with the active user's AccountID as the parent.
            var users = await ManagerRegistry.Users.ListByParentAsync(activeUser.AccountID);

            // accountList keeps one user per AccountID, the first one listed; its accounts are the
            // ones syncUniversal walks.
            users.ToList().ForEach(u =>
            {
                if (!accountList.ContainsKey(u.AccountID))
                {
                    accountList.Add(u.AccountID, u);
                }
            });

            IList<User> universalUsers = await syncUniversal(accountList, users, useLocal, cancellationToken);

            // Universal users come first in the sequence, then the regular users. useLocal is
            // false here, because the local pass returned above.
            await ReAuthenticationAndSyncData(useLocal, universalUsers.Concat(users), throwException,
                                              cancellationToken);

            // Any stored credential whose UserID belongs to none of these users is deleted by ID.
            await RemoveBuildingAccessHasNoParent(users.Union(universalUsers));
            return await Task.Run(()
                                      => GetAll()
                                         .OrderByDescending(o => o.LastUsed)
                                         .ThenBy(o => o.Timestamp).ToList());
        }

        /// <summary>
        /// This creates one universal user per account under the server's universal organization.
        /// Only the last SetUser call gets true as its fourth argument. If the client is not
        /// authenticated for the active account, the call is cancelled, or no universal info is
        /// had, it returns an empty list. If the organization is not found on the server, it
        /// returns the incoming list unchanged.
        /// </summary>
        private async Task<IList<User>> syncUniversal(IDictionary<long, User> accountList,
                                                      IList<User> universalUsers, bool useLocal = false,
                                                      CancellationToken cancellationToken = default)
        {
            var activeUser = GetActiveUser(true);
            if (!global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().IsAuthenticated(activeUser.AccountID))
                return new List<User>();

            // Nothing is created when the fetch is cancelled or yields no universal info.
            var universal = await ManagerRegistry.Companies.FetchUniversalOrgInfo(activeUser, cancellationToken);

            if (cancellationToken.IsCancellationRequested || universal == null)
                return new List<User>();

            // The organization list is the active account's, universal organizations included.
            var orgList = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore()
                .ListByAccount(activeUser.AccountID, cancellationToken, true);

            // The universal organization must appear in the active account's organization list
            // under universal.OrgID; otherwise the incoming list is returned as it is.
            var universalOrg = orgList?.FirstOrDefault(arg => arg.ID == universal.OrgID);

            if (universalOrg == null)
                return universalUsers;

            universalUsers = universalUsers.Where(arg => !universalUsers.Contains(arg)).ToList();
            int index = 0;

            int count = accountList.Count - universalUsers.Count();
            Log.Debug(TAG, $"Create Universal User. Have {count} account.");

            // One SetUser call per account in accountList, with index counting the calls; a null
            // return from SetUser adds nothing.
            foreach (var account in accountList.Values.Select(arg => arg.Account).ToList())
            {
                Log.Debug(TAG, $"Create Universal User. At the index {index}.");

                //create new user with new Account
                var newUser = await ManagerRegistry.Authentication.SetUser(account, universalOrg, null, index == count - 1,
                         cancellationToken);
                if (newUser != null)
                    universalUsers.Add(newUser);

                index += 1;
            }

            Log.Debug(TAG, $"Universal Users: {universalUsers.Select(user => new Tuple<long, long>(user.AccountID, user.ID))?.ToJson()}");

            return universalUsers;
        }

        /// <summary>
        /// Subscribers tell a remote-notification sync from a forced one by the flags on the
        /// manager passed as the event argument.
        /// </summary>
        public void TriggerSyncForRemoteNotification()
        {
            SyncEvent?.Invoke(this, new BuildingAccessManager { SyncFromRemoteNotification = true });
        }

        /// <summary>
        /// forceSync is carried on a new manager instance; SyncFromRemoteNotification stays false
        /// on it.
        /// </summary>
        public void TriggerSyncEvent(bool forceSync = false)
        {
            SyncEvent?.Invoke(this, new BuildingAccessManager { ForceSync = forceSync });
        }

        /// <summary>
        /// Returns at once when the local pass is requested or the device is offline, so no account
        /// is contacted.
        /// </summary>
        private async Task ReAuthenticationAndSyncData(bool useLocal, IEnumerable<User> users, bool throwException,
                                                       CancellationToken cancellationToken)
        {
            if (useLocal == true || await ManagerRegistry.CheckRunOffline(cancellationToken))
                return;

            var activeUser = await Task.Run(() => GetActiveUser(false), cancellationToken);

            foreach (var user in users)
            {
                // Universal users of other accounts are skipped; the active account's universal
                // user and all regular users are synced.
                if (user.IsUniversalUser && user.AccountID != activeUser?.AccountID)
                    continue;

                User newActiveUser = null;

                // Users other than the active one are reauthenticated first. If ReAuthenticate
                // returns null, the original user is synced anyway.
                if (!user.Equals(activeUser))
                {
                    Log.Info(TAG, $"Reauthenticate for Account={user.AccountID}, User={user.ID}");
                    newActiveUser = await ManagerRegistry.Authentication.ReAuthenticate(user, false, true);
                }

                var userToSync = newActiveUser ?? user;
                // useLocal is false here, so SyncByUser runs the full company sync for users that
                // have a company.
                await SyncByUser(useLocal, userToSync, cancellationToken, throwException);
            }
        }

        /// <summary>
        /// Loads all stored credentials on a background task and deletes, by ID, each one whose
        /// UserID is not among the given users. Example: users 4 and 9 with credentials of users 4,
        /// 9 and 12 means the credential of user 12 is deleted.
        /// </summary>
        private async Task RemoveBuildingAccessHasNoParent(IEnumerable<User> users)
        {
            var getAllCountTask = Task.Run(() => GetAll().ToList());
            var baList = await getAllCountTask;
            IList<long> userIds = users.Select(user => user.ID).ToList();
            baList.ForEach(access =>
            {
                if (!userIds.Contains(access.UserID))
                    Delete(access.ID);
            });
        }

        /// <summary>
        /// Deletes the credentials of universal users that belong to accounts other than the active
        /// user's; the active account's universal credentials stay.
        /// </summary>
        public async Task RemoveBuildingAccessesOfInactiveUniversalUser()
        {
            var activeUser = GetActiveUser(false);
            var getAllCountTask = Task.Run(() => GetAll().ToList());
            var baList = await getAllCountTask;

            IList<User> universalUsers = await ManagerRegistry.Users.GetAllAsync(u => u.IsUniversalUser && !u.AccountID.Equals(activeUser.AccountID));
            IList<long> userIds = universalUsers.Select(user => user.ID).ToList();

            baList.ForEach(access =>
            {
                if (userIds.Contains(access.UserID))
                    Delete(access.ID);
            });
        }

        /// <summary>
        /// Deletes every universal user's credentials by ID, then calls DesFire.syncLocal.
        /// </summary>
        public async Task removeAllUniversalCredential()
        {
            var getAllCountTask = Task.Run(() => GetAll().ToList());
            var baList = await getAllCountTask;

            IList<User> universalUsers = await ManagerRegistry.Users.GetAllAsync(u => u.IsUniversalUser);
            IList<long> userIds = universalUsers.Select(user => user.ID).ToList();

            baList.ForEach(access =>
            {
                if (userIds.Contains(access.UserID))
                    Delete(access.ID);
            });

            ManagerRegistry.DesFire.syncLocal();
        }

        /// <summary>
        /// The stored row is deleted only when the cache entry and the card images were removed; a
        /// false return leaves the credential in the store.
        /// </summary>
        public async Task<bool> Delete(BuildingAccess ba)
        {
            bool isProcessed = await RemoveCredentialFromAllStorage(ba);
            if (isProcessed)
            {
                Delete(ba.ID);
            }

            return isProcessed;
        }

        /// <summary>
        /// Creates the credential on the server under the logged-in user's account, then stores the
        /// reply; a UserID of zero or less in the reply is set to loggedInUser.ID.
        /// </summary>
        public async Task<BuildingAccess> Create(User loggedInUser, BuildingAccess buildingAccesses,
                                                 CancellationToken cancellationToken = default)
        {
            var creatingBuildingAccess =
                await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().Create(loggedInUser.AccountID, loggedInUser.ID, buildingAccesses, cancellationToken);

            return await ProcessSingleNetworkResult(
                creatingBuildingAccess,
                this,
                cancellationToken, doAfterGet, loggedInUser);
        }

        /// <summary>
        /// Same flow as Create, using the server's update call.
        /// </summary>
        public async Task<BuildingAccess> Update(User loggedInUser, BuildingAccess buildingAccesses,
                                                 CancellationToken cancellationToken = default)
        {
            var updatingBuildingAccess =
                await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().Update(loggedInUser.AccountID, loggedInUser.ID, buildingAccesses, cancellationToken);

            return await ProcessSingleNetworkResult(
                updatingBuildingAccess,
                this,
                cancellationToken, doAfterGet, loggedInUser);
        }

        /// <summary>
        /// A server-side check only; nothing is stored.
        /// </summary>
        public async Task<bool> CheckExist(User loggedInUser, BuildingAccess buildingAccesses,
                                           CancellationToken cancellationToken = default)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().CheckExist(loggedInUser, buildingAccesses, cancellationToken);
        }

        /// <summary>
        /// The card number is sent as its decimal string, for example 12345 becomes "12345".
        /// </summary>
        public async Task<bool> CheckCardNumberUsed(User loggedInUser, long cardSystemId, long cardNumber,
                                                    CancellationToken cancellationToken = default)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore()
                    .CheckCardNumberUsed(loggedInUser, cardSystemId, $"{cardNumber}", cancellationToken);
        }

        /// <summary>
        /// Writes the time and location onto both the stored copy and the caller's instance, then
        /// saves the stored copy. A credential missing from the store is left untouched, the
        /// caller's instance included.
        /// </summary>
        public async Task UpdateLastLocationUsed(BuildingAccess ba, DateTime lastUsed, string lastLocation)
        {
            var activeBa = Get(ba.ID);
            if (activeBa != null)
            {
                activeBa.LastUsed = lastUsed;
                activeBa.LastLocation = lastLocation;
                ba.LastUsed = lastUsed;
                ba.LastLocation = lastLocation;

                await Set(activeBa);
            }
        }

        /// <summary>
        /// Same as UpdateLastLocationUsed, for the time only.
        /// </summary>
        public async Task UpdateLastUsed(BuildingAccess ba, DateTime lastUsed)
        {
            var activeBa = Get(ba.ID);

            if (activeBa != null)
            {
                activeBa.LastUsed = lastUsed;
                ba.LastUsed = lastUsed;
                await Set(activeBa);
            }
        }

        /// <summary>
        /// The caller's instance gets the new PIN once the server call returns without throwing,
        /// whatever the reply holds. The reply is then stored as the active user's.
        /// </summary>
        public async Task<BuildingAccess> UpdatePin(BuildingAccess ba, string pin,
                                                    CancellationToken cancellationToken = default)
        {
            User loggedInUser = GetActiveUser(true);
            BuildingAccess updatingBuildingAccess = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore()
                .UpdatePin(loggedInUser, ba, pin, cancellationToken);
            ba.UserPin = pin;

            return await ProcessSingleNetworkResult(
                updatingBuildingAccess,
                this,
                cancellationToken, doAfterGet, loggedInUser);
        }

        /// <summary>
        /// Post-processing step for Create, Update, UpdatePin, SyncData, AddSelfEnrollment and
        /// FetchUniversalCredential: each stored credential passes through its GetCardSystem
        /// extension.
        /// </summary>
        protected override BuildingAccess doAfterGet(BuildingAccess access)
        {
            return access.GetCardSystem();
        }

        /// <summary>
        /// Removing the cached reader match first means the next GetBAToOpenDoor runs the full
        /// lookup instead of answering with the cached pick.
        /// </summary>
        public async Task<BuildingAccess> SetAndCleanCredentialCaching(BuildingAccess ba)
        {
            CredentialCachingHelper.removeCredentialCachingById(ba.ID);
            return await Set(ba);
        }

        /// <summary>
        /// iOS only: stamps every credential that supports Apple Access with its current enable
        /// status and the present UTC time, then saves the whole list, changed or not.
        /// </summary>
        public async Task updateAppleAccessStatusCachingTime()
        {
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                var accesses = await GetAllAsync();
                foreach (var access in accesses)
                {
                    if (access.IsSupportAppleAccess())
                    {
                        doUpdateLocalCaching(access, access.EnableAppleAccess, DateTime.UtcNow);
                    }
                }
                await Set(accesses);
            }
        }

        /// <summary>
        /// Reads the stored copy, not the caller's. It returns false when the credential lacks
        /// Apple Access support or is not in the store.
        /// </summary>
        public bool checkAppleAccessStatusExpire(BuildingAccess ba)
        {
            if (ba.IsSupportAppleAccess())
            {
                var access = Get(ba.ID);
                if (access == null) return false;
                return access.IsAppleAccessStatusExpired();
            }
            return false;
        }

        /// <summary>
        /// Copies the refreshed effective period, status and wallet information onto a credential,
        /// then records the status caching.
        /// </summary>
        private void doUpdateLocalCredential(BuildingAccess ba, bool status, DateTime time, AppleWalletInformation appleWalletInformation, DateTime startDate, DateTime expiryDate)
        {
            ba.EffectDate = startDate;
            ba.Expiry = expiryDate;
            ba.EnableAppleAccess = status;
            ba.AppleWalletInformation = appleWalletInformation;
            doUpdateLocalCaching(ba, status, time);
        }

        /// <summary>
        /// DisableAppleAccessAfterExporting is always the inverse of status, and the time records
        /// when that status was cached.
        /// </summary>
        private void doUpdateLocalCaching(BuildingAccess ba, bool status, DateTime time)
        {
            ba.DisableAppleAccessAfterExporting = !status;
            ba.EnableAppleAccessStatusCacheTime = time;
        }

        /// <summary>
        /// On iOS, with Apple Access supported by the card system, the refreshed values go onto
        /// both the caller's instance and the stored copy with one shared time; only the stored
        /// copy is saved.
        /// </summary>
        public async Task updateAppleAccessStatus(BuildingAccess ba, BuildingAccess baAfterRefresh)
        {
            var isSupport = ba.CardSystem.IsSupportAppleAccess();
            var isIos = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS;
            if (isSupport && isIos)
            {

                bool status = baAfterRefresh.EnableAppleAccess;
                AppleWalletInformation appleWalletInformation = baAfterRefresh.AppleWalletInformation;
                DateTime startDate = baAfterRefresh.EffectDate;
                DateTime expiryDate = baAfterRefresh.Expiry;
                DateTime time = DateTime.UtcNow;
                var access = await GetAsync(ba.ID);
                doUpdateLocalCredential(ba, status, time, appleWalletInformation, startDate, expiryDate);
                doUpdateLocalCredential(access, status, time, appleWalletInformation, startDate, expiryDate);
                await Set(access);
            }
        }

        /// <summary>
        /// Same pattern for an export result: both copies get the status and one shared time, and
        /// only the stored copy is saved.
        /// </summary>
        public async Task updateAppleAccessStatusAfterExporting(BuildingAccess ba, bool status)
        {
            if (ba.IsSupportAppleAccess())
            {
                DateTime time = DateTime.UtcNow;
                var access = await GetAsync(ba.ID);
                doUpdateLocalCaching(ba, status, time);
                doUpdateLocalCaching(access, status, time);
                await Set(access);
            }
        }

        /// <summary>
        /// Card images referenced before the sync but not after it are deleted for that user.
        /// Example: images {a, b} before and {b, c} after means only a is deleted.
        /// </summary>
        public override async Task<SyncStatus<BuildingAccess>> SyncAll(long parentId, IList<BuildingAccess> models)
        {
            var beforeSyncImages = (await ListByParentAsync(parentId)).GetCardImages();
            var result = await base.SyncAll(parentId, models);
            var afterSyncImages = (await ListByParentAsync(parentId)).GetCardImages();
            beforeSyncImages.Except(afterSyncImages).ToList()
                .ForEach((string image) => { ManagerRegistry.MediaFiles.DeleteMediaFile(image, parentId); });

            return result;
        }

        /// <summary>
        /// The server call is made as the active user, while usr only fills a missing UserID in the
        /// reply; a fixed 0L is passed after expiry.
        /// </summary>
        public async Task<BuildingAccess> AddSelfEnrollment(User usr, long cardSystemId, string serial,
                                                            string wiegand, string imageCode = null,
                                                            long expiry = 0L,
                                                            CancellationToken cancellationToken = default)
        {
            var user = GetActiveUser();

            //use selected card system ID
            var credential = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore()
                .AddSelfEnrollment(user, cardSystemId, serial, wiegand, imageCode, expiry, 0L, cancellationToken);
            return await ProcessSingleNetworkResult(
                credential, this,
                cancellationToken, doAfterGet, usr);
        }

        /// <summary>
        /// Wraps the callback-based location check in a Task; TrySetResult makes a second callback
        /// harmless. Every status except CannotOpenPage and Denied counts as granted.
        /// </summary>
        private static Task<bool> IsLocationPermissionGranted()
        {
            TaskCompletionSource<bool> checkResult = new TaskCompletionSource<bool>();
            LocationService.Check(status =>
            {
                checkResult.TrySetResult(
                    status != LocationServiceStatus.CannotOpenPage &&
                    status != LocationServiceStatus.Denied);
                Log.Debug(TAG, $"Location permission status {status}");
            });
            return checkResult.Task;
        }

        /// <summary>
        /// Success when the credential has no current access rule or no geofence. Otherwise the
        /// steps run in this order: build the shape, check permission, get a location, check for a
        /// fake location, test containment.
        /// </summary>
        public static async Task<OpenResult> CheckGeoFencing(BuildingAccess ba, bool isBG)
        {
            var state = true;
            IShape shape;
            if (ba.CurrentAccessRule != null && ba.CurrentAccessRule.Geofencing != null)
            {
                var gft = ba.CurrentAccessRule.Geofencing;

                if (gft.Type == GeoFencingType.Circle)
                {
                    shape = new Circle(gft.CenterPoint.Lat, gft.CenterPoint.Lng, gft.Radius);
                }
                else
                {
                    // A polygon with no boundary points counts as no fence and passes before any
                    // permission or location check.
                    if (gft.BoundaryPoints.Count == 0)
                    {
                        return OpenResult.Success;
                    }
                    shape = new PolyGon(gft.BoundaryPoints);
                }

                bool isPermissionGranted = await IsLocationPermissionGranted();
                if (!isPermissionGranted)
                {
                    return OpenResult.Geofencing;
                }

                // Continuous updates are started only in the foreground and only when they are not
                // already running; a background call relies on the cached or one-shot location.
                if (!LocationService.IsUdating && !isBG)
                    LocationService.StartUpdate(true, null, 2000, 1);


                // The cached location is used first; while it stays null, up to three one-shot
                // requests follow.
                Cyteno.Core.Services.GPSPosition positionNow = LocationService.GetLocation();

                // Because location services acquire at a different rate, we use GetLocationNow instead
                if (positionNow == null)
                {
                    // After this line of code, there will be a prompt for location permissions. 
                    // Only available when permissions are needed
                    positionNow = await LocationService.GetLocationNow(20, 20);
                }

                // Max attempt to retrieve location by wifi and cell tower max 3 times.
                if (positionNow == null)
                {
                    // If location is null try one more time
                    positionNow = await LocationService.GetLocationNow(20, 20);
                }

                if (positionNow == null)
                {
                    // If location is null try one more time
                    positionNow = await LocationService.GetLocationNow(20, 20);
                }

                if (positionNow != null)
                {
                    // A fake location is checked only once a position exists, and it takes
                    // precedence over containment.
                    if (LocationService.IsFakeGPS())
                    {
                        return OpenResult.GeofencingLocationFake;
                    }

                    // FindPoint decides using the fix's accuracy; false maps to Geofencing below.
                    state = shape.FindPoint(positionNow.Latitude, positionNow.Longitude, positionNow.Accuracy);
                }
                else
                {
                    // No position after all attempts gives GeofencingLocation, which differs from
                    // being outside the fence.
                    return OpenResult.GeofencingLocation;
                }
            }

            return state ? OpenResult.Success : OpenResult.Geofencing;
        }

        /// <summary>
        /// Only a rule with OpenWhenDeviceUnlockOnly can fail, and only while the device is locked;
        /// with no rule the result is Success.
        /// </summary>
        public static OpenResult CheckDeviceUnLock(BuildingAccess ba)
        {
            var result = OpenResult.Success;
            if (ba.CurrentAccessRule != null && ba.CurrentAccessRule.OpenWhenDeviceUnlockOnly)
            {
                if (Security.IsDeviceLocked())
                {
                    result = OpenResult.DeviceLocking;
                }
            }

            return result;
        }


        /// <summary>
        /// Like fetchById, but for the given user, who also fills a missing UserID in the reply.
        /// </summary>
        public async Task<BuildingAccess> SyncData(User user, BuildingAccess ba,
            CancellationToken cancellationToken = default)
        {
            BuildingAccess result =
                await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().fetchById(user, ba, cancellationToken);
            return await ProcessSingleNetworkResult(
                result, this,
                cancellationToken, doAfterGet, user);
        }

        /// <summary>
        /// Returns the raw server list and stores nothing; FetchByUser adds storing. For a
        /// non-default company the request names a creator: the logged-in user when the IDs match,
        /// whose CompanyID is then set to companyId on that same object, otherwise a new User
        /// holding only ID and CompanyID. For the default company the list is requested for the
        /// logged-in user, and userId is ignored.
        /// </summary>
        private async Task<IList<BuildingAccess>> FetchByUserAsync(User loggedInUser,
                                                                   long userId, long companyId,
                                                                   CancellationToken cancellationToken = default)
        {
            Task<IList<BuildingAccess>> fromServer;
            if (companyId != Company.DEFAULT_COMPANY_ID)
            {
                User creator;
                if (userId == loggedInUser.ID)
                {
                    creator = loggedInUser;
                }
                else
                {
                    creator = new User { ID = userId };
                }

                creator.CompanyID = companyId;
                fromServer = global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().ListByUser(loggedInUser.AccountID, loggedInUser.ID, creator.ID, creator.CompanyID, cancellationToken);
            }
            else
            {
                fromServer = global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore().ListByUser(loggedInUser.AccountID, loggedInUser.ID, loggedInUser.ID, cancellationToken: cancellationToken);
            }


            return await fromServer;
        }

        /// <summary>
        /// Stores each fetched credential, filling a UserID of zero or less with loggedInUser.ID,
        /// and passes each through GetCardSystem.
        /// </summary>
        public async Task<IList<BuildingAccess>> FetchByUser(User loggedInUser, long userId, long companyId,
                                                         CancellationToken cancellationToken = default)
        {
            return await ProcessNetworkResult(
                await FetchByUserAsync(loggedInUser, userId, companyId, cancellationToken),
                this,
                cancellationToken,
                BuildingAccessExtensions.GetCardSystem, loggedInUser);
        }

        public async Task<string> FetchPassDesign(BuildingAccess credential,
            CancellationToken cancellationToken = default)
        {
            var user = GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore()
                .FetchPassDesign(user, credential.ID, cancellationToken);
        }

        /// <summary>
        /// This overload ignores userID; the pass design is asked for as the active user.
        /// </summary>
        public async Task<string> FetchPassDesign(long cardId, long userID = -1,
            CancellationToken cancellationToken = default)
        {
            var user = GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore()
                .FetchPassDesign(user, cardId, cancellationToken);
        }

        /// <summary>
        /// This returns null for a null user. Otherwise it reads the user's universal credential
        /// from the universal-credential endpoint and processes it like any other single credential.
        /// </summary>
        public async Task<BuildingAccess> FetchUniversalCredential(User user,
            CancellationToken cancellationToken = default)
        {
            if (user == null)
            {
                return null;
            }

            BuildingAccess rs = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetConfigStore()
                .FetchUniversalCredential(user, cancellationToken: cancellationToken);

            return await ProcessSingleNetworkResult(rs,
                                                    this,
                                                    cancellationToken, doAfterGet, user);
        }

        /// <summary>
        /// Writes every stored access again through the v2 repository, so that each row's licence
        /// flag follows the access's licence-agreement status; the statuses are not changed.
        /// </summary>
        public void MigrateLicenseStatusForBuildingAccess()
        {
            // Nothing happens without a v2 delegate or when the store is empty.
            if (managerV2Delegate == null)
            {
                return;
            }
            IList<BuildingAccess> models = GetAll();
            if (models != null && models.Count > 0)
            {
                managerV2Delegate.Save2222(models);
            }
        }

        /// <summary>
        /// Stores the credential the server returned for the given user (doAfterFetchAsync) and
        /// hands the stored copy through doAfterGet. A null result stays null.
        /// </summary>
        private static async Task<BuildingAccess> ProcessSingleNetworkResult(BuildingAccess result,
            BuildingAccessManager manager, CancellationToken cancellationToken,
            Func<BuildingAccess, BuildingAccess> doAfterGet = null, User user = null)
        {
            // Cancellation is checked only after the null test, so a null reply returns null even
            // when cancelled. Example: a reply with UserID 0 and user 42 is stored as user 42; a
            // reply with UserID 17 keeps 17.
            if (result == null) return null;
            cancellationToken.ThrowIfCancellationRequested();
            if (user != null && result.UserID <= 0) result.UserID = user.ID;
            BuildingAccess stored = await manager.doAfterFetchAsync(result);
            return doAfterGet == null ? stored : doAfterGet(stored);
        }

        /// <summary>
        /// The list form of ProcessSingleNetworkResult: every credential is stored for the user and
        /// handed through doAfterGet.
        /// </summary>
        private static async Task<IList<BuildingAccess>> ProcessNetworkResult(IList<BuildingAccess> results,
            BuildingAccessManager manager, CancellationToken cancellationToken,
            Func<BuildingAccess, BuildingAccess> doAfterGet = null, User user = null)
        {
            // Same order as the single form: null check, cancellation check, then UserID filling
            // for entries with zero or less.
            if (results == null) return null;
            cancellationToken.ThrowIfCancellationRequested();
            if (user != null)
            {
                foreach (BuildingAccess result in results.Where(result => result.UserID <= 0))
                    result.UserID = user.ID;
            }
            IList<BuildingAccess> stored = await manager.doAfterFetchAsync(results);
            return doAfterGet == null ? stored : stored.Select(doAfterGet).ToList();
        }

        /// <summary>
        /// The candidates whose card data a card-parsing reader reads itself: their card type is
        /// filled in first (assignCardType), then MIFARE Classic and UID-only card systems are kept,
        /// the ones AuthenticateByLfOrHf sends down the LF path.
        /// </summary>
        private async Task<IList<BuildingAccess>> getBAforHWParsing(IList<BuildingAccess> accesses, Reader reader, OpenDoorType type)
        {
            // Candidates are loaded one after another; assignCardType fills their card data, and a
            // candidate with no card format afterwards is skipped.
            IList<BuildingAccess> result = new List<BuildingAccess>();
            foreach (var access in accesses)
            {
                await assignCardType(access);
                if (access.CardSystem?.CardFormat == null) continue;
                if (access.CardSystem.CardFormat.TypeMapped.Type == Cyrodor.ZalleRix.CardSimLib.Card.CardType.Mifare_Classic
                    || access.CardSystem.IsMifareUidOnly())
                    result.Add(access);
            }
            return result;
        }

        /// <summary>
        /// The candidates whose stored DESFire data (ManagerRegistry.BleDesFire) holds an
        /// application with the given AID (its hex ApplicationId); -1 matches none.
        /// </summary>
        private static Task<IList<BuildingAccess>> FilterMatchAccessByKey(IList<BuildingAccess> accesses, long aid)
        {
            // Runs on a background task. Every stored DESFire credential whose key sets hold an
            // application whose ID parses as hex to aid contributes its Id, and the candidates are
            // then kept by ID. Example: ApplicationId "1A" parses to 26, so aid 26 matches it; an
            // ID that is not hex never matches.
            return Task.Run(() =>
            {
                var credentialIds = ManagerRegistry.BleDesFire.GetAll(null)
                    .SelectMany(data => data.CredentialSystems)
                    .SelectMany(system => system.Credentials)
                    .Where(credential => credential.Keysets
                        .SelectMany(keyset => keyset.Applications)
                        .Any(application => long.TryParse(application.ApplicationId, System.Globalization.NumberStyles.HexNumber, null, out long applicationId)
                                            && applicationId == aid))
                    .Select(credential => credential.Id)
                    .ToList();
                IList<BuildingAccess> result = accesses.Where(access => credentialIds.Contains(access.ID)).ToList();
                return result;
            });
        }

        /// <summary>
        /// The newest (Timestamp) of the candidates that are among the matched credentials; null
        /// when none is.
        /// </summary>
        private static BuildingAccess LatestMatchingAccess(IEnumerable<BuildingAccess> candidates, IEnumerable<BuildingAccess> matched)
        {
            // Matching uses IDs rather than references, so different instances of the same
            // credential still match.
            var matchedIds = matched.Select(access => access.ID).ToList();
            return candidates.Where(access => matchedIds.Contains(access.ID)).MaxBy(access => access.Timestamp);
        }

        /// <summary>
        /// The credential's Wiegand bits (CardWiegand: its card number as encoded with its card
        /// format and facility) as bytes, right-aligned, so 26 bits give 4 bytes. A credential with
        /// no Wiegand bits, or with a character other than 0 and 1 in them, throws FormatException.
        /// </summary>
        private static byte[] WiegandBytes(BuildingAccess ba)
        {
            string bits = ba.CardWiegand;
            if (string.IsNullOrEmpty(bits) || bits.Any(bit => bit != '0' && bit != '1'))
                throw new FormatException($"credential {ba.ID} has no Wiegand bits");
            // Left padding to a multiple of 8 right-aligns the value. Example: "101" becomes
            // "00000101", which gives the single byte 0x05; 26 bits pad to 32.
            bits = bits.PadLeft((bits.Length + 7) / 8 * 8, '0');
            byte[] bytes = new byte[bits.Length / 8];
            // Each 8-character group is read as a base-2 byte, most significant group first.
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(bits.Substring(i * 8, 8), 2);
            return bytes;
        }

        /// <summary>
        /// Keeps, in order, the credentials whose Wiegand bytes can be had (WiegandBytes), with
        /// those bytes; the others are logged and dropped.
        /// </summary>
        private static (IList<BuildingAccess> accessMatched, IList<byte[]> bytesList) MatchAccessCredentialByWiegand(
            IEnumerable<BuildingAccess> accesses)
        {
            IList<BuildingAccess> accessMatched = new List<BuildingAccess>();
            IList<byte[]> bytesList = new List<byte[]>();
            // Empty input yields two empty lists.
            foreach (var access in accesses)
            {
                try
                {
                    bytesList.Add(WiegandBytes(access));
                    accessMatched.Add(access);
                }
                catch (FormatException e)
                {
                    Log.Privacy(TAG, $"MatchAccessCredentialByWiegand: {e.Message}");
                }
            }
            return (accessMatched, bytesList);
        }

        /// <summary>
        /// Removes the credential from the device's other stores: its cached reader match and its
        /// card images in the media store. False when one of them fails.
        /// </summary>
        private static async Task<bool> RemoveCredentialFromAllStorage(BuildingAccess ba)
        {
            // Any exception from cache removal or image deletion gives false; images deleted
            // before the failure stay deleted.
            try
            {
                CredentialCachingHelper.removeCredentialCachingById(ba.ID);
                // The credential is wrapped in a one-item list to use the GetCardImages list
                // extension, and each image is deleted on a background task under the credential's
                // UserID.
                foreach (string image in new List<BuildingAccess> { ba }.GetCardImages())
                {
                    await Task.Run(() => ManagerRegistry.MediaFiles.DeleteMediaFile(image, ba.UserID));
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, $"can not remove credential {ba.ID} from the stores.", e);
                return false;
            }
        }
    }
}
