/*
 * Keeps a local store of DESFire data per building (identity) system, along with an in-memory list
 * of which credentials have data loaded. A sync runs per credential: checkExpire compares the
 * stored data with the credential and card system modification times and card number,
 * fetchAndStore checks the server clock, fetch calls the "wallet_v2" API, and store saves the data
 * under the system ID. setLoaded then records one CredentialEntry per credential in the data and
 * passes it to the change handler. hasData and tryCheckingData answer from that list,
 * loadLocalData rebuilds it from storage, and getValidCredential trims credentials to those that
 * match local building accesses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.desfire;
using com.cyrodor.Access.Models;
using Platform;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Device = Cyteno.Core.Services.Device;

namespace AccessUtilities
{
    public class CredentialEntry : Base
    {
        private readonly string type;
        private readonly long isId;
        private readonly long credId;
        /// <summary>
        /// State is the only field that changes after construction.
        /// </summary>
        private ValidationState state;

        public string GetEntryType()
        {
            return type;
        }

        public long GetIdentitySystemId()
        {
            return isId;
        }

        public long GetCreatorId()
        {
            return credId;
        }

        public ValidationState GetState()
        {
            return state;
        }

        public void SetState(ValidationState value)
        {
            state = value;
        }

        public CredentialEntry(string type, long isId, long creId, ValidationState state)
        {
            this.type = type;
            this.isId = isId;
            credId = creId;
            this.SetState(state);
        }

        public override bool Equals(object obj)
        {
            CredentialEntry credentialEntry = obj as CredentialEntry;
            if (credentialEntry == null)
            {
                return false;
            }

            // Equality uses only the type name and creator ID, so two entries for the same
            // credential in different identity systems or states count as equal; listState.Remove
            // relies on this.
            return GetEntryType() == credentialEntry.GetEntryType() && GetCreatorId() == credentialEntry.GetCreatorId();
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // For example, type "X", system 12, credential 34 and loadedLocal give "X-12-34:
            // loadedLocal".
            return string.Format("{0}-{1}-{2}: {3}", GetEntryType(), GetIdentitySystemId(), GetCreatorId(), GetState());
        }
    }


    public abstract class DesFireCache<T0> : GenericManager<T0>
        where T0 : DesFireData
    {
        private readonly string LOG_TAG;
        /// <summary>
        /// Receives each entry that setLoaded records, with submit true; entries whose creator is
        /// -1 are never passed to it.
        /// </summary>
        private Action<CredentialEntry, bool> onHandleDesfireStatus;

        /// <summary>
        /// Lives only in memory; after a restart it is empty until store or loadLocalData fills it
        /// again.
        /// </summary>
        private readonly IList<CredentialEntry> listState = new List<CredentialEntry>();

        protected DesFireCache()
        {
            // Uses the runtime type, so logs carry the concrete subclass name.
            LOG_TAG = GetType().Name;
        }

        public abstract Task syncLocal();

        /// <summary>
        /// The data type this cache holds, as the server and DesfireCaching take it.
        /// </summary>
        public System.Type Type => typeof(T0);

        public Action<CredentialEntry, bool> GetChangedHandler()
        {
            return onHandleDesfireStatus;
        }

        public void SetChangedHandler(Action<CredentialEntry, bool> value)
        {
            onHandleDesfireStatus = value;
        }

        public async Task syncByCredential(User user, IList<BuildingAccess> credentials,
            CancellationToken cancellationToken)
        {
            await fetchAndStore(user, credentials, cancellationToken);
        }

        protected async Task fetchAndStore(User user, IList<BuildingAccess> credentials,
            CancellationToken cancellationToken)
        {
            // Credentials are checked and fetched one after another; only those that checkExpire
            // marks expired reach the server.
            foreach (var credential in credentials)
            {
                var (expired, checkTime) = checkExpire(credential);
                if (expired)
                {
                    await fetchAndStore(user, credential, checkTime, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Fetches and stores the data of each expired building system, for the installer.
        /// </summary>
        protected async Task fetchAndStore(User user, IList<BuildingSystem> buildingSystems,
            CancellationToken cancellationToken)
        {
            foreach (var buildingSystem in buildingSystems)
            {
                var (expired, checkTime) = checkExpire(buildingSystem.ID);
                if (!expired)
                {
                    continue;
                }
                // Data with no credentials is recorded with creator -1, which keeps it out of the
                // change handler.
                var data = await fetch(user, buildingSystem.ID, checkTime, cancellationToken);
                if (data != null)
                {
                    await store(data, buildingSystem.ID, -1L);
                }
            }
        }

        /// <summary>
        /// Marks each stored data entry loaded, one entry per credential it holds (creator -1 when
        /// it holds none).
        /// </summary>
        public void loadLocalData()
        {
            foreach (var data in GetAll())
            {
                // The first credential ID is only a fallback; setLoaded records every credential
                // the data holds when there are any.
                setLoaded(data, getFirstCredId(data));
            }
        }

        private Task apply(T0 data, BuildingAccess credential)
        {
            // The credential's building system ID becomes the storage key, and the credential ID
            // is the fallback creator when the data lists no credentials.
            return store(data, credential.CardSystem.BuildingSystemID, credential.ID);
        }

        private async Task store(T0 data, long identitySystemId, long credentialId)
        {
            // Both ID and IdentitySystemId carry the system ID, so Get(buildingSystemID) in
            // checkExpire and findLocal both find this item; saving replaces any earlier data for
            // that system.
            data.ID = identitySystemId;
            data.IdentitySystemId = identitySystemId;
            await Set(data);
            setLoaded(data, credentialId);
        }

        private void setLoaded(T0 data, long credentialId)
        {
            // Collects credential IDs across all credential systems: systems holding credentials 5
            // and 7 give two entries, while no credentials at all give one entry for credentialId.
            var ids = data.CredentialSystems.SelectMany(system => system.Credentials).Select(c => c.Id).ToList();
            if (ids.Count == 0)
            {
                ids.Add(credentialId);
            }
            foreach (var id in ids)
            {
                var entry = new CredentialEntry(typeof(T0).Name, data.IdentitySystemId, id, ValidationState.loadedLocal);
                // Removing first replaces any entry with the same type and creator, so the list
                // holds one entry per credential with its latest identity system.
                listState.Remove(entry);
                listState.Add(entry);
                callHandle(entry, true);
            }
        }

        /// <summary>
        /// Deletes the data of the building systems of the credentials that match.
        /// </summary>
        protected async Task deleteByCredential(CancellationToken cancellationToken, Func<BuildingAccess, bool> condition)
        {
            // Each credential's system ID comes from its card system, else a lookup by card system
            // ID, else -1.
            var systemIds = ManagerRegistry.BuildingAccesses.GetAll(condition)
                .Select(credential => credential.CardSystem?.BuildingSystemID ?? ManagerRegistry.CardSystems.Get(credential.CardSystemID)?.BuildingSystemID ?? -1L)
                .ToList();
            // The matches are copied before removal so the list is not changed while it is being
            // enumerated.
            foreach (var entry in listState.Where(entry => systemIds.Contains(entry.GetIdentitySystemId())).ToList())
            {
                listState.Remove(entry);
            }
            // Stored data uses the system ID as its ID, so this removes data for exactly those
            // systems.
            await DeleteAllAsync(data => systemIds.Contains(data.ID));
        }

        private T0 findLocal(long identitySystemId)
        {
            return GetAll().FirstOrDefault(e => e.IdentitySystemId == identitySystemId);
        }

        private (bool result, DateTime systemTime) isOnlineExpired(long identitySystemId)
        {
            var local = findLocal(identitySystemId);
            if (local == null)
            {
                // With no local data the system counts as expired, with no reference time.
                return (result: true, systemTime: DateTime.MinValue);
            }

            var buildingSystem = ManagerRegistry.BuildingSystems.Get(identitySystemId);
            if (buildingSystem != null)
            {
                // A building system with no update time counts as expired; otherwise any
                // difference from the stored UpdatedTime does.
                var isServerTimeOut = buildingSystem.UpdatedTime == DateTime.MinValue;
                var expired = buildingSystem.UpdatedTime != local.UpdatedTime;
                return (result: isServerTimeOut || expired, systemTime: buildingSystem.UpdatedTime);
            }

            // Without a local building system record the data is treated as current.
            return (result: false, DateTime.MinValue);
        }

        public (bool, DateTime) checkExpire(long identitySystemId)
        {
            // When DesfireCaching does not report the system expired, the online comparison is
            // skipped and the result is not expired.
            if (!DesfireCaching.isExpired(identitySystemId, typeof(T0)))
            {
                Log.Privacy(LOG_TAG, $"identitySystemId={identitySystemId} is missing cache.");
                return (false, DateTime.MinValue);
            }

            var (result, systemTime) = this.isOnlineExpired(identitySystemId);
            if (!result)
            {
                Log.Debug(LOG_TAG, $"identitySystemId={identitySystemId} is missing data or outdated. systemTime" +
                                    ": {systemTime}");
            }

            return (result, systemTime);
        }

        public (bool, DateTime) checkExpire(BuildingAccess credential)
        {
            // Takes the later of the two modification times; credential 10:00 and card system
            // 11:00 give 11:00.
            var newDataCheckTime = credential.Modified > credential.CardSystem.Modified
                ? credential.Modified
                : credential.CardSystem.Modified;
            var local = this.Get(credential.CardSystem.BuildingSystemID);
            // No stored data for the building system means a fetch is needed.
            if (local == null) return (true, newDataCheckTime);

            Log.Privacy(LOG_TAG, string.Format("BuildingAccess.Modified:{0:dd/M/yyyy HH:mm:ss}" +
                                               " cardSystem.Modified:{1:dd/M/yyyy HH:mm:ss}" +
                                               " newDataCheckTime: {2:dd/M/yyyy HH:mm:ss} " +
                                               " data.UpdatedTime: {3:dd/M/yyyy HH:mm:ss}",
                credential.Modified,
                credential.CardSystem.Modified,
                newDataCheckTime,
                local.UpdatedTime
                )
            );
            // The stored UpdatedTime must equal the check time exactly; any difference, earlier or
            // later, counts as a change.
            if (local.UpdatedTime != newDataCheckTime)
            {
                Log.Privacy(LOG_TAG, $"credentialId={credential.ID} isId={credential.CardSystem.BuildingSystemID} has" +
                                     $" changed in access settings.");
                return (true, newDataCheckTime);
            }

            var local_cs = local.CredentialSystems.FirstOrDefault();
            // Only the first credential of the first credential system is compared; with none
            // stored, "-1" stands in and is compared as text to the card number.
            var cardNumber = "-1";
            if (local_cs != null)
            {
                var local_cre = local_cs.Credentials.FirstOrDefault();
                if (local_cre != null)
                    cardNumber = local_cre.CredentialNumber;
            }

            if (cardNumber != credential.CardNumber.ToString())
            {
                Log.Privacy(LOG_TAG, $"credentialId={credential.ID} isId={credential.CardSystem.BuildingSystemID} has" +
                                     $" changed in access settings.");
                return (true, newDataCheckTime);
            }

            Log.Privacy(LOG_TAG, $"credentialId={credential.ID} isId={credential.CardSystem.BuildingSystemID} passed" +
                                 $" expired check.");
            return (false, newDataCheckTime);
        }

        private async Task<T0> fetch(
            User user,
            long identitySystemId,
            DateTime checkTime,
            CancellationToken cancellationToken)
        {
            // The lambda accepts a response only for the requested system and only when CanUpdate
            // passes for the user's creation time and the check time.
            var response = await com.cyrodor.Access.Server.Server.Instance.Call("wallet_v2")
                .GetDataByMobileVersion(
                    new DesfireDataRequest
                    {
                        IdentitySystemId = identitySystemId
                    },
                    (res) => identitySystemId == res.IdentitySystemId && res.CanUpdate(user!.CreatedTime, checkTime),
                    Type,
                    cancellationToken
                );

            if (response.IsSuccess)
            {
                // Casts the response data to this cache's type, which fetch passes in as Type.
                return (T0)response.Data;
            }

            // No update required, use the current cache version
            if (response.ErrorCode == 1005)
            {
                // When this system is already marked loadedLocal, the stored item is returned and
                // stored again by the caller.
                if (listState.FirstOrDefault(entry => entry.GetIdentitySystemId() == identitySystemId &&
                                                      entry.GetState() == ValidationState.loadedLocal) != null)
                {
                    return this.GetAll().First(x => x.IdentitySystemId == identitySystemId);
                }

                // We still got 1005 while server has no data
                await DesfireCaching.reset();
                // After the caching reset, a null result means the caller stores nothing.
                return default(T0);
            }

            // Any other error clears the cache record for this system and type and returns null.
            DesfireCaching.clear(identitySystemId, Type);
            return default(T0);
        }

        private async Task fetchAndStore(
            User user,
            BuildingAccess credential,
            DateTime checkTime,
            CancellationToken cancellationToken)
        {
            T0 data = default(T0);

            // Data is fetched only when the server clock, converted from Java ticks, has reached
            // the check time; a failed time call or an earlier server time skips the fetch.
            var response = await ServerUtil.fetchCurrentTime(user!.AccountID);

            if (response.IsSuccess && response.Data.DateTime.FromJavaTicks() >= checkTime)
            {
                data = await this.fetch(user, credential.CardSystem.BuildingSystemID,
                    checkTime,
                    cancellationToken);
            }

            // BleDesFireData is never applied through this path, even when it is fetched.
            if (data != null && !(data is BleDesFireData))
            {
                await this.apply(data, credential);
            }
            else
            {
                Log.Info(LOG_TAG,
                    $"DesFire Data with credentialID={credential.CardSystem.BuildingSystemID} is either null" +
                    $" or expired.");
            }
        }

        private void callHandle(CredentialEntry state, bool submit)
        {
            // Creator -1 marks data without a real credential, so no handler call is made.
            if (state.GetCreatorId() == -1L)
                return;
            Log.Debug(LOG_TAG, $"callHandle {state}");
            GetChangedHandler()?.Invoke(state, submit);
        }

        protected T0 getValidCredential(T0 data, bool validate = false)
        {
            // Now is kept in Java ticks to match the conversions used on the access dates below.
            var now = DateTime.UtcNow.ToJavaTicks();
            var foundCredentialSystemIDs = ManagerRegistry.CardSystems
                .GetAccessibleCardSystemIDsFromSystem(data.ID);

            Log.Privacy(LOG_TAG, string.Format("data type: {0}\n" + "isId: {1}\n" +
                                               "foundCredentialSystemIDs: \n{2}", typeof(T0), data.ID,
                string.Join(" , ", foundCredentialSystemIDs)));
            // Each credential system is rebuilt: RelativeIds becomes the accessible card system
            // IDs for this system, only matching credentials are kept, and each kept one has
            // auto-authentication enabled.
            data.CredentialSystems = data.CredentialSystems
                .Select(e => new DesfireCredentialSystem
                {
                    Id = e.Id,
                    GmakKey = e.GmakKey,
                    RelativeIds = foundCredentialSystemIDs.ToArray(),
                    CardDataModel = e.CardDataModel,
                    Credentials = e.Credentials
                        .Where(c =>
                        {
                            // For BleDesFireData every credential is kept without any check.
                            if (typeof(T0) == typeof(BleDesFireData))
                            {
                                return true;
                            }

                            var match = ManagerRegistry.BuildingAccesses.Get(c.Id);
                            // cross check from local
                            if (match == null) return false;

                            // The stored card number must match the local building access; with
                            // validate false this check is the last one.
                            if (c.CredentialNumber != match.CardNumber.ToString()) return false;
                            if (!validate) return true;
                            // MinValue dates mean no limit; otherwise the effect date must be
                            // before now, the expiry after now, and the license accepted.
                            var effectedDate = match.EffectDate == DateTime.MinValue ||
                                               match.EffectDate.ToJavaTicks() < now;
                            var expiredDate = match.Expiry == DateTime.MinValue || match.Expiry.ToJavaTicks() > now;
                            var isTermAccept = match.isLicenseAccepted();
                            return effectedDate && expiredDate && isTermAccept;
                        }) // find the exactly match
                        .Select(e => new DesFireCredential
                        {
                            Id = e.Id,
                            CredentialNumber = e.CredentialNumber,
                            Keysets = e.Keysets,
                            enableAutoAuthenticate = true,
                        }).ToArray()
                }).ToArray();

            // The same data instance is changed in place and returned.
            return data;
        }

        public bool tryCheckingData(BuildingAccess buildingAccess = null, long credentialId = -1)
        {
            // If nothing is marked yet, the list is rebuilt from storage and checked again.
            if (!this.hasData(buildingAccess, credentialId))
                this.loadLocalData();

            return this.hasData(buildingAccess, credentialId);
        }

        public bool hasData(BuildingAccess buildingAccess = null, long credentialId = -1)
        {
            // Without a building access the lookup is by credential ID; the default -1 matches
            // entries recorded for data without credentials.
            if (buildingAccess == null)
            {
                return listState.FirstOrDefault(entry => entry.GetCreatorId() == credentialId &&
                                                         entry.GetState() == ValidationState.loadedLocal) != null;
            }

            // A credential is taken as loaded when it has its own entry or, failing that, when any
            // entry exists for its building system.
            if (listState.FirstOrDefault(entry => entry.GetCreatorId() == buildingAccess.ID &&
                                                  entry.GetState() == ValidationState.loadedLocal) != null)
            {
                return true;
            }

            long systemId = buildingAccess.CardSystem?.BuildingSystemID ?? -1L;
            if (systemId != -1L)
            {
                return listState.FirstOrDefault(entry => entry.GetIdentitySystemId() == systemId &&
                                                         entry.GetState() == ValidationState.loadedLocal) != null;
            }

            // If the card system is not found, the null system ID matches no entry and the result
            // is false.
            var cardSystem = ManagerRegistry.CardSystems.Get(buildingAccess.CardSystemID);
            return listState.FirstOrDefault(entry => entry.GetIdentitySystemId() == cardSystem?.BuildingSystemID &&
                                                     entry.GetState() == ValidationState.loadedLocal) != null;
        }

        private long getFirstCredId(T0 data)
        {
            try
            {
                // A missing system or credential, or a null list, falls back to -1.
                return data.CredentialSystems[0].Credentials[0].Id;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
