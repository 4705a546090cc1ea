/*
 * Decides for each stored building access whether its door may be opened now, using request inputs
 * fixed in the constructor. Build wraps IsAccessible in a lambda. IsAccessible stamps logTag with
 * the item's Id, logs the inputs, then chains the checks with short-circuit &&, and each check
 * logs its own outcome under that tag. logTag is an instance field rewritten for each item, so
 * concurrent evaluations on one instance would mix their log tags.
 */
namespace AccessControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using com.cyrodor.Access.DB.Entity;
    using com.cyrodor.Access.Models;
    using Cyteno.Core.Services;
    using Messages;

    public partial class BuildingAccessPolicy : IPredicateBuilder<BuildingAccessEntity>
    {
        public BuildingAccessPolicy(OpenDoorType openDoorType, bool autoTriggered, double currentDistance, long referenceTime, long configuredDistance, IList<long> cardSystemIds)
        {
            this.openDoorType = openDoorType;
            this.autoTriggered = autoTriggered;
            this.currentDistance = currentDistance;
            this.referenceTime = referenceTime;
            this.configuredDistance = configuredDistance;
            // A null card-system list becomes empty, so IsCardSystemAllowed then rejects every
            // item.
            this.cardSystemIds = cardSystemIds ?? new List<long>();
        }

        /// <summary>
        /// Matches the doors that may be opened now; ignoreLogger is not used by these checks.
        /// </summary>
        public Expression<Func<BuildingAccessEntity, bool>> Build(bool ignoreLogger = false)
        {
            return buildingAccessItem => this.IsAccessible(buildingAccessItem);
        }

        /// <summary>
        /// Passes while the access has not expired at the reference time (ticks); a never-expiring
        /// access is stored with long.MaxValue.
        /// </summary>
        private bool c(BuildingAccessEntity buildingAccessItem)
        {
            return buildingAccessItem.ExpireTime > this.referenceTime;
        }

        private bool IsAccessible(BuildingAccessEntity buildingAccessItem)
        {
            logTag = string.Format(LogMessages.j(), buildingAccessItem.Id);
            Log.Debug(logTag, LogMessages.h());
            Log.Debug(logTag, LogMessages.I() + string.Join<long>(LogMessages.i(), cardSystemIds));
            Log.Debug(logTag, string.Format(LogMessages.J(), openDoorType, autoTriggered));
            Log.Debug(logTag, string.Format(LogMessages.K(), buildingAccessItem));
            // The order is: license accepted, not expired, card system listed. After that, either
            // the open-door type passes IsDirectOpenDoorType, or the door's auto mode fits the
            // trigger and auto-authentication is supported and either triggered or within
            // distance. Once one check fails, the later ones are skipped and not logged.
            return this.IsLicenseAccepted(buildingAccessItem) && this.c(buildingAccessItem) && this.IsCardSystemAllowed(buildingAccessItem) && (this.IsDirectOpenDoorType() || (this.IsAutoAuthModeAllowed(buildingAccessItem) && (this.IsAutoAuthenByTrigger(buildingAccessItem) || this.IsAutoAuthenByDistance(buildingAccessItem))));
        }

        private bool IsAutoAuthenByTrigger(BuildingAccessEntity buildingAccessItem)
        {
            bool flag = buildingAccessItem.IsSupportAutoAuthen && this.autoTriggered;
            Log.Debug(this.logTag, string.Format(LogMessages.k(), flag));
            return flag;
        }

        private bool IsAutoAuthenByDistance(BuildingAccessEntity buildingAccessItem)
        {
            bool flag = buildingAccessItem.IsSupportAutoAuthen && this.IsWithinDistance(buildingAccessItem);
            Log.Debug(this.logTag, string.Format(LogMessages.L(), flag));
            return flag;
        }

        private bool IsLicenseAccepted(BuildingAccessEntity buildingAccessItem)
        {
            bool flag = !buildingAccessItem.IsWaitingToAcceptLicense;
            Log.Debug(this.logTag, string.Format(LogMessages.l(), flag));
            return flag;
        }

        private bool IsWithinDistance(BuildingAccessEntity buildingAccessItem)
        {
            // Example: configuredDistance 5 with currentDistance 3.2 passes. With
            // configuredDistance 0 the door's own ActivationDistance is used instead, so 2 against
            // 3.2 fails. Any nonzero configured distance takes the place of the door's value.
            bool flag = this.configuredDistance > this.currentDistance || (this.configuredDistance == 0L & (double)buildingAccessItem.ActivationDistance > this.currentDistance);
            Log.Debug(this.logTag, string.Format(LogMessages.M(), flag));
            return flag;
        }

        private bool IsDirectOpenDoorType()
        {
            OpenDoorType openDoorType = this.openDoorType;
            // True only for Auto or Shake; in that case IsAccessible skips the auto-auth-mode and
            // distance checks.
            bool flag = !(openDoorType != OpenDoorType.Auto && openDoorType != OpenDoorType.Shake);
            Log.Debug(this.logTag, string.Format(LogMessages.m(), flag));
            return flag;
        }

        private bool IsCardSystemAllowed(BuildingAccessEntity buildingAccessItem)
        {
            bool flag = this.cardSystemIds.Contains(buildingAccessItem.CardSystemId);
            Log.Debug(this.logTag, string.Format(LogMessages.n(), flag));
            return flag;
        }

        private bool IsAutoAuthModeAllowed(BuildingAccessEntity buildingAccessItem)
        {
            // The stored long is narrowed to int before it becomes an AutoAuthMode.
            AutoAuthMode autoAuthenticateMode = (AutoAuthMode)(int)buildingAccessItem.AutoAuthenticateMode;
            if (autoAuthenticateMode == AutoAuthMode.Off)
            {
                return false;
            }
            // Example: a triggered request passes with mode Leashing and fails with Scanning. An
            // untriggered request needs Scanning or LeashingAndScanning.
            bool leashingAllowed = this.autoTriggered && (autoAuthenticateMode == AutoAuthMode.LeashingAndScanning || autoAuthenticateMode == AutoAuthMode.Leashing);
            bool scanningAllowed = !this.autoTriggered && (autoAuthenticateMode == AutoAuthMode.Scanning || autoAuthenticateMode == AutoAuthMode.LeashingAndScanning);
            Log.Debug(this.logTag, string.Format(LogMessages.O(), (AutoAuthMode)(int)buildingAccessItem.AutoAuthenticateMode, leashingAllowed, scanningAllowed));
            return leashingAllowed | scanningAllowed;
        }

        private readonly OpenDoorType openDoorType;

        private readonly bool autoTriggered;

        private readonly double currentDistance;

        private long referenceTime;

        private readonly long configuredDistance;

        private readonly IList<long> cardSystemIds;

        /// <summary>
        /// Set by IsAccessible for each item before any check logs with it.
        /// </summary>
        private string logTag;
    }
}
