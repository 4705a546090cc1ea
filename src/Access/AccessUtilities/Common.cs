/*
 * Decides which wallet setting applies to a user by merging a server-provided setting with the one
 * stored through ManagerRegistry.WalletSettings. It also derives one auto-authenticate mode from
 * the per-credential settings of all stored building accesses. When nothing is stored, both paths
 * fall back to fresh default objects: an empty WalletSetting, or a credential setting set to
 * Leashing. AppException is a plain Exception that carries only a message.
 */
using System;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using Platform;
using Messages;

namespace AccessUtilities
{
    /// <summary>
    /// Common App Exception
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class AppException : Exception
    {
        public AppException(string message)
             : base(message)
        { }
    }

    public static partial class WalletSettingHelper
    {
        /// <summary>
        /// Returns the setting to use for userId. With no server setting, the stored one wins, or
        /// else a default stamped with userId. With a server setting but nothing stored, the server
        /// object itself is stamped with userId and returned, so the caller's instance is changed.
        /// Otherwise the stored setting is updated: each field the server marks as not editable
        /// takes the server value, and the editable flags are always copied over. Any exception is
        /// logged and yields a default with no UserId set.
        /// </summary>
        public static WalletSetting doLogicWalletSetting(long userId, WalletSetting serverWalletSetting)
        {
            try
            {
                if (serverWalletSetting == null)
                {
                    var saveSetting = ManagerRegistry.WalletSettings.Get(userId);
                    if (saveSetting != null) return saveSetting;
                    else
                    {
                        var sv = GetDefaultSetting();
                        sv.UserId = userId;
                        return sv;
                    }
                }
                else
                {
                    var saveSetting = ManagerRegistry.WalletSettings.Get(userId);
                    if (saveSetting == null)
                    {
                        var sv = serverWalletSetting;
                        sv.UserId = userId;
                        return sv;
                    }
                    // Example: if the server sends IsLeashingPowerEditAble false, its
                    // LeashingPower replaces the stored one; if true, the user's stored
                    // LeashingPower is kept.
                    if (!serverWalletSetting.IsLeashingPowerEditAble) saveSetting.LeashingPower = serverWalletSetting.LeashingPower;
                    saveSetting.IsLeashingPowerEditAble = serverWalletSetting.IsLeashingPowerEditAble;
                    if (serverWalletSetting.IsAutoStartWalletNearSensorEditAble == false) saveSetting.IsAutoStartWalletNearSensor = serverWalletSetting.IsAutoStartWalletNearSensor;
                    saveSetting.IsAutoStartWalletNearSensorEditAble = serverWalletSetting.IsAutoStartWalletNearSensorEditAble;
                    // The stored _addUniversalCredential is kept when set; the server value only
                    // fills it when it is null.
                    saveSetting._addUniversalCredential = saveSetting._addUniversalCredential ?? serverWalletSetting._addUniversalCredential;
                    // Only this merge path marks the setting for sync; the other branches return
                    // without touching IsNeedToSync.
                    saveSetting.IsNeedToSync = true;
                    if (!serverWalletSetting.IsAddUniversalCredentialEditAble) saveSetting.IsAddUniversalCredential = serverWalletSetting.IsAddUniversalCredential;
                    saveSetting.IsAddUniversalCredentialEditAble = serverWalletSetting.IsAddUniversalCredentialEditAble;
                    return saveSetting;
                }
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, LogMessages.DoLogicWalletSettingError(), ex);
                return GetDefaultSetting();
            }
        }

        private static readonly string TAG = nameof(WalletSettingHelper);

        /// <summary>
        /// A new WalletSetting carries the model's own defaults.
        /// </summary>
        public static WalletSetting GetDefaultSetting()
        {
            return new WalletSetting();
        }

        /// <summary>
        /// The auto-authenticate mode the stored credentials allow: leashing and scanning are each
        /// on when any credential's setting (or the default setting) allows them; Off when none does.
        /// </summary>
        public static AutoAuthMode doCheckAutoAuthMode()
        {
            bool isLeashing = false;
            bool isScanning = false;
            foreach (var credential in ManagerRegistry.BuildingAccesses.GetAll(null))
            {
                var setting = ManagerRegistry.WalletCredentialSettings.Get(credential.ID) ?? getDefaultCredentialSetting();
                var mode = setting.AutoAuthenticateStatusValue;
                isLeashing |= mode == AutoAuthMode.Leashing || mode == AutoAuthMode.LeashingAndScanning;
                isScanning |= mode == AutoAuthMode.Scanning || mode == AutoAuthMode.LeashingAndScanning;
            }
            // Example: one credential set to Scanning and one with no stored setting, counted as
            // Leashing, give LeashingAndScanning. With no credentials the loop never runs and Off
            // is returned.
            if (isLeashing && isScanning) return AutoAuthMode.LeashingAndScanning;
            if (isLeashing) return AutoAuthMode.Leashing;
            if (isScanning) return AutoAuthMode.Scanning;
            return AutoAuthMode.Off;
        }

        public static WalletCredentialSetting getDefaultCredentialSetting()
        {
            // Credentials without a stored setting count as Leashing, so any such credential makes
            // doCheckAutoAuthMode report at least Leashing.
            return new WalletCredentialSetting { IsShakeToOpen = false, AntiPassbackValue = 2, AccessFeedbackValue = AccessFeedbackType.Vibrate, AutoAuthenticateStatusValue = AutoAuthMode.Leashing };
        }
    }
}
