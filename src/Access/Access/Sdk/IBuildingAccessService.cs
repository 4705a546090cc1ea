using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.sdk.lib.Models;
using User = com.cyrodor.Access.Models.User;
using LicenseStatus = com.cyrodor.Access.Models.LicenseStatus;

namespace Access.Sdk
{
    public interface IBuildingAccessService : ISessionService
    {
        /// <summary>
        /// Credentials grouped by a long key; local defaults to true.
        /// </summary>
        Task<IEnumerable<Grouping<long, BuildingAccess>>> getCredentialsByUser(User user, bool local = true);
        /// <summary>
        /// A null user is allowed here; cache and isFirstTimeLoad adjust how loading happens.
        /// </summary>
        Task<IList<BuildingAccess>> getCredentials(User user = null, bool cache = false, bool isFirstTimeLoad = false);
        Task<IList<BuildingAccess>> getAll();
        Task<global::AccessControl.ExportedCredential> exportCredentialToExternalWallet(long credentialId, long userId);
        Task<bool> enableAutoAuthentication(long credentialId, bool enabled);
        Task<bool> approveLicenseAgreement(long userId, long licenseAgreementKey, LicenseStatus status, CancellationToken cancellationToken = default);
        /// <summary>
        /// userId defaults to -1, which stands for "not given".
        /// </summary>
        Task<LicenseAgreement> retrieveLicenseAgreementForBuildingAccess(long buildingAccessKey, long userId = -1, CancellationToken cancellationToken = default);
        BuildingAccess getCredential(long credentialId);
        void setCredential(BuildingAccess credential);
        Task<BuildingAccess> syncData(User user, BuildingAccess ba, ulong sessionID = 0);
        Task<BuildingSystem> Sync(long id, User user = null, ulong sessionID = 0);
        Task<IList<BuildingAccess>> syncAll(bool useLocal = true, ulong sessionID = 0);
        /// <summary>
        /// stepAction is awaited at each enrollment step, and its bool result feeds into the rest
        /// of the enrollment.
        /// </summary>
        Task<SelfEnrollInfo> enrollment(Reader reader, string coreUuid, string sensorSerialNumber, long cardSystemId, Func<SelfEnrollStep, Task<bool>> stepAction, ulong sessionID = 0);
    }
}
