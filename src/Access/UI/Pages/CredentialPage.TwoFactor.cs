/*
 * Runs the two-factor part of sign-in for the credential page. searchUserAndLogin checks that the
 * privacy policy is accepted and lets getCompany supply the account's organizations through a
 * callback. It records their IDs in SessionStore, then signs in directly or goes through the
 * two-factor page, depending on which organizations require a one-time code at login. The
 * callback's outcome reaches the caller through a TaskCompletionSource. processLogin and
 * cleanUpCanceledAccounts handle follow-up work after sign-in and when signing out canceled users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.UI.Services;
using AppServices = AccessControl.AccessManager2;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<User>
    {
        public async Task<bool> requestOtpFor2FA(long accountId, IList<long> organizationIds, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Cancellation is checked only once, before the request starts; the service call
            // itself is not given the token.
            CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(new CancellationTokenSource().Token, cancellationToken);
            bool result = false;
            if (!cts.IsCancellationRequested)
            {
                result = await PageServices.Resolve<ITwoFaService>(this).requestOtpFor2FA(accountId, organizationIds);
            }
            return result;
        }

        private async Task<User> searchUserAndLogin(Account acc, IList<long> targetCompanies, INavigation navigationPage, bool acceptJoinOrg = false, bool isRegister = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (acc == null)
            {
                return null;
            }
            CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(new CancellationTokenSource().Token, cancellationToken);
            // An account that has not accepted the privacy policy must confirm the prompt first;
            // declining ends sign-in with null.
            bool forAcceptTermsOfUse = !acc.AcceptedPrivacyPolicy;
            if (forAcceptTermsOfUse)
            {
                bool acceptTOU = await ((App)Application.Current).GetPrivacyPolicyPrompt().Confirm(acc, default(CancellationToken));
                if (!acceptTOU)
                {
                    return null;
                }
            }
            // The result comes from the getCompany callback, and every exit of that callback sets
            // it: null on a disallowed login type, null on a null organization list, otherwise the
            // user.
            TaskCompletionSource<User> taskCompletionSource = new TaskCompletionSource<User>();
            await this.getCompany(acc, targetCompanies, navigationPage, async delegate (IList<Company> organizations)
            {
                IList<Company> companies = organizations;
                // The login-type check runs only when exactly one target company was requested and
                // at least one came back, and it checks the first company. A non-empty message
                // means the login type is not allowed.
                if (targetCompanies != null && targetCompanies.Count == 1 && companies != null && companies.Count > 0)
                {
                    string text = checkIfLoginTypeIsAllowed(acc, companies[0]);
                    if (!text.Equals(""))
                    {
                        await Toast.Error(561, TranslationData.ERROR, text, true, true, 2.0, "");
                        taskCompletionSource.TrySetResult(null);
                        return;
                    }
                }
                INavigation parentPage = navigationPage ?? App.Instance.MainPage.Navigation;
                // A null organization list signs out the stored users and ends the sign-in with a
                // null result.
                if (companies == null)
                {
                    await clearLoggedInUsers(cancellationToken);
                    taskCompletionSource.TrySetResult(null);
                    return;
                }
                // The session model is keyed by the user name and holds every organization ID
                // while the sign-in runs. It is cleared again once processing finishes.
                var twoFaStore = SessionStore.GetUserName();
                TwoFaModel twoFaModel = SessionStore.Get(twoFaStore) as TwoFaModel ?? new TwoFaModel();
                twoFaModel.companyIds = companies.Select((Company obj) => obj.ID).ToList();
                SessionStore.Set(twoFaStore, twoFaModel);
                IList<Company> companyInfoToUpdate = companies.Where((Company companyItem) => companyItem.RequiredOtpAtLogin).ToList();
                User user;
                if (companyInfoToUpdate.Count > 0)
                {
                    // For a mixed list, the organizations that need a code are moved to the end of
                    // the same list, keeping their relative order. For example, [A(otp), B,
                    // C(otp)] becomes [B, A, C].
                    if (companies.Count > companyInfoToUpdate.Count)
                    {
                        foreach (Company company in companyInfoToUpdate)
                        {
                            companies.Remove(company);
                        }
                        foreach (Company company2 in companyInfoToUpdate)
                        {
                            companies.Insert(companies.Count, company2);
                        }
                    }
                    string pushToken = TwoFaManager.GetOtp();
                    bool forVirtualId = TwoFaManager.HasVerifiedOtp();
                    // When a code has already been verified, the two-factor page is skipped and
                    // only the organizations that need a code are processed, using the stored
                    // code.
                    if (forVirtualId)
                    {
                        user = await processOrganizationsRemote(parentPage, companyInfoToUpdate, acc, pushToken, isRegister, cancellationToken);
                    }
                    else
                    {
                        // This is true only for a mixed list. For example, 2 of 3 organizations
                        // needing a code gives 2 != 3, so it is true.
                        bool enable2Fa = companyInfoToUpdate.Count != companies.Count;
                        user = await TwoFaManager.GetInstance().GetNavigator().showTwoFaPage(parentPage, acc, companyInfoToUpdate, pushToken, acceptJoinOrg, enable2Fa, async delegate (string otp, bool clickRightButton)
                        {
                            // The right button signs in to only the organizations that don't need
                            // a code, without a code. Otherwise all organizations are processed
                            // with the entered code.
                            if (clickRightButton)
                            {
                                IList<Company> incompleteCompanyList = companies.Where((Company companyItem) => !companyItem.RequiredOtpAtLogin).ToList();
                                return await processOrganizationsRemote(parentPage, incompleteCompanyList, acc, null, isRegister, cancellationToken);
                            }
                            return await processOrganizationsRemote(parentPage, companies, acc, otp, isRegister, cancellationToken);
                        });
                    }
                }
                else
                {
                    user = await processOrganizationsRemote(parentPage, companies, acc, null, isRegister, cts.Token);
                }
                // The session model and the stored code are cleared before the result is
                // published, whether or not sign-in succeeded.
                SessionStore.Set(twoFaStore, null);
                resetTwoFaOtp();
                taskCompletionSource.TrySetResult(user);
                // Device settings are uploaded only after a successful sign-in. The result is
                // already set at this point, so it does not depend on the upload.
                if (user != null)
                {
                    await AppServices.GetInstance().GetDeviceSettingsHandler().UploadDeviceSettings(false, cts.Token);
                }
            });
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Signs in through processOrganizations first. The remembered log level is then restored,
        /// and developer mode is turned on only when the active user's ID matches the remembered
        /// user.
        /// </summary>
        private async Task<User> processLogin(Account acc, IList<Company> companies, Page navigation, string otp = null, bool isRegister = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            User user = await processOrganizations(navigation.Navigation, companies, acc, otp, isRegister, cancellationToken);
            global::Platform.ManagerRegistry.Users.checkAndRestoreLogLevel(delegate (RememberSession rememberSession)
            {
                PageServices.Resolve<ILogService>(this).enableDebugLog(rememberSession.logLevel);
                if (global::Platform.ManagerRegistry.Users.GetActiveUser(false).ID == rememberSession.userId)
                {
                    Configuration.Get().DeveloperMode = true;
                }
            });
            return user;
        }

        private async Task cleanUpCanceledAccounts(CancellationToken cancellationToken = default(CancellationToken))
        {
            // All stored users are fetched first, so the same list can feed both the deletion and
            // the check below.
            IList<User> defaultList = await global::Platform.ManagerRegistry.Users.GetAllAsync(null);
            await LoadingRunner.RunWithLoadingText<bool>(this.DeleteAllCanceledUsers(defaultList), TranslationData.ACCOUNT_SIGNING_OUT, true, null);
            // The active user is restored only if at least one user was stored before the canceled
            // ones were deleted.
            if (defaultList != null && defaultList.Count > 0)
            {
                await App.Instance.RestoreActiveUser(cancellationToken, null);
            }
        }
    }
}
