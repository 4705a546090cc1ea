using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Platform;
using User = com.cyrodor.Access.Models.User;
using LicenseStatus = com.cyrodor.Access.Models.LicenseStatus;

namespace AccessControl
{
    /// <summary>
    /// The credential calls of the wallet SDK: lists and syncs through the app's managers, auto
    /// authentication and self-enrolment through the SDK's credential manager.
    /// </summary>
    public class WalletClient
    {
        private static WalletClient current;

        public static WalletClient GetInstance()
        {
            if (current == null) current = new WalletClient();
            return current;
        }

        /// <summary>
        /// The stored credentials of the user, or of every user when none is given.
        /// </summary>
        public Task<IList<BuildingAccess>> GetCredentials(User user)
        {
            return ManagerRegistry.BuildingAccesses.GetAllAsync(ba => user == null || ba.UserID == user.ID);
        }

        /// <summary>
        /// The card format of each building system, keyed by the building system's id; systems
        /// without a card system or format are left out.
        /// </summary>
        public async Task<IDictionary<long, CardFormat>> getCardFormatDictionary(IList<long> buildingSystemIds)
        {
            var result = new Dictionary<long, CardFormat>();
            var cardSystems = await ManagerRegistry.CardSystems.GetAllAsync(cs => buildingSystemIds.Contains(cs.BuildingSystemID));
            foreach (var cardSystem in cardSystems)
            {
                if (result.ContainsKey(cardSystem.BuildingSystemID)) continue;
                var cardFormat = await App.Access.AccessHelpers.FindCardFormatAsync(cardSystem.CardFormatID);
                if (cardFormat != null) result.Add(cardSystem.BuildingSystemID, cardFormat);
            }
            return result;
        }

        /// <summary>
        /// Export to an external wallet is not offered on this platform.
        /// </summary>
        public void ExportCredentialToExternalWallet(long credentialId, long userId, Action<string> completion)
        {
            throw new NotSupportedException();
        }

        public async Task<SWDKErrorCode> A(long licenseAgreementKey, long userId, LicenseStatus status)
        {
            var done = await ManagerRegistry.BuildingSystems.UpdateLicenseStatus(licenseAgreementKey, status, userId);
            return done ? SWDKErrorCode.SUCCESS : SWDKErrorCode.FAIL;
        }

        public Task<LicenseAgreement> A(long buildingAccessKey, long userId)
        {
            return ManagerRegistry.BuildingSystems.RetrieveLicenseAgreementForBuildingAccess(buildingAccessKey, userId);
        }

        /// <summary>
        /// Apple Access data is not offered on this platform.
        /// </summary>
        public void GetAppleAccessData(string serialNumber, Action<string> completion, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<SWDKErrorCode> EnableAutoAuthentication(long credentialId, bool enabled)
        {
            return App.Logging.CredentialManager.GetInstance().UpdateAuthenticateAsync(credentialId, enabled);
        }

        public Task<SelfEnrollInfo> Enroll(Reader reader, string coreUuid, string sensorSerialNumber, long cardSystemId,
            Func<SelfEnrollStep, Task<bool>> stepAction, CancellationToken cancellationToken)
        {
            return App.Logging.CredentialManager.GetInstance().EnrollSelfAsync(reader, coreUuid, sensorSerialNumber, cardSystemId, stepAction, cancellationToken);
        }

        public Task<BuildingAccess> SyncData(User user, BuildingAccess ba)
        {
            return ManagerRegistry.BuildingAccesses.fetchById(ba);
        }

        public Task<BuildingSystem> Sync(long id, User user)
        {
            return ManagerRegistry.BuildingSystems.Sync(id, user);
        }

        public Task<IList<BuildingAccess>> SyncAll(bool useLocal)
        {
            return ManagerRegistry.BuildingAccesses.SyncAll(useLocal);
        }
    }

    /// <summary>
    /// Tells the host that the first credential load has finished.
    /// </summary>
    public static class ExternalSDK
    {
        public static event Action PreLoadingCompleted;

        public static void onPreLoadingCompleted()
        {
            PreLoadingCompleted?.Invoke();
        }
    }
}
