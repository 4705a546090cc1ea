/*
 * Maps building access models to database rows: the whole model travels as JSON, and chosen fields
 * are also copied into their own columns. A row whose JSON yields no model becomes a stub flagged
 * NeedCleanUpOnDbV2, which the base repository then deletes and hides.
 */
namespace AccessUtilities {
    using System.Collections.Generic;
    using AccessControl;
    using Platform;
    using com.cyrodor.Access.DB.Entity;
    using com.cyrodor.Access.Models;

    public class BuildingAccessRepository : EntityRepository<BuildingAccess, BuildingAccessEntity> {
        public BuildingAccessRepository(AccessControl.LocalDatabase dbController, bool cache = true) : base(dbController, cache) { }
        protected override BuildingAccess mapToModel(BuildingAccessEntity entity) {
            BuildingAccess buildingAccess = entity?.JsonData?.deserializeJson<BuildingAccess>();
            // A present entity without usable JSON keeps only its Id, so the base class can delete
            // that row by it.
            if (buildingAccess == null && entity != null) {
                buildingAccess = new BuildingAccess { ID = entity.Id, NeedCleanUpOnDbV2 = true };
            }
            return buildingAccess;
        }
        protected override BuildingAccessEntity mapToEntity(BuildingAccess model) {
            BuildingAccessEntity entity = new BuildingAccessEntity {
                Id = model.ID,
                UserId = model.UserID,
                JsonData = model.ToJson(),
                CardSystemId = model.CardSystemID,
                ActivationDistance = GetActivationDistance(model)
            };
            // Never-expiring models get long.MaxValue, so they compare later than any real expiry
            // in ticks.
            entity.ExpireTime = (model.IsNeverExpiry() ? long.MaxValue : model.Expiry.Ticks);
            BuildingAccessCustom custom = model.Custom;
            bool isAutoEnabled;
            if (custom == null) {
                isAutoEnabled = false;
            } else {
                isAutoEnabled = custom.AutoStatus == AutoAuthenticateStatus.On;
            }
            // True for status On or Unknown; false when Custom is null or holds any other status.
            bool isSupportAutoAuthen = isAutoEnabled || model.Custom?.AutoStatus == AutoAuthenticateStatus.Unknown;
            entity.IsSupportAutoAuthen = isSupportAutoAuthen;
            entity.IsWaitingToAcceptLicense = model.LicenseAgreementStatus == LicenseStatus.PENDING;
            WalletCredentialSetting setting = ManagerRegistry.WalletCredentialSettings.Get(model.ID);
            if (setting != null) {
                entity.IsShakeToOpen = setting.IsShakeToOpen;
                entity.AutoAuthenticateMode = (int) setting.AutoAuthenticateMode.Value;
            }
            return entity;
        }
        private static long GetActivationDistance(BuildingAccess buildingAccess) {
            // Zero means unset and falls back to the building system's distance, or 0 when either
            // link is null; model 0 with building 5 gives 5, model 3 gives 3.
            return buildingAccess.ActivationDistance == 0L ? (buildingAccess.CardSystem?.BuildingSystem?.ActivationDistance).GetValueOrDefault() : buildingAccess.ActivationDistance;
        }
    }
}
