/*
 * Implements the access layer's dialog, toast, picker and loading calls without any user
 * interface. Most members complete at once with a fixed value such as true, false, null, a new
 * User or a new Account, so callers keep running. The members with behaviour forward work
 * elsewhere. Reader-connected and authentication callbacks publish to the ProximityMonitor or
 * AuthenticationHandler singletons, user sync is routed by admin status, and the RunnerHelper
 * family runs delegates on the thread pool and hands any exception to a listener. No instance
 * state is kept, so calls may arrive in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Utils;
using Plugin.BLE.Abstractions.EventArgs;
using Cyteno.Core.Services;
using Credentials;
using Authentication;
using App.Logging;

namespace App.Access
{
    public class DialogService : AccessUtilities.IExceptionListener
    {
        public DialogService() { }

        /// <summary>
        /// Builds the anti-passback time choices: 60 values stepping by 0.5, from 0.5 to 30.0,
        /// returned as an object that is an IList&lt;double&gt;. The result depends only on the two
        /// local constants.
        /// </summary>
        public object BuildAntiPassbackValues(double t, bool visitor = false)
        {
            double step = 0.5;
            int maxVals = 60;
            IList<double> iList = new List<double>(maxVals);
            // The loop stops on the count, not on x, so exactly maxVals entries are added. 0.5 is
            // exact in binary, so the running sum never drifts; the 60th entry is exactly 30.0.
            for (double x = step; iList.Count < maxVals; x += step)
            {
                iList.Add(x);
            }
            return iList;
        }

        /// <summary>
        /// Completes at once with a newly constructed User; nothing is pushed onto Navigator.
        /// </summary>
        public Task<User> ChangePassword(INavigation Navigator, string callerPage, Company Org, PasswordChangeType passwordChangeType = PasswordChangeType.Normal, bool forceDefault = false)
        {
             return Task.FromResult(new User());
        }

        /// <summary>
        /// Completes with true for every call, so code awaiting a confirmation always takes the
        /// confirmed branch.
        /// </summary>
        public Task<bool> ConfirmAsync(string text, string title = null, string buttonMessage = null, string positiveButtonText = null, bool isCanceled = true, bool isCloseBottonHiden = false, bool isUsedDirectActionPost = false)
        {
              return Task.FromResult(true);
        }

        /// <summary>
        /// Returns null for every input, as do the Create* picker and popup methods below;
        /// ChangeMethod and callback are never invoked.
        /// </summary>
        public View CreateButton(string tag, string text, EventHandler action, string color, string view = null)
        {
              return null;
        }

        public object CreateIntPicker(string title, IDictionary<int, string> contents, int currentChoice, Func<int, Task<int>> ChangeMethod, AccessUtilities.IExceptionListener seperator = null, bool enableCancel = true, string cancelText = "", int borderWidth = 1, string borderColor = "")
        {
              return null;
        }

        public object CreatePicker(string title, IDictionary<long, string> contents, long currentChoice, Func<long, Task<long>> ChangeMethod, AccessUtilities.IExceptionListener seperator = null, bool enableCancel = true, string cancelText = "", int borderWidth = 1, string borderColor = "")
        {
              return null;
        }

        public object CreatePickerCell(string tag, string title, IDictionary<int, string> contents, int currentChoice, Func<int, Task<int>> ChangeMethod, AccessUtilities.IExceptionListener seperator = null, string footerText = null, bool enableCancel = true, string cancelText = "", int borderWidth = 1, string borderColor = "")
        {
              return null;
        }

        public object CreatePickerFieldCell(string tag, IDictionary<int, string> contents, int currentChoice, Func<int, Task<int>> ChangeMethod, AccessUtilities.IExceptionListener seperator = null, string title = null, bool enableCancel = true, string cancelText = "", int borderWidth = 1, string borderColor = "")
        {
 return null;
        }

        public object CreatePopupButton(string name, string actionText, EventHandler callback, bool isDefault = false)
        {
              return null;
        }

        /// <summary>
        /// Completes with true for every exception without inspecting it. When this instance is
        /// passed as the handler to a RunnerHelper call, a caught exception goes no further.
        /// </summary>
        public Task<bool> ExceptionHandled(Exception exception, bool forceToHandle = false)
        {
            return Task.FromResult(true);
        }

        public object GetAntiPassbackCell(double antiTime, EventHandler Handler, string title = null, bool visitor = false, string passType = "")
        {
              return null;
        }

        public void HandleLogoutOrgDefaultEvent()
        {
               return;
        }

        /// <summary>
        /// Writes an error log from two string-table entries and completes with false.
        /// </summary>
        public Task<bool> LoadingHide()
        {
             Log.Error(Resources.StringTable.GetString4(), Resources.StringTable.GetString5());
             return Task.FromResult(false);
        }

        public Task<bool> LoadingShow(string title = null, bool isIndeterminate = true, Action callback = null)
        {
            // Uses the same two log entries as LoadingShowWithTitle, so these two calls cannot be
            // told apart in the log; both complete with false.
            Log.Error(Resources.StringTable.GetString4(), Resources.StringTable.GetString6());
            return Task.FromResult(false);
        }

        public Task<bool> LoadingShowWithTitle(string title = null, Action callback = null)
        {
            Log.Error(Resources.StringTable.GetString4(), Resources.StringTable.GetString6());
            return Task.FromResult(false);
        }

        public Task<bool> UpdateLoadingTitle(string tile, bool isIndeterminate = true)
        {
            return Task.FromResult(false);
        }

        public Task<bool> ShowProcessWaitingPage(INavigation Navigator, string pageTitle, string message, Action callback = null)
        {
            return Task.FromResult(false);
        }

        public Task<bool> HideProcessWaitingPage(INavigation Navigator)
        {
            return Task.FromResult(false);
        }

        public void OnConfigStateHandle(object sender, PelririoConfigContext pelririoConfigContext)
        {
              return;
        }

        /// <summary>
        /// Publishes a Connect result to the ProximityMonitor singleton. With a null access nothing
        /// is published. A null reader gives a null name through ?. rather than an exception.
        /// </summary>
        public void onScanningPkiConnected(Reader readerConnected, BuildingAccess access)
        {
             if (access != null)
            {
                var openDoorResult = new OpenDoorResult(OpenResult.Connect, readerConnected?.GetName());
                ProximityMonitor.GetInstance().PublishDoorResult(openDoorResult, access.ID, Resources.StringTable.GetString7(), AccessEvent.HandleLogin, DeviceConnectionState.Connected);
            }
        }

        /// <summary>
        /// Builds the same Connect result as onScanningPkiConnected but publishes it to the
        /// AuthenticationHandler singleton with a different string-table entry.
        /// </summary>
        public void onLeashingPkiConnected(Reader readerConnected, BuildingAccess access)
        {
             if (access != null)
            {
                var openDoorResult = new OpenDoorResult(OpenResult.Connect, readerConnected?.GetName());
                AuthenticationHandler.GetInstance().PublishDoorResult(openDoorResult, access.ID, Resources.StringTable.GetString8(), AccessEvent.HandleLogin, DeviceConnectionState.Connected);
            }
        }

        /// <summary>
        /// Both PushNotification overloads complete at once without sending anything.
        /// </summary>
        public Task PushNotification(string title, string message, Dictionary<string, string> dic, bool isLocal, bool isDeleteExisting)
        {
             return Task.CompletedTask;
        }

        public Task PushNotification(string title, string message, Dictionary<string, string> dic = null, Func<string, string, Dictionary<string, string>> callback = null, int id = 0, bool isLocal = true, bool isDeleteExisting = true)
        {
            return Task.CompletedTask;
        }

        public void ReOrderCard(BuildingAccess access)
        {
            return;
        }

        /// <summary>
        /// Runs as fire-and-forget. The task from Task.Run is not awaited; ConfigureAwait(false)
        /// only builds an awaiter that is discarded. This returns before action runs, and the
        /// caller never sees its exceptions.
        /// </summary>
        public void RunnerHelper(Action action, AccessUtilities.IExceptionListener errorHandler = null)
        {
             Task.Run(async () =>
             {
                 try
                 {
                     action();
                 }
                 catch (Exception e)
                 {
                     // The handler is resolved only when an exception occurs. It falls back to the
                     // registry's listener when none was passed and is called with forceToHandle
                     // false.
                     errorHandler = errorHandler ?? ListenerRegistry.GetListener();
                     await errorHandler.ExceptionHandled(e, false);
                 }
             }).ConfigureAwait(false);
        }

        /// <summary>
        /// An async lambda that returns nothing binds to this overload rather than to Action. Its
        /// awaited failures are therefore caught here instead of escaping from an async void, and a
        /// throw before the first await is caught too.
        /// </summary>
        public void RunnerHelper(Func<Task> action, AccessUtilities.IExceptionListener errorHandler = null)
        {
            Task.Run(async () =>
            {
                try
                {
                    await action().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    errorHandler = errorHandler ?? ListenerRegistry.GetListener();
                    await errorHandler.ExceptionHandled(e, false);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The returned task yields the delegate's own result, or false after an exception has been
        /// handed to the listener. For example, an action returning true gives true, and one that
        /// throws gives false.
        /// </summary>
        public Task<bool> RunnerHelperAsync(Func<Task<bool>> actionAsync, AccessUtilities.IExceptionListener errorHandler = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    return await actionAsync().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    errorHandler = errorHandler ?? ListenerRegistry.GetListener();
                    await errorHandler.ExceptionHandled(e, false);
                }
                // Reached only through the catch path, since the try block returns directly.
                return false;
            });
        }

        /// <summary>
        /// The returned task completes once the action finishes or once the listener has handled
        /// its exception, so the action's own errors do not fault it.
        /// </summary>
        public Task RunnerHelperAsync(Func<Task> actionAsync, AccessUtilities.IExceptionListener errorHandler = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    await actionAsync().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    errorHandler = errorHandler ?? ListenerRegistry.GetListener();
                    await errorHandler.ExceptionHandled(e, false);
                }
            });
        }

        /// <summary>
        /// Picks the first button without showing a sheet; the title and the cancel and destruction
        /// texts play no part. With no buttons, buttons[0] throws IndexOutOfRangeException, which
        /// surfaces as a faulted task because the method is async.
        /// </summary>
        public async Task<string> ShowActionSheet(string title, string cancelText, string destructionText, params string[] buttons)
        {
            return buttons[0];
        }

        /// <summary>
        /// The activation calls complete with a newly constructed User or Account; the passed
        /// account's data is not carried into it.
        /// </summary>
        public Task<User> ShowActivationAccountPage(INavigation Navigator, Account account, bool disableClose, bool hidenLocation = false)
        {
                 return Task.FromResult(new User());
        }

        public Task<User> ActivateAccount(INavigation Navigator, Account account)
        {
               return Task.FromResult(new User());
        }

        public Task<Account> ShowActivationPage(INavigation Navigator, Account account, bool disableClose, bool hidenLocation)
        {
            return Task.FromResult(new Account());
        }

        /// <summary>
        /// Forwards to ProximityMonitor only when showMessage is true, so with the default false
        /// the result is dropped. The method contains no await, so it runs synchronously and
        /// returns a completed task.
        /// </summary>
        public async Task ShowOpenDoorResult(AuthenticationResult authenticationResult, bool showMessage = false)
        {
            if (showMessage)
            {
                 ProximityMonitor.GetInstance().HandleAuthentication(authenticationResult);
            }
        }

        public void ShowUpdateFail(object sender, string message, Exception exception, int connectionState, Action<bool> callBack)
        {
             return;
        }

        public Task<bool> ShowWarningConfig(IList<CHECK_CONFIG_WARNING> warningList)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Routes by role. A user for whom IsCyrodorAdminInSystemOrg holds is synced through the
        /// platform sync service. Every other user goes through UtilsHelper.SyncAllUserData, which
        /// alone receives isClear and recentActivityOnly.
        /// </summary>
        public Task<User> SyncUserData(User user, CancellationToken cancellationToken = default(CancellationToken), bool isClear = false, bool recentActivityOnly = false)
        {
            if (user.IsCyrodorAdminInSystemOrg())
            {
                return CyrodorAdminDaemonAccess(user, cancellationToken);
            }
            return UtilsHelper.SyncAllUserData(user, cancellationToken, isClear, recentActivityOnly);
        }

        /// <summary>
        /// Syncs by the user's own ID and returns the same User instance that was passed in, not a
        /// fresh one.
        /// </summary>
        private static async Task<User> CyrodorAdminDaemonAccess(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            await global::Platform.SyncOperations.SyncUserData(user, user.ID, cancellationToken);
            return user;
        }

        /// <summary>
        /// The toast calls complete with true without displaying anything.
        /// </summary>
        public Task<bool> ToastError(int taskTag, string message, string title, bool longTime = true, bool isAutohide = true, double duration = 2)
        {
             return Task.FromResult(true);
        }

        public Task<bool> ToastWarning(string title, string message)
        {
               return Task.FromResult(true);
        }

        public Task<bool> ToastWarning(string title, string message, bool longTime, bool isAutohide, double duration = 2)
        {
            return Task.FromResult(true);
        }

        public Task UpdatePasscodeEnableValue(long orgID)
        {
             return Task.CompletedTask;
        }

        public Task WriteStatisticLog(OpenDoorResult openDoorResult, Reader reader, BuildingAccess access)
        {
             return Task.CompletedTask;
        }

        /// <summary>
        /// Returns result unchanged without consulting rule, so no access rule alters the outcome
        /// on this path.
        /// </summary>
        public async Task<AuthenticationResult> ShowAccessRuleResult(AccessRuleResult rule, AuthenticationResult result)
        {
            return result;
        }

        /// <summary>
        /// Unlike ShowOpenDoorResult, forwards every result to ProximityMonitor with no showMessage
        /// check.
        /// </summary>
        public void HandleAuthenResult(AuthenticationResult authenticationResult)
        {
             ProximityMonitor.GetInstance().HandleAuthentication(authenticationResult);
        }

        /// <summary>
        /// Completes with a new User without calling loginAction, so no login runs through this
        /// path.
        /// </summary>
        public Task<User> showTwoFaPage(INavigation navigator, Account account, IList<Company> orgs, string pageTitle, bool isSkip, bool isCheckTwoFactor, Func<string, bool, Task<User>> loginAction)
        {
             return Task.FromResult(new User());
        }
    }
}
