/*
 * Drives three sign-in and device flows through popups and pages. Passcode validation pushes a
 * passcode page, waits for its Result and then closes the popups. Login page selection checks for
 * a one-time code login first, then asks the SSO service which single sign-on kind the email
 * supports and builds the matching page. Sensor reading pushes the lidar mode popup and hands the
 * chosen configuration's grids to a callback.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Pages.Passcode;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Services;
using com.cyrodor.Access;
using Messages;
using SensorGrid = System.Int32;

namespace App.Security
{
    public static partial class AccessHelper
    {
        /// <summary>
        /// Asks for the wallet passcode in a popup and closes the popups once it was given.
        /// </summary>
        public static async Task ValidatePasscodeAsync(string source)
        {
            Log.Debug(LogMessages.PasscodeTag(), string.Concat(LogMessages.PasscodeRequested(), source));

            var page = new PasscodePage(PasscodeTarget.Validate, null);

            await TaskHelper.RunAsync(() => PopupNavigation.Instance.PushAsync(page), null);

            // Holds this method until the passcode page reports an outcome, so the popups below
            // are not closed while input is still pending.
            await page.Result;

            await PopupHelper.ClosePopupsAsync(PopupNavigation.Instance, false);
        }

        /// <summary>
        /// Picks the verification page for the account: one-time code, Google, SAML or generic single sign-on.
        /// </summary>
        public static async Task<LoginPage> CreateLoginPageAsync(string email, long origin, AppAction boundary)
        {
            // Accounts needing a one-time code skip the SSO server lookup entirely.
            if (LoginHelper.RequiresOtpLogin(email, null))
            {
                return new WalletAuthVerificationOTPPage(email, origin, boundary);
            }

            bool isGoogleEnabled = false;
            bool isSamlEnabled = false;
            bool isGenericEnabled = false;

            // The lookup runs behind the authenticating text; a null result leaves all three flags
            // false and falls through to the app's own verification page.
            var serverInfo = await com.cyrodor.Access.LoadingRunner.RunWithLoadingText<SsoServerInfo>(
                SsoServiceLocator.GetService().GetSupportSsoServer(email, default),
                TranslationData.AUTHENTICATING,
                true,
                null,
                null,
                default);

            if (serverInfo != null)
            {
                // The else-if chain sets at most one flag, so a server supporting both Google and
                // SAML yields the Google page.
                if (serverInfo.IsSupportGoogle())
                {
                    isGoogleEnabled = true;
                }
                else if (serverInfo.IsSupportSaml())
                {
                    isSamlEnabled = true;
                }
                else if (serverInfo.IsSupportGeneric())
                {
                    isGenericEnabled = true;
                }
            }

            if (isGoogleEnabled)
            {
                return new WalletAutheVerificationGooglePage(email, origin, boundary);
            }

            if (isSamlEnabled)
            {
                var url = await SsoServiceLocator.GetService().BuildSamlURLForLogin(email);
                return new WalletAutheVerificationSamlPage(email, origin, boundary, url);
            }

            if (isGenericEnabled)
            {
                // Generic single sign-on reuses the SAML page type and differs only in the
                // redirect URL it passes.
                var url = await SsoServiceLocator.GetService().getOAuthSSOReDirectURL(email, default);
                return new WalletAutheVerificationSamlPage(email, origin, boundary, url);
            }

            return com.cyrodor.Access.App.GetInstance().CreateVerificationPage(email, origin, boundary);
        }

        /// <summary>
        /// Shows the lidar mode popup for the reader and hands over the grids of the chosen sensor configuration.
        /// </summary>
        public static async Task ReadSensorDataAsync(Reader reader, Action<SensorGrid[]> onGridsLoaded)
        {
            var popup = new PopupLidarModePage(TranslationData.LIDAR_MODE, TranslationData.OK, reader);

            await PopupNavigation.Instance.PushAsync(popup, true);

            // The grid array is read straight from the popup's result, and its length is logged
            // before delivery.
            var result = await popup.Result;

            Log.Debug(LogMessages.LidarTag(), string.Format(LogMessages.LidarGridCountFormat(), result.OneConfigData.presentSensorConfig.gridConfig.Grids.Length));

            // With a null callback the grids are only logged and then dropped.
            onGridsLoaded?.Invoke(result.OneConfigData.presentSensorConfig.gridConfig.Grids);
        }
    }
}
