/*
 * Provides an IAppUi and IExceptionListener that shows no interface at all: each prompt, page flow
 * and authentication check resolves immediately to a fixed answer, factory methods return null,
 * and notification and display callbacks do nothing. Callers therefore proceed along fixed
 * outcomes: Cancelled for authentication, true for confirmations and toasts, false for loading
 * indicators, null for page-driven users and accounts, and pass-through for values handed in. The
 * only real work is in the RunnerHelper methods, which run a delegate on the thread pool and
 * forward any exception to an optional listener.
 */
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using System.ServiceModel;
using Plugin.Connectivity;
using System.Resources;
using System.Security.Cryptography;
using Plugin.Settings.Abstractions;
using System.Collections;
using Newtonsoft.Json;
using com.cyrodor.Access.Models;
using Xamarin.Forms;
using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper.Models;
using Platform;

namespace AuthV2Bridge
{
    /// <summary>
    /// The class is itself an IExceptionListener whose ExceptionHandled does nothing, so passing it
    /// as the listener to the RunnerHelper methods discards any exception.
    /// </summary>
    public class AccessUiService : IAppUi, IExceptionListener
    {
        /// <summary>
        /// Authentication prompts resolve as Cancelled, so a caller waiting on a passcode,
        /// biometric or passcode-change result sees the user as having backed out.
        /// </summary>
        public Task<AuthResult> ChangePassCode()
        {
            return Task.FromResult(AuthResult.Cancelled);
        }

        public Task<AuthResult> CheckBioAuth(BuildingAccess ba)
        {
            return Task.FromResult(AuthResult.Cancelled);
        }

        public Task<AuthResult> CheckPasscode(BuildingAccess ba, Reader reader, bool forceFingerPrint = false)
        {
            return Task.FromResult(AuthResult.Cancelled);
        }

        /// <summary>
        /// Confirmation resolves true at once, as though the user accepted, whatever the message or
        /// button options.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, bool showCancel = true, bool showClose = false, bool closeWhenTouchOutside = false)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// View, button and picker factories build nothing and return null.
        /// </summary>
        public View CreateButton(string Id, string text, EventHandler eventHandler, string theme, string imageSource = null)
        {
            return null;
        }

        public object CreateIntPicker(string id, IDictionary<int, string> valueDict, int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null, bool setDefaultValue = true, string pickerPlaceholder = "", int pickerTextAligment = 1, string pickerTheme = "")
        {
            return null;
        }

        public object CreatePicker(string id, IDictionary<long, string> valueDict, long currentValue, Func<long, Task<long>> selectedChanged, IExceptionListener exceptionListener = null, bool setDefaultValue = true, string pickerPlaceholder = "", int pickerTextAligment = 1, string pickerTheme = "")
        {
            return null;
        }

        public object CreatePickerCell(string id, string label, IDictionary<int, string> valueDict, int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null, string style = null, bool setDefaultValue = true, string pickerPlaceholder = "", int pickerTextAligment = 1, string pickerTheme = "")
        {
            return null;
        }

        public object CreatePickerFieldCell(string id, IDictionary<int, string> valueDict, int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null, string style = null, bool setDefaultValue = true, string pickerPlaceholder = "", int pickerTextAligment = 1, string pickerTheme = "")
        {
            return null;
        }

        public object CreatePopupButton(string id, string text, EventHandler clickHandler, bool isNegativeVisual = false)
        {
            return null;
        }

        /// <summary>
        /// Reports the exception as handled (true) without logging or showing it; showUI is not
        /// consulted.
        /// </summary>
        public Task<bool> ExceptionHandled(Exception error, bool showUI = false)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// The loading and waiting-page methods show nothing and resolve false.
        /// </summary>
        public Task<bool> LoadingHide()
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadingShow(string title = null, bool isTranslate = true, System.Action onCancel = null)
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadingShowWithTitle(string title = null, System.Action onCancel = null)
        {
            return Task.FromResult(false);
        }

        public Task<bool> UpdateLoadingTitle(string title, bool isTranslate = true)
        {
            return Task.FromResult(false);
        }

        public Task<bool> ShowProcessWaitingPage(INavigation navigation, string title, string description, System.Action onCancel = null)
        {
            return Task.FromResult(false);
        }

        public Task<bool> HideProcessWaitingPage(INavigation navigation)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Fire-and-forget: the action runs on the thread pool, and this method returns before it
        /// does. The Task from Task.Run is discarded, so callers cannot wait for completion. An
        /// exception goes to listener when one is given and is dropped otherwise. If the listener
        /// itself throws, that fault stays on the discarded task.
        /// </summary>
        public void RunnerHelper(System.Action action, IExceptionListener listener = null)
        {
            Task.Run(async () =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    if (listener != null)
                        await listener.ExceptionHandled(ex);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Works like the Action overload but awaits the asynchronous runner, so an exception
        /// thrown after the runner's first await is also caught and forwarded.
        /// </summary>
        public void RunnerHelper(Func<Task> runner, IExceptionListener listener = null)
        {
            Task.Run(async () =>
            {
                try
                {
                    await runner().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    if (listener != null)
                        await listener.ExceptionHandled(ex);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Awaitable form: the task yields the runner's own result, or false once the runner
        /// throws, whether or not a listener is given. Example: a runner returning true gives true;
        /// one that throws gives false after the listener has run.
        /// </summary>
        public Task<bool> RunnerHelperAsync(Func<Task<bool>> runner, IExceptionListener listener = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    return await runner().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    if (listener != null)
                        await listener.ExceptionHandled(ex);
                }
                // Reached only from the catch block, since a successful run returns inside the
                // try.
                return false;
            });
        }

        /// <summary>
        /// The returned task completes successfully even when the runner fails; only the listener
        /// sees the failure.
        /// </summary>
        public Task RunnerHelperAsync(Func<Task> runner, IExceptionListener listener = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    await runner().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    if (listener != null)
                        await listener.ExceptionHandled(ex);
                }
            });
        }

