/*
 * Keeps the access-control service's authentication mode in step with the mode the wallet settings
 * call for. It also turns shake-to-open motion detection on or off from the per-credential
 * settings. Neither method keeps state of its own: each reads through ServiceLocator,
 * ManagerRegistry and Configuration at call time.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Access.Sdk;
using AccessUtilities;
using Platform;

namespace App.Security
{
    public class AuthModeSync
    {
        private readonly string logTag = "";

        /// <summary>
        /// Expression-bodied, so the locator is asked on every access and the property never caches
        /// a service instance.
        /// </summary>
        private IAccessControlService BleAuth => ServiceLocator.get<IAccessControlService>();

        protected virtual IDictionary<string, string> GetRequestHeaders()
        {
            return null;
        }

        protected virtual Type GetViewType()
        {
            return null;
        }

        public async Task SyncAutoAuthModeAsync(bool forceUpdate = false)
        {
            AutoAuthMode curMode = WalletSettingHelper.doCheckAutoAuthMode();
            // forceUpdate pushes the mode even when the service already reports the same one.
            if (BleAuth.getAuthMode() != curMode || forceUpdate)
            {
                Log.Debug(logTag, string.Format("Detect rule change -> {0}", curMode));
                // A failure only raises a warning toast showing the service's message. The error
                // code is ignored and nothing is thrown back to the caller.
                await BleAuth.setBleAuthMode(curMode, delegate (ErrorCodes e, string message)
                {
                    Toast.Warning(com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.WARNING, message);
                });
            }
        }

        protected void UpdateShakeToOpenMotion()
        {
            var listCred = ManagerRegistry.BuildingAccesses.GetAll();
            // Stays false for an empty credential list or when no credential has shake enabled.
            // The motion service is then stopped. The loop ends at the first match.
            var hasShake = false;
            foreach (var item in listCred)
            {
                var setting = ManagerRegistry.WalletCredentialSettings.Get(item.ID);
                if (setting != null && setting.IsShakeToOpen)
                {
                    hasShake = setting.IsShakeToOpen;
                    break;
                }
            }
            Configuration.Get().ShakeBackground = hasShake;
            if (hasShake)
                com.cyrodor.access.Motion.Services.Motion.Start();
            else
                com.cyrodor.access.Motion.Services.Motion.Stop();
        }
    }
}
