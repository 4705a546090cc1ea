/*
 * Handles two things for the app: setting up logging and signing users in. InitLogging applies a
 * log level to the app's log service and to the two engines' loggers. Sign-in has two routes into
 * Login: LoginFromJson builds and registers an account from JSON, and LoginWithActivation restores
 * an account from the session store using an activation PIN. Login first runs the privacy-policy
 * prompt if needed. It then hands the account to a CredentialPage, reusing one already shown on
 * the modal stack when it can.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.internalCore;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Cyteno.Core.JSON;
using Xamarin.Forms;
using com.cyrodor.wallet.internalCore.Services.Contracts;

namespace com.cyrodor.Access
{
    public partial class App : Draritia.Core.Application
    {
        /// <summary>
        /// The debug flag given to both engines is true whenever the level differs from the enum's
        /// default value. Engine loggers are set up only when the package type is not an admin app.
        /// </summary>
        private async Task InitLogging(LogLevel logLevel)
        {
            // Stored before the format calls below, which read this.logLevel.
            this.logLevel = logLevel;

            Cyteno.Core.Services.Log.SetLevel(logLevel);

            if (Configuration.Get().EnableLogFile)
            {
                Cyteno.Core.Services.Log.EnableLogFile(logLevel);
            }

            if (!Cyteno.Core.Services.Device.Info.AppPackageType.IsAdminApp())
            {
                // Debug logging is enabled on this engine only when initLogger returns no error
                // detail; otherwise the error is logged and nothing else is done for it.
                ErrorDetailV2 authErrorDetail = await global::Platform.AuthEngineRegistry.@get<IAuthV2Config>()
                    .initLogger(true, (logLevel != default(LogLevel)),
                        string.Format(TranslationData.GENERAL_TEXT, this.logLevel), this.logger);
                if (authErrorDetail == null)
                {
                    IAuthV2Config iAuthV2Config = global::Platform.AuthEngineRegistry.@get<IAuthV2Config>();

                    await iAuthV2Config.enableDebugLog((logLevel != default(LogLevel)),
                        string.Format(TranslationData.GENERAL_TEXT, logLevel));
                }
                else
                {
                    Cyteno.Core.Services.Log.Error(TAG, string.Format(TranslationData.INIT_FAILED, authErrorDetail));
                }

                // The internal core is configured on its own, so a failed auth engine setup does
                // not stop this step.
                com.cyrodor.wallet.internalCore.Models.ErrorDetailV2 errorDetail = await InternalCore.@get<IInternalCoreConfig>()
                    .initLogger(true, (logLevel != default(LogLevel)),
                        string.Format(TranslationData.GENERAL_TEXT, this.logLevel), this.logger);

                if (errorDetail == null)
                {
                    await com.cyrodor.wallet.internalCore.InternalCore.@get<com.cyrodor.wallet.internalCore.Services.Contracts.IInternalCoreConfig>().enableDebugLog((logLevel != default(LogLevel)),
                        string.Format(TranslationData.GENERAL_TEXT, logLevel));
                }
                else
                {
                    Cyteno.Core.Services.Log.Error(TAG, string.Format(TranslationData.INIT_FAILED2, errorDetail));
                }
            }
        }

        private async Task<User> LoginFromJson(JSONObject json)
        {
            User user = await Login(await CreateAccount(json), null);

            return user;
        }

        /// <summary>
        /// The credential's ID comes from the JSON and falls back to 0 when absent. The account
        /// context is added to AccountManager before any privacy policy lookup.
        /// </summary>
        private async Task<Account> CreateAccount(JSONObject json)
        {
            Credential credential;
            PrivacyPolicy privacyPolicy;

            Account account = new Account(json);

            credential = new CertificateCredential(account.UserName);
            credential.AccountToken = account.RegistrationToken;
            credential.ID = json.GetLong(TranslationData.ID, 0L);
            account.Credential = credential;

            AccountManager.GetInstance().AddAccountContext(account);

            // Fetched only when the policy was accepted but no version is recorded; if no policy
            // comes back, the version stays null.
            if ((account.AcceptedPrivacyPolicy) && (account.PrivacyVersion.IsNullOrEmpty()))
            {
                privacyPolicy = await AccountManager.GetInstance().RetrievePrivacyPolicy(account);
                account.PrivacyVersion = (privacyPolicy != null) ? privacyPolicy.PrivacyVersion : null;
            }

            return account;
        }

        private async Task<User> LoginWithActivation(JSONObject json)
        {
            User user;

            // The PIN is saved to ActivationSettings before the session lookup, so it stays stored
            // even when the method returns null.
            string pin = new ActivationCheckingResult(json).Pin;
            ActivationSettings.SetPin(pin);

            ActivationSettings.SetSingleUnlock(false);
            string userName = SessionStore.GetUserName();
            // A missing or mismatched session entry, or one with no stored account, ends sign-in
            // with a null user and nothing is written back.
            TwoFaModel twoFaData = SessionStore.Get(userName) as TwoFaModel;
            if (twoFaData?.account == null)
            {
                return null;
            }
            // Writes the same entry back under the same user name.
            SessionStore.Set(userName, twoFaData);

            IList<long> companyIds = twoFaData.companyIds;
            Account account = twoFaData.account;
            // The activation PIN replaces the account's PIN before the context is registered.
            account.Pin = pin;

            AccountManager.GetInstance().AddAccountContext(account);
            var cts = new CancellationTokenSource();

            // Login runs while the sign-in progress text is shown; the last callback cancels cts.
            user = await LoadingRunner.RunWithLoadingText<User>
            (Login(account, companyIds),
                TranslationData.LOGIN_PROGRESS, () => { cts.Cancel(); });
            return user;
        }

        /// <summary>
        /// Returns null when the user declines the privacy prompt or when MainPage is not a
        /// CustomNavigationPage. A null account skips the prompt.
        /// </summary>
        private async Task<User> Login(Account account, IList<long> companyIds)
        {
            if ((account != null) && (!account.AcceptedPrivacyPolicy)) {

                bool result = await GetPrivacyPolicyPrompt().Confirm(account, default(CancellationToken));
                if (!result)
                {
                    return null;
                }
            }

            if (this.MainPage is CustomNavigationPage) {

                CredentialPage credentialPage = new CredentialPage(TranslationData.SIGN_IN, null, false, false);
                INavigation navigation = null;
                //already at modal pages
                if ((this.MainPage.Navigation.ModalStack.Count > 0) && (this.MainPage.Navigation.ModalStack.Last() is CredentialPage)) {
                    credentialPage = (CredentialPage)this.MainPage.Navigation.ModalStack.Last();
                } else if ((this.MainPage.Navigation.ModalStack.Count > 0) && (this.MainPage.Navigation.ModalStack.Last() is MainPage))
                {
                    // When the menu page's Detail is not a CustomNavigationPage, the new
                    // CredentialPage is used and navigation stays null.
                    if ((((MainPage)this.MainPage.Navigation.ModalStack.Last()).Detail as CustomNavigationPage) != null)
                    {
                        var detail = ((CustomNavigationPage)((MainPage)this.MainPage.Navigation.ModalStack.Last()).Detail);
                        if (detail.CurrentPage is CredentialPage)
                        {
                            credentialPage = (CredentialPage)detail.CurrentPage;
                        }
                        else {
                            // The Detail's navigation is passed on so LoginToOrg can push onto the
                            // stack the user is already in.
                            navigation = ((NavigationPage)((MainPage)this.MainPage.Navigation.ModalStack.Last()).Detail).Navigation;
                        }
                    }
                }
                else if ((this.MainPage.Navigation.ModalStack.Count > 0) && (this.MainPage.Navigation.ModalStack.Last() is NavigationPage)) {

                    // For a plain navigation page, the same choice applies: reuse its current
                    // CredentialPage, or else pass on its navigation.
                    var navigationPage = (NavigationPage)this.MainPage.Navigation.ModalStack.Last();
                    if (navigationPage.CurrentPage is CredentialPage)
                    {
                        credentialPage = (CredentialPage)navigationPage.CurrentPage;
                    }
                    else
                    {
                        navigation = (navigationPage).Navigation;
                    }
                }

                // Whatever LoginToOrg returns is the signed-in user, and it may be null.
                var loginResponse = await credentialPage.LoginToOrg(account, false, companyIds, default(CancellationToken), navigation, false);
                return loginResponse;
            }
            else
            {
                return null;
            }
        }
    }
}
