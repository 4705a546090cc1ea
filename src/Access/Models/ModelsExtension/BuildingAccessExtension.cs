/*
 * Extension helpers on BuildingAccess: conversion to the firmware wallet Credential message, and a
 * layered set of eligibility checks for Apple Wallet VAS and Apple Access export.
 * IsCredentialValid joins the date and license checks. The export checks add the card system's
 * transport channels, the runtime platform and the server's disable reason. Each export check
 * writes its inputs to the debug log. A five-minute cache age decides when the Apple Access status
 * counts as stale.
 */
using com.cyrodor.Access.Models;
using System;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class BuildingAccessExtension
    {
        private const string TAG = "BuildingAccessExtension";
        private const double CACHE_DURATION_MINUTES = 5;

        /// <summary>
        /// Convert.ToUInt32 throws OverflowException for negative or too-large IDs and distances.
        /// </summary>
        public static Cyrodor.ZalleRix.CardSimLib.Proto.Wallet.Credential ToFirmwareModel(this BuildingAccess buildingAccess) {
            return new Cyrodor.ZalleRix.CardSimLib.Proto.Wallet.Credential
            {
                Id = Convert.ToUInt32(buildingAccess.ID),
                activationRange = Convert.ToUInt32(buildingAccess.ActivationDistance),
                buildingSystemId = Convert.ToUInt32(buildingAccess.BuildingSystemID),
                cardInfo = ByteString.CopyFrom(buildingAccess.CardInfo),
                cardWiegand = ByteString.CopyFrom(buildingAccess.CardWiegand),
                isDefault = Convert.ToInt32(buildingAccess.IsDefault)
            };
        }
        /// <summary>
        /// Lower-cases with the current culture. A null CardSystem, CardFormat or Type throws
        /// NullReferenceException.
        /// </summary>
        public static string GetFormatType(this BuildingAccess ba) => ba.CardSystem.CardFormat.Type.ToLower();

        /// <summary>
        /// A status of 0 or UNKNOW counts as valid; any other status fails.
        /// </summary>
        public static bool IsLicenseAgreementValid(this BuildingAccess ba) => ba.LicenseAgreementStatus == 0 || ba.LicenseAgreementStatus == LicenseStatus.UNKNOW;


        public static bool IsExpireAndEffectiveDateValid(this BuildingAccess ba) => !ba.IsExpired() && ba.IsInEffective();

        /// <summary>
        /// Both the date check and the license check must pass.
        /// </summary>
        public static bool IsCredentialValid(this BuildingAccess ba) => ba.IsExpireAndEffectiveDateValid() && ba.IsLicenseAgreementValid();

        /// <summary>
        /// Apple Access is disabled with a reason when the flag is off and the server sent
        /// AppleWalletInformation. The three checks below narrow this by ReasonInfo.
        /// </summary>
        public static bool IsAppleAccessDisableWithReason(this BuildingAccess ba) => !ba.EnableAppleAccess && ba.AppleWalletInformation != null;
        public static bool IsAppleAccessOverLimit(this BuildingAccess ba) => ba.IsAppleAccessDisableWithReason() && ba.AppleWalletInformation.ReasonInfo == ReasonInfo.OVER_LIMIT_DEVICE;
        public static bool IsAppleAccessUserNotMatch(this BuildingAccess ba) => ba.IsAppleAccessDisableWithReason() && ba.AppleWalletInformation.ReasonInfo == ReasonInfo.USER_NOT_MATCHED;
        public static bool IsAppleAccessLicenseInvalid(this BuildingAccess ba) => ba.IsAppleAccessDisableWithReason() && ba.AppleWalletInformation.ReasonInfo == ReasonInfo.APPLE_ACCESS_LICENSE_AGREEMENT_INVALID;

        /// <summary>
        /// VAS export needs a valid credential, an APPLE_VAS channel on the card system and a
        /// visual template.
        /// </summary>
        public static bool IsEnableExportVas(this BuildingAccess ba) {
            var credentialValid = ba.IsCredentialValid();
            var supportVas = ba.CardSystem.IsSupportAppleVas();
            var hasVisualTemplate = ba.IsSupportVasVisualTemplate;
            Log.Debug(TAG, $"IsEnableExportVas: id: {ba.ID} - credentialValid: {credentialValid} - supportVas: {supportVas} - hasVisualTemplate: {hasVisualTemplate}");
            return credentialValid && supportVas && hasVisualTemplate;
        }
        public static bool IsSupportAppleAccess(this BuildingAccess ba)
        {
            var credentialValid = ba.IsCredentialValid();
            var supportAppleAccess = ba.CardSystem.IsSupportAppleAccess();
            // Apple Access is only offered when Xamarin.Forms reports the iOS runtime platform.
            var isIos = Xamarin.Forms.Device.RuntimePlatform == "iOS";
            Log.Debug(TAG, $"IsSupportAppleAccess: id: {ba.ID} - credentialValid: {credentialValid} - supportAppleAccess: {supportAppleAccess} - isIos: {isIos}");
            return credentialValid && supportAppleAccess && isIos;
        }

        public static bool IsEnableExportAppleAccess(this BuildingAccess ba) {
            var isSupportAppleAccess = ba.IsSupportAppleAccess();
            var enableAppleAccess = ba.EnableAppleAccess;
            var disableAppleAccessAfterExporting = ba.DisableAppleAccessAfterExporting;
            var overLimitDevice = ba.checkIfOverLimitDevice();
            Log.Debug(TAG, $"IsEnableExportAppleAccess: id: {ba.ID} - isSupportAppleAccess: {isSupportAppleAccess} - enableAppleAccess: {enableAppleAccess} - disableAppleAccessAfterExporting: {disableAppleAccessAfterExporting} - overLimitDevice: {overLimitDevice}");

            if (isSupportAppleAccess)
            {
                // The over-limit case lets export through even though Apple Access is off.
                // EnableAppleAccess false with OVER_LIMIT_DEVICE gives true, while
                // EnableAppleAccess true with DisableAppleAccessAfterExporting true gives false.
                return (enableAppleAccess  && !disableAppleAccessAfterExporting) || overLimitDevice;
            }

            return false;
        }

        /// <summary>
        /// Same test as IsAppleAccessOverLimit, written out with an explicit null check on
        /// AppleWalletInformation.
        /// </summary>
        public static bool checkIfOverLimitDevice(this BuildingAccess ba) {
            var reason = ba.AppleWalletInformation;
            return !ba.EnableAppleAccess && reason != null && reason.ReasonInfo == ReasonInfo.OVER_LIMIT_DEVICE;
        }
        
        public static bool IsAppleAccessStatusExpired(this BuildingAccess ba) {
            // DateTime.MinValue marks a status that was never cached. Otherwise the age is
            // measured against DateTime.UtcNow, so the cache time must be in UTC. A time cached 6
            // minutes ago gives 6 > 5 and is stale; exactly 5 minutes is still fresh.
            var missingCache = ba.EnableAppleAccessStatusCacheTime == DateTime.MinValue;
            var timeExpired = (DateTime.UtcNow - ba.EnableAppleAccessStatusCacheTime).TotalMinutes > CACHE_DURATION_MINUTES;
            return missingCache || timeExpired;
        }
    }
}
