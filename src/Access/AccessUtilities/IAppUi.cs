/*
 * Contract for the UI layer that shared code calls into. It covers dialogs, toasts, loading
 * overlays, pickers and buttons, notification pushes, passcode and biometric checks, and account
 * and activation pages. Runners take an optional IExceptionListener for failures. Prompting
 * methods return tasks, so callers await the user's choice or the page's result before continuing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;
using Platform;
using AccessControl;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Managers;
using Plugin.VersionTracking;
using App.Bluetooth;
using com.cyrodor.Access.Helper.Models;
using Newtonsoft.Json;
using System.Threading;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.BL.Services;

namespace AccessUtilities
{
    public interface IAppUi
    {
        void OnConfigStateHandle(object iProgressDialog, PelririoConfigContext context);
        Task<com.cyrodor.Access.Models.User> ChangePassword(Xamarin.Forms.INavigation navigation, string emailPhone, com.cyrodor.Access.Models.Company company, PasswordChangeType changeType = PasswordChangeType.Normal, bool changePassOnly = false);
        void ShowUpdateFail(object nav, string errMessageTitle, Exception ex, int errCode, Action<bool> restart);
        /// <summary>
        /// Returns object, so the caller casts to the view type it needs. selectedChanged is
        /// awaited with the chosen key and yields a key back. pickerTextAligment takes a
        /// Xamarin.Forms TextAlignment cast to int, Center by default.
        /// </summary>
        object CreatePicker(string id, IDictionary<long, String> valueDict, long currentValue, Func<long, Task<long>> selectedChanged, IExceptionListener exceptionListener = null, bool setDefaultValue = true, String pickerPlaceholder = "", int pickerTextAligment = (int)TextAlignment.Center, String pickerTheme = "");
        /// <summary>
        /// Same shape as CreatePicker, but with int keys.
        /// </summary>
        object CreateIntPicker(string id, IDictionary<int, String> valueDict, int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null, bool setDefaultValue = true, String pickerPlaceholder = "", int pickerTextAligment = (int)TextAlignment.Center, String pickerTheme = "");
        /// <summary>
        /// Cell form of the int picker, with a label and an optional style.
        /// </summary>
        object CreatePickerCell(string id, string label, IDictionary<int, String> valueDict, int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null, String style = null, bool setDefaultValue = true, String pickerPlaceholder = "", int pickerTextAligment = (int)TextAlignment.Center, String pickerTheme = "");
        object CreatePickerFieldCell(string id, IDictionary<int, String> valueDict, int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null, String style = null, bool setDefaultValue = true, String pickerPlaceholder = "", int pickerTextAligment = (int)TextAlignment.Center, String pickerTheme = "");
        View CreateButton(string Id, string text, EventHandler eventHandler, string theme, string imageSource = null);
        object CreatePopupButton(string id, string text, EventHandler clickHandler, bool isNegativeVisual = false);
        object GetAntiPassbackCell(double current, EventHandler selectIdxChanged, string style = null, bool hasUserManageVal= false, String pickerStyle = "");
        object BuildAntiPassbackValues(double current, bool hasUserManageVal = false);
        Task ShowOpenDoorResult(AuthenticationResult authenticationResult, bool isLeashingManual = false);
        void ReOrderCard(com.cyrodor.Access.Models.BuildingAccess ba);
        /// <summary>
        /// No parameter here has a default, so PushNotification(title, message) binds to the second
        /// overload, and a bool in fourth place binds here, since bool does not convert to
        /// BaseNotify.
        /// </summary>
        Task PushNotification(string title, string message, IExceptionListener listener, bool sound, bool vibrates);
        Task PushNotification(string title, string message, IExceptionListener listener = null, BaseNotify data = null, int delayTime = 0, bool sound = true, bool vibrates = true);
        void onScanningPkiConnected(com.cyrodor.Access.Models.Reader reader, com.cyrodor.Access.Models.BuildingAccess ba);
        void onLeashingPkiConnected(com.cyrodor.Access.Models.Reader reader, com.cyrodor.Access.Models.BuildingAccess ba);
        /// <summary>
        /// Same signature as IExceptionListener.ExceptionHandled.
        /// </summary>
        Task<bool> ExceptionHandled(Exception error, bool showUI = false);
        /// <summary>
        /// An async lambda passed to RunnerHelper binds to the Func&lt;Task&gt; overload, because
        /// C# prefers it over Action for async lambdas. Binding to Action would give async void.
        /// </summary>
        void RunnerHelper(Action action, IExceptionListener listener = null);
        void RunnerHelper(Func<Task> runner, IExceptionListener listener = null);
        /// <summary>
        /// The Func&lt;Task&lt;bool&gt;&gt; overload passes the runner's bool back to the awaiting
        /// caller.
        /// </summary>
        Task<bool> RunnerHelperAsync(Func<Task<bool>> runner, IExceptionListener listener = null);
        Task RunnerHelperAsync(Func<Task> runner, IExceptionListener listener = null);
        Task<AuthResult> ChangePassCode();
        Task UpdatePasscodeEnableValue(long index);
        Task<AuthResult> CheckPasscode(BuildingAccess ba, Reader reader, bool forceFingerPrint = false);
        Task WriteStatisticLog(OpenDoorResult result, Reader rd, com.cyrodor.Access.Models.BuildingAccess ba);
        /// <summary>
        /// durationInSeconds defaults to 2. translateTitle and translateDesc are true by default.
        /// </summary>
        Task<bool> ToastError(int errorCode, string title, string description, bool translateTitle = true, bool translateDesc = true, double durationInSeconds = 2);
        Task<bool> ToastWarning(string title, string description);
        Task<bool> ToastWarning(string title, string description, bool translateTitle, bool translateDesc, double duration = 2);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, bool showCancel = true, bool showClose = false, bool closeWhenTouchOutside = false);
        /// <summary>
        /// Loading overlay: shown by LoadingShow or LoadingShowWithTitle, retitled by
        /// UpdateLoadingTitle, and closed by LoadingHide. onCancel is optional.
        /// </summary>
        Task<bool> LoadingShow(string title = null, bool isTranslate = true, Action onCancel = null);
        Task<bool> LoadingShowWithTitle(string title = null, Action onCancel = null);
        Task<bool> LoadingHide();
        Task<bool> UpdateLoadingTitle(string title, bool isTranslate = true);
        /// <summary>
        /// Paired with HideProcessWaitingPage on the same INavigation.
        /// </summary>
        Task<bool> ShowProcessWaitingPage(INavigation navigation, string title, string description, Action onCancel = null);
        Task<bool> HideProcessWaitingPage(INavigation navigation);
        /// <summary>
        /// params lets callers list the button labels inline; the task yields a string.
        /// </summary>
        Task<string> ShowActionSheet(String title, String cancel, String destruction, params String[] buttons);
        Task<AuthResult> CheckBioAuth(com.cyrodor.Access.Models.BuildingAccess ba);
        void HandleLogoutOrgDefaultEvent();
        Task<com.cyrodor.Access.Models.Account> ShowActivationPage(INavigation navigation, Account account, bool fromLink, bool isNeedToPop);
        Task<com.cyrodor.Access.Models.User> ShowActivationAccountPage(INavigation navigation, Account account, bool fromLink, bool isSetActiveCode = false);
        Task<bool> ShowWarningConfig(IList<CHECK_CONFIG_WARNING> warnings);
        /// <summary>
        /// The cancellation token defaults to none, and throwException and isStartup default to
        /// false.
        /// </summary>
        Task<com.cyrodor.Access.Models.User> SyncUserData(User user, CancellationToken cancellationToken = default, bool throwException = false, bool isStartup = false);
        Task<AuthenticationResult> ShowAccessRuleResult(AccessRuleResult bioResult, AuthenticationResult authenResult);
        void HandleAuthenResult(AuthenticationResult authenticationResult);
        /// <summary>
        /// processOrganizationsFunc is handed over as a callback that takes a string and a bool and
        /// yields a user asynchronously.
        /// </summary>
        Task<com.cyrodor.Access.Models.User> showTwoFaPage(INavigation navigation, Account account, IList<Company> companies,string otp, bool acceptJoinOrg,bool isHaveRight, Func<string,bool,Task<com.cyrodor.Access.Models.User>> processOrganizationsFunc);
    }
}
