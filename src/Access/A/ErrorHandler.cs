/*
 * Handles authentication service errors by looking up the error's code in the ExceptionHandlers
 * table and running the matching handler, with an optional generic toast as a fallback. Handlers
 * either show a localized toast or change session state by deactivating, deleting or signing out a
 * user, or by clearing saved login data. Every handler shown here returns true, so a matched error
 * counts as handled whichever branch ran. Handle returns false only when no handler succeeds and
 * showUnhandledError is off.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Error = global::App.Auth.ServiceException;
using ManagerLocator = com.cyrodor.Access.ManagerLocator;
using PasswordChangePage = com.cyrodor.Access.UI.Pages.ForgetPasswordPage;

namespace A
{
    public static partial class ErrorHandler
    {
        public static async Task<bool> Handle(Error error, bool showUnhandledError)
        {
            bool handleSuccess = false;
            // Only the first entry whose code list contains the error's code runs. The break ends
            // the scan even if that handler returns false, and the fallback below then decides the
            // result.
            foreach (KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>> handlerKV in ExceptionHandlers)
            {
                if (handlerKV.Key.Contains(error.GetErrorCode()))
                {
                    handleSuccess = await handlerKV.Value(error);
                    break;
                }
            }

            // An unmatched code with showUnhandledError set to false returns false, which leaves
            // the error to the caller.
            if (!handleSuccess && showUnhandledError)
                handleSuccess = await ShowUnhandledError(error);

            return handleSuccess;
        }

        private static async Task<bool> ShowOutOfWorkingTime(Error error)
        {
            string details = error.GetDetails();
            // The company and user name from the local user store are used only when the server
            // sent no details and the error carries a positive user id. If that user is not found,
            // the message is built with the missing details.
            if (details.IsNullOrEmpty() && error.GetUserId() > 0)
            {
                User user = ManagerLocator.UserManager().Get(error.GetUserId());
                if (user != null)
                {
                    details = string.Format("{0} {1}", user.CompanyName, user.UserName);
                }
            }

            await Toast.Error(440, TranslationData.ERROR, string.Format(TranslationData.OUT_OF_WORKING_TIME, details), true, true, 2);

            return true;
        }

        private static async Task<bool> ShowUnhandledError(Error ex)
        {
            await Toast.Error((int)ex.GetErrorCode(), TranslationData.ERROR, TranslationData.ERROR_SERVER_UNHANDLED + " , " + ex.Message, true, true, 2);
            return true;
        }

        public static async Task<bool> HandleUserRemoved(Error error)
        {
            // Codes not listed here fall through, show no toast and still return true.
            switch (error.GetErrorCode())
            {
                case ErrorCodes.USER_HAS_ARCHIVED:
                    {
                        await Toast.Error(126, TranslationData.ERROR, TranslationData.ERROR_USER_HAS_ARCHIVED, true, true, 2);
                        break;
                    }
                case ErrorCodes.LOGIN_USER_HAS_ARCHIVED:
                    {
                        if (Device.Info.AppPackageType.IsAdminOrPelririoAdminApp())
                        {
                            await Toast.Warning(TranslationData.WARNING, TranslationData.PERSON_HAS_ARCHIVED);
                        }
                        else
                        {
                            await Toast.Error(126, TranslationData.ERROR, TranslationData.ERROR_USER_HAS_ARCHIVED, true, true, 2);
                        }
                        break;
                    }
                case ErrorCodes.COMPANY_IS_DENIED:
                    {
                        // The toast appears only when the package type is the enum's default
                        // value. Other packages treat the denial silently.
                        if (Device.Info.AppPackageType == default(AppPackage))
                        {
                            await Toast.Error(127, TranslationData.ERROR, TranslationData.ERROR_COMPANY_IS_DENIED, true, true, 2);
                        }
                        break;
                    }
            }

            return true;
        }

        public static async Task<bool> DeactivateUser(Error error)
        {
            // A user id of zero or less leaves the session untouched but still reports the error
            // as handled.
            if (error.GetUserId() > 0)
                await SessionManager.Instance().DeactivateUser(error.GetUserId());

            return true;
        }

        public static async Task<bool> DeleteRemovedUser(Error error)
        {
            SessionManager session = SessionManager.Instance();
            if (error.GetUserId() > 0)
            {
                User user = ManagerLocator.UserManager().Get(error.GetUserId());
                if (user != null)
                {
                    // The session is restored only after the user is deleted, and listeners are
                    // notified last, so they see the session as rebuilt after the removal.
                    await ManagerLocator.UserManager().DeleteUser(user, true);
                    await session.RestoreSession(default(CancellationToken), null);
                    session.NotifyUserChanged();
                }
            }

            return true;
        }

        private static async Task<bool> ShowSsoPermissionError(LoginService loginService)
        {
            // Only Google logins get a toast. Every other login type returns true without any
            // message.
            if (loginService.CurrentLoginType() == LoginType.Google)
            {
                await Toast.Error(124, TranslationData.ERROR, TranslationData.ERROR_PERMISSION_GOOGLE, true, true, 2);
            }
            return true;
        }

        public static async Task<bool> HandleUnknownAccount(LoginService loginService)
        {
            // A toast appears only when no one is logged in. Otherwise the saved login data is
            // cleared without any message.
            if (loginService.CurrentLoginType() == LoginType.NotLogin)
            {
                await Toast.Error(111, TranslationData.ERROR, TranslationData.ERROR_UNKNOWN_ACCOUNT, true, true, 2);
            }
            else
            {
                loginService.ClearSave();
            }
            return true;
        }

        public static async Task<bool> HandlePasswordExpired(LoginService loginService)
        {
            if (loginService.CurrentLoginType() == LoginType.NotLogin)
            {
                await Toast.Error(140, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_EXPIRED, true, true, 2);
            }
            else
            {
                // With an active login, the password change page is shown. If it returns no user
                // and a positive user id is known, that user is signed out.
                User user = await PasswordChangePage.ShowAsync(PasswordChangeType.Expired);

                if (user == null && loginService.UserId() > 0)
                    await SessionManager.Instance().SignOut(loginService.UserId());
            }

            return true;
        }

        public static async Task<bool> ShowServerError(Error error)
        {
            // Unlike the other toasts, this one embeds the server's own error message in the
            // translated template.
            await Toast.Error(241, TranslationData.ERROR, string.Format(TranslationData.ERROR_FROM_SERVER, error.Message), true, true, 4);
            return true;
        }
    }
}