        /// <summary>
        /// Warning and toast methods display nothing and resolve true.
        /// </summary>
        public Task<bool> ShowWarningConfig(IList<CHECK_CONFIG_WARNING> warnings)
        {
            return Task.FromResult(true);
        }

        public Task<bool> ToastError(int errorCode, string title, string description, bool translateTitle = true, bool translateDesc = true, double durationInSeconds = 2)
        {
            return Task.FromResult(true);
        }

        public Task<bool> ToastWarning(string title, string description)
        {
            return Task.FromResult(true);
        }

        public Task<bool> ToastWarning(string title, string description, bool translateTitle, bool translateDesc, double duration = 2)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Passcode-setting and statistics-logging calls do nothing and complete at once.
        /// </summary>
        public Task UpdatePasscodeEnableValue(long index)
        {
            return Task.CompletedTask;
        }

        public Task WriteStatisticLog(OpenDoorResult result, Reader rd, BuildingAccess ba)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// No page is shown, so the page flows end at once with no user or account.
        /// </summary>
        public Task<User> ChangePassword(INavigation navigation, string emailPhone, Company company, PasswordChangeType changeType = PasswordChangeType.Normal, bool changePassOnly = false)
        {
            return Task.FromResult<User>(null);
        }

        public Task<Account> ShowActivationPage(INavigation navigation, Account account, bool fromLink, bool isNeedToPop)
        {
            return Task.FromResult<Account>(null);
        }

        public Task<User> ShowActivationAccountPage(INavigation navigation, Account account, bool fromLink, bool isSetActiveCode = false)
        {
            return Task.FromResult<User>(null);
        }

        public Task<User> showTwoFaPage(INavigation navigation, Account account, IList<Company> companies, string otp, bool acceptJoinOrg, bool isHaveRight, Func<string, bool, Task<User>> processOrganizationsFunc)
        {
            return Task.FromResult<User>(null);
        }

        /// <summary>
        /// Nothing is synced here; the user comes back as it was given.
        /// </summary>
        public Task<User> SyncUserData(User user, CancellationToken cancellationToken = default, bool throwException = false, bool isStartup = false)
        {
            return Task.FromResult(user);
        }

        /// <summary>
        /// An action sheet resolves as if the cancel button was pressed.
        /// </summary>
        public Task<string> ShowActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return Task.FromResult(cancel);
        }

        /// <summary>
        /// The access-rule outcome is not shown: the authentication result passes through
        /// unchanged, and bioResult is ignored.
        /// </summary>
        public Task<AuthenticationResult> ShowAccessRuleResult(AccessRuleResult bioResult, AuthenticationResult authenResult)
        {
            return Task.FromResult(authenResult);
        }

        public Task ShowOpenDoorResult(AuthenticationResult authenticationResult, bool isLeashingManual = false)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The result, update-failure, config-state, card-order, logout and PKI connection
        /// callbacks below have empty bodies, so invoking them has no effect.
        /// </summary>
        public void HandleAuthenResult(AuthenticationResult authenticationResult)
        {
        }

        public void ShowUpdateFail(object nav, string errMessageTitle, Exception ex, int errCode, Action<bool> restart)
        {
        }

        public void OnConfigStateHandle(object iProgressDialog, PelririoConfigContext context)
        {
        }

        public void ReOrderCard(BuildingAccess ba)
        {
        }

        public void HandleLogoutOrgDefaultEvent()
        {
        }

        public void onScanningPkiConnected(Reader reader, BuildingAccess ba)
        {
        }

        public void onLeashingPkiConnected(Reader reader, BuildingAccess ba)
        {
        }

        /// <summary>
        /// Neither notification overload posts anything; both complete at once, regardless of
        /// sound, vibration or delay.
        /// </summary>
        public Task PushNotification(string title, string message, IExceptionListener listener, bool sound, bool vibrates)
        {
            return Task.CompletedTask;
        }

        public Task PushNotification(string title, string message, IExceptionListener listener = null, BaseNotify data = null, int delayTime = 0, bool sound = true, bool vibrates = true)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The anti-passback cell and value builders return null, like the other UI factories.
        /// </summary>
        public object GetAntiPassbackCell(double current, EventHandler selectIdxChanged, string style = null, bool hasUserManageVal = false, string pickerStyle = "")
        {
            return null;
        }

        public object BuildAntiPassbackValues(double current, bool hasUserManageVal = false)
        {
            return null;
        }
    }
}
