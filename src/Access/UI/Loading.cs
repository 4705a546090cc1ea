/*
 * Wraps popup navigation and Acr.UserDialogs behind static helpers for a busy popup, confirm and
 * alert dialogs, text prompts and toasts, pushing popup pages on the main thread. One shared
 * LoadingPopupPage field tracks the busy popup. Show creates and pushes it only while the field is
 * null and reports whether it did, UpdateTitle renames it, and Hide removes it and clears the
 * field, so the run-with-loading helpers hide the popup only when their own Show opened it.
 * Confirm dialogs turn the popup's result handler into an awaitable task through a
 * TaskCompletionSource. Progress and ShowLoading create popups outside that field; Hide leaves
 * them alone, and StopProgress or ResetLoading removes them.
 */
using Rg.Plugins.Popup.Services;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Cyteno.Core.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using System.Runtime;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.UI.Pages.Popup;
using static Cyteno.Core.Services.Device;

namespace com.cyrodor.Access.UI
{
    public static class Loading
    {
        /// <summary>
        /// The one busy popup shared by Show, UpdateTitle, Hide and ResetLoading; null means none
        /// is tracked, and it is set before the push finishes.
        /// </summary>
        private static LoadingPopupPage LoadingPopupPageInstance = null;

        public static async Task AlertAsync(string message, string title = null, string okText = null, bool closeWhenTouchOutside = false, bool newStyle = true, string typeIcon = "ic_info.png")
        {
            // While the app is in the background, this returns at once without showing anything.
            if (!Platform.ApplicationService.IsInBackground())
            {
                  // The named showCancel argument selects the string overload below, where
                  // showCancel false drops the CANCEL text, so the alert gets only the accept
                  // button (OK when okText is null).
                  await ConfirmAsync(message, title, okText, TranslationData.CANCEL, showCancel:false, closeWhenTouchOutside:closeWhenTouchOutside,newStyle:newStyle,typeIcon:typeIcon);
            }
        }

        public static async Task<bool> GenericAlertAsync(string message, string title = null, string okText = null, string cancelText = null, Color? textColorCancel = null, string typeIcon = "ic_info.png")
        {
            // While the app is in the background, this returns false, so callers cannot tell a
            // suppressed alert from a rejection.
            bool result = false;
            if (!Platform.ApplicationService.IsInBackground())
            {
                // Passing textColorCancel selects the overload with a Color? parameter, where
                // cancelText is used as given, so a null cancelText gives a popup with no reject
                // text.
                result = await ConfirmAsync(message: message, title: title, okText: okText, cancelText: cancelText,
                                    textColorCancel: textColorCancel, typeIcon: typeIcon);
            }
            return result;
        }


        /// <summary>
        /// Null or empty gives the LOADING text; otherwise the title is translated only when
        /// isTranslate is set. For example, ("Saving", false) gives "Saving" unchanged, and (null,
        /// false) still gives LOADING.
        /// </summary>
        private static string getText(string title = null, bool isTranslate = true)
        {
            string result;
            if (title.IsNullOrEmpty())
                result = TranslationData.LOADING;
            else
            {
                if (isTranslate)
                    result = Translator.Translate(title);
                else
                    result = title;
            }

            return result;
        }

        /// <summary>
        /// Forgets the tracked popup at once, then pops every popup on the stack without animation,
        /// including confirm dialogs and untracked progress popups; the pop is queued and not
        /// awaited.
        /// </summary>
        public static void ResetLoading()
        {
            // The field is cleared before the queued pop runs, so a Show call made right after
            // this opens a fresh popup instead of only replacing the cancel action on one that is
            // about to disappear.
            Loading.LoadingPopupPageInstance = null;
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.Instance.PopAllAsync(false);
            });
        }

        public static async Task<bool> Hide()
        {
            try
            {
                // Passing null, when no popup is tracked, makes StopProgress do nothing, so
                // calling Hide twice is harmless.
                await StopProgress(LoadingPopupPageInstance);
            }
            finally
            {
                // The field is cleared even when removal throws, so the next Show creates a new
                // popup. During the await the field is still set, so a Show in that window only
                // replaces the cancel action.
                Loading.LoadingPopupPageInstance = null;
            }

            return true;
        }


        public static LoadingPopupPage Progress(string title = null, bool isTranslate = true, Action onCancel = null)
        {

            // The popup gets onCancel and true as its third argument, where ShowLoading passes no
            // cancel action and false. It is not stored in the shared field, so the caller must
            // keep the returned page and pass it to StopProgress.
            var dialog = new LoadingPopupPage(getText(title, isTranslate), onCancel, true);
            // Queued on the main thread and not awaited; the page is returned before it is on
            // screen.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await showPopUp(dialog);
            });

            return dialog;
        }


        public static ConfirmPopupPage CreateConfirmPopupPage(PopupOptions options)
        {
            // Forwards every option field to the parameter overload; a null options object throws
            // here.
            return CreateConfirmPopupPage(options.Title, options.Message, options.AcceptButtonText, options.CancelButtonText, options.TextColorCancelButton, options.ResultHandler, options.ClosWhenTouchOutside, options.ShowClose, options.UseNewStyle, options.IconImage, options.OnConfirmFunc,
                options.OtherButtonText, options.ShowOther, options.EnableOther);
        }

        public static ConfirmPopupPage CreateConfirmPopupPage(string title, string message, string acceptButton, string rejectButton = null,
            Color? textColorRejectButton = null, EventHandler<PopupResult> resultHandler = null, bool closeWhenTouchOutside = false, bool showClose = false,
            bool newStyle = false, string imgIcon = null, Func<PopupResult, Task<bool>> onConfirmFunc = null, string otherAcceptButton = "", bool showOther = false, bool isEnableOther = true)
        {
            // When the package-type check is true, the plain ConfirmPopupPage is built; otherwise
            // the ConfirmPopupWalletPage subtype is built. Both are returned as ConfirmPopupPage.
            var hasProfileWallet = Info.AppPackageType.IsAdminOrPelririoAdminApp();
            var confirmPopupPage = hasProfileWallet ? new ConfirmPopupPage() : new ConfirmPopupWalletPage();
            // The result handler and confirm function are set on the page's fields, and the page
            // itself calls them; this class only passes them on.
            confirmPopupPage._resultHandler = resultHandler;
            confirmPopupPage._onConfirmFunc = onConfirmFunc;
            confirmPopupPage.CloseWhenBackgroundIsClicked = closeWhenTouchOutside;
            confirmPopupPage.RejectButton = rejectButton;
            confirmPopupPage.AcceptButton = acceptButton;
            confirmPopupPage.Message = message;
            confirmPopupPage.Title = title;
            confirmPopupPage.IsShowClose = showClose;
            confirmPopupPage.IsNewStyle =  newStyle;
            confirmPopupPage.IsEnableOther = isEnableOther;
            confirmPopupPage.ImgIcon = imgIcon;
            confirmPopupPage.updateTextColorRejectButton(textColorRejectButton);
            confirmPopupPage.IsShowOtherAccept = showOther;
            confirmPopupPage.OtherAcceptButton = otherAcceptButton;
            return confirmPopupPage;
        }

        public static async Task<ConfirmPopupPage> ShowConfirmPopupPage(
            string title, string message, string acceptButton, string rejectButton = null, Color? textColorRejectButton = null, EventHandler<PopupResult> resultHandler = null,
            string imgIcon = null)
        {
            // This overload always uses the new style and the default touch-outside and close
            // settings.
            var confirmPopupPage = CreateConfirmPopupPage(title, message, acceptButton, rejectButton, textColorRejectButton, resultHandler, newStyle: true, imgIcon: imgIcon);
            await PopupNavigation.Instance.PushAsync(confirmPopupPage);
            return confirmPopupPage;
        }
        public static async Task<ConfirmPopupPage> ShowConfirmPopupPage(PopupOptions options)
        {
            // Unlike the other ShowConfirmPopupPage overloads, every setting comes from the
            // options object.
            var confirmPopupPage = CreateConfirmPopupPage(options);
            await PopupNavigation.Instance.PushAsync(confirmPopupPage);
            return confirmPopupPage;
        }

        public static async Task<ConfirmPopupPage> ShowConfirmPopupPage(string title, string message, string acceptButton, string rejectButton = null, EventHandler<PopupResult> resultHandler = null, bool closeWhenTouchOutside = false, bool showClose = false, bool newStyle = false, string imgIcon = null, Func<PopupResult, Task<bool>> onConfirmFunc = null)
        {
            // This overload always colours the reject button gray, whatever the caller wants.
            var confirmPopupPage = CreateConfirmPopupPage(title, message, acceptButton, rejectButton, Color.Gray, resultHandler, closeWhenTouchOutside, showClose, newStyle, imgIcon, onConfirmFunc);
            await PopupNavigation.Instance.PushAsync(confirmPopupPage);
            return confirmPopupPage;
        }


        /// <summary>
        /// Completes only when the popup's result handler runs, and gives true when the PopupResult
        /// reports acceptance; the popup is pushed on the main thread and not awaited here.
        /// </summary>
        public static async Task<bool> ConfirmAsync(string message, string title, string okText, string cancelText, Color? textColorCancel, string typeIcon = "ic_question_mark.png")
        {
            // The handler completes this source from the UI thread, and the caller awaits its
            // task, whatever thread it is on.
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await Loading.ShowConfirmPopupPage(title, message, okText ?? TranslationData.OK, cancelText, textColorCancel,
                                                    (object sender, PopupResult accept) =>
                                                    {
                                                        // TrySetResult keeps only the first result, so a
                                                        // handler that fires twice cannot throw or change
                                                        // the outcome.
                                                        bool isCanceled = resultTask.IsCanceled;
                                                        if (!isCanceled)
                                                        {
                                                            tcs.TrySetResult(accept);
                                                        }
                                                    }, typeIcon);
            });
            // The caller waits here until the handler runs.
            var popupResult = await resultTask;
            return popupResult.isAccepted();
        }

        /// <summary>
        /// Shows a popup whose body is a formatted string. okText is not defaulted to OK here,
        /// unlike the string overloads.
        /// </summary>
        public static async Task<bool> ConfirmAsync(FormattedString descFormatted, string title = null, string okText = null, string cancelText = null, bool showCancel = true, bool showClose = false, bool closeWhenTouchOutside = false, bool newStyle = false, string typeIcon = "ic_question_mark.png")
        {
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // The message is pushed empty, and the formatted text is set on RenderMessage once
                // the page is on the stack.
                var popupConfirm = await Loading.ShowConfirmPopupPage(title, "", okText, showCancel ? cancelText : null
                                                    , resultHandler: (object sender, PopupResult accept) =>
                                                    {
                                                        bool isCanceled = resultTask.IsCanceled;
                                                        if (!isCanceled)
                                                        {
                                                            tcs.TrySetResult(accept);
                                                        }
                                                    }, closeWhenTouchOutside: closeWhenTouchOutside, showClose: showClose, newStyle: newStyle, imgIcon:typeIcon)
                                                    ;
                // Assigned after PushAsync has finished, so the popup is already showing when its
                // body is filled in.
                popupConfirm.RenderMessage = descFormatted;
            });
            var popupResult = await resultTask;
            return popupResult.isAccepted();
        }

        /// <summary>
        /// Returns the raw PopupResult task rather than a bool. It writes the wrapped handler back
        /// into the caller's options object.
        /// </summary>
        public static Task<PopupResult> ConfirmAsync(PopupOptions popupOptions)
        {
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (popupOptions.ResultHandler == null)
                {
                    // The internal completion handler is installed directly when the options carry no
                    // handler of their own. A caller-supplied handler is still called before the task completes.
                    popupOptions.ResultHandler =
                     delegate (object sender, PopupResult accept)
                     {
                         bool isCanceled = resultTask.IsCanceled;
                         if (!isCanceled)
                         {
                             tcs.TrySetResult(accept);
                         }
                     };
                }
                else
                {
                    // The caller's handler is captured before it is replaced; passing the same
                    // options object again wraps the previous wrapper, so its completion code runs
                    // again.
                    var callerHandler = popupOptions.ResultHandler;
                    popupOptions.ResultHandler =
                     delegate (object sender, PopupResult accept)
                     {
                         // The caller's handler runs first, and only then is the task completed.
                         callerHandler(sender, accept);
                         if (!resultTask.IsCanceled)
                         {
                             tcs.TrySetResult(accept);
                         }
                     };
                }
                 await Loading.ShowConfirmPopupPage(popupOptions);
             });
            // Returned right away; it completes when the popup reports its result.
            return resultTask;
        }

        /// <summary>
        /// The general string confirm. Without showCancel the reject text is null, a null okText
        /// becomes OK, and onConfirmFunc goes to the popup.
        /// </summary>
        public static async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, bool showCancel = true,
                bool showClose = false, bool closeWhenTouchOutside = false, bool newStyle = true, string typeIcon = "ic_question_mark.png", Func<PopupResult, Task<bool>> onConfirmFunc = null)
        {
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await Loading.ShowConfirmPopupPage(title, message, okText ?? TranslationData.OK, showCancel ? cancelText : null
                                                    , resultHandler: (object sender, PopupResult accept) =>
                                                    {
                                                        bool isCanceled = resultTask.IsCanceled;
                                                        if (!isCanceled)
                                                        {
                                                            tcs.TrySetResult(accept);
                                                        }
                                                    }, closeWhenTouchOutside: closeWhenTouchOutside, showClose: showClose, newStyle: newStyle,
                                                    imgIcon: typeIcon, onConfirmFunc: onConfirmFunc);
            });
            var popupResult = await resultTask;
            return popupResult.isAccepted();
        }


        public static async Task<string> PromtAsync(string title = null, string message = null, string okText = null, string cancelText = null)
        {
            // The page is built with message before title, the reverse of this method's parameter
            // order.
            var page = new PromptPopupPage(message, title, okText, cancelText);

            // This waits only for the push on the main thread; the user's answer comes from
            // page.Result.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                    await PopupNavigation.Instance.PushAsync(page);
            });

            // Completes whenever PromptPopupPage completes its Result.
            return await page.Result;
        }
        public static async Task<string> PromtAsync(string title = null, string okText = null, string cancelText = null)
        {
            // The same prompt as above, with an empty message.
            var page = new PromptPopupPage(string.Empty, title, okText, cancelText);

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                await PopupNavigation.Instance.PushAsync(page);
            });

            return await page.Result;
        }

        public static async Task<PromptResult> PromtAsync(string message,string title = "",
          string okText = "",
          string cancelText = "", string placeHolder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
        {

            // Every text, including the empty defaults, goes through the translator before
            // reaching UserDialogs. The token, if given, is forwarded as is.
            return await UserDialogs.Instance.PromptAsync(Translator.Translate(message), Translator.Translate(title), Translator.Translate(okText),
           Translator.Translate(cancelText),  Translator.Translate(placeHolder),  inputType,  cancelToken);
        }

        /// <summary>
        /// Returns true only when this call created and pushed the popup. When one is already
        /// tracked, its title stays as it is, its cancel action is replaced (even with null), and
        /// false is returned.
        /// </summary>
        public static async Task<bool> Show(string title = null, bool isTranslate = true, Action onCancel = null)
        {
            if (Loading.LoadingPopupPageInstance == null)
            {
                // Stored before the push is awaited, so a second Show made meanwhile sees it and
                // does not push a duplicate.
                Loading.LoadingPopupPageInstance = new LoadingPopupPage(getText(title, isTranslate), onCancel, false);
                await Device.InvokeOnMainThreadAsync(async () => { await showPopUp(Loading.LoadingPopupPageInstance); });
                return true;
            }
            else
            {
                // The earlier cancel action is dropped, so only the latest caller's onCancel runs.
                Loading.LoadingPopupPageInstance.CancelAction = onCancel;
            }

            return false;
        }

        public static async Task<bool> ShowWithTitle(string title = null, Action onCancel = null)
        {
            // Renames a popup that is already open (untranslated); when none is open, Show below
            // opens one with the same title. In both cases the cancel action ends up being
            // onCancel.
            await UpdateTitle(title, false);
            return await Show(title, false, onCancel);
        }



        /// <summary>
        /// Returns true when a popup was tracked at the time of the call, and false when there is
        /// nothing to rename; it never opens one.
        /// </summary>
        public static async Task<bool> UpdateTitle(string title, bool isTranslate = true)
        {
            if (Loading.LoadingPopupPageInstance != null)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Checked again on the main thread because Hide or ResetLoading may clear the
                    // field between the outer check and this callback. The result stays true in
                    // that case.
                    if (Loading.LoadingPopupPageInstance != null)
                        Loading.LoadingPopupPageInstance.LoadingTitle = getText(title, isTranslate);
                });
                return true;
            }

            return false;
        }

        private static async Task showPopUp(PopupPage page)
        {
            // A null page is skipped.
            if (page != null)
                await PopupNavigation.Instance.PushAsync(page);
        }

        public static LoadingPopupPage ShowLoading(string title = null, bool isTranslate = true)
        {
            // A popup without a cancel action and not tracked by the shared field; Hide does not
            // remove it.
            var loadingPopupPage = new LoadingPopupPage(getText(title, isTranslate), null, false);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await showPopUp(loadingPopupPage);
            });
            return loadingPopupPage;
        }

        public static async Task StopProgress(LoadingPopupPage progressDialog)
        {
            var dialog = progressDialog;
            if (dialog != null)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Removal waits for the platform's secure-screen step first, then drops the
                    // page from the popup stack without animation.
                    await Platform.ApplicationService.TryWaitSecureScreen();
                    await PopupNavigation.Instance.RemovePageAsync(dialog, false);
                    // This clears only the local copy; the caller's reference and the shared field
                    // are untouched.
                    dialog = null;
                });

            }
        }
        public static void Toast(string message)
        {
            // The text is indented by four spaces and shown for 800 milliseconds.
            var config = new ToastConfig("    " + message)
            {
                Duration = TimeSpan.FromMilliseconds(800)
            };
            UserDialogs.Instance.Toast(config);
        }

        /// <summary>
        /// Shows the title (and the message, when there is one) as a toast that stays until the
        /// returned handle's Hide() (PinSetupPopupPage's waiting notice); id names the notice.
        /// </summary>
        public static Toaster ShowToaster(string id, string title, string message)
        {
            // With an empty message only the title shows, for example "Waiting" instead of
            // "Waiting ".
            var text = string.IsNullOrEmpty(message) ? title : title + " " + message;
            var config = new ToastConfig("    " + text)
            {
                Duration = TimeSpan.FromDays(1)
            };
            // The one-day duration keeps the toast up until the returned handle disposes the
            // toast.
            return new Toaster(id, UserDialogs.Instance.Toast(config));
        }

        /// <summary>
        /// Hides the busy popup (Hide) without waiting for it.
        /// </summary>
        public static void HideLoading()
        {
            // Queued on the main thread and not awaited, so callers continue before the popup is
            // gone.
            Device.BeginInvokeOnMainThread(async () => await Hide());
        }

        /// <summary>
        /// A toast shown by ShowToaster.
        /// </summary>
        public class Toaster
        {
            /// <summary>
            /// The toast handle returned by UserDialogs; disposing it removes the toast.
            /// </summary>
            private readonly IDisposable iToast;

            public string Id { get; }

            public Toaster(string id, IDisposable toast)
            {
                Id = id;
                iToast = toast;
            }

            public void Hide()
            {
                // Null-safe and may be called more than once, as far as the handle's Dispose
                // allows.
                iToast?.Dispose();
            }
        }

        /// <summary>
        /// Shows the busy popup with the title as given (null shows LOADING) while the task runs
        /// and gives back its result; onCancel runs when the user cancels the popup. The popup is
        /// hidden afterwards only when this call opened it.
        /// </summary>
        public static async Task<T> RunWithLoadingText<T>(Task<T> task, string title = null, Action onCancel = null)
        {
            // The title is used untranslated. The task was started by the caller and is already
            // running before the popup is pushed.
            var opened = await Show(title, false, onCancel);
            try
            {
                // Exceptions from the task reach the caller after the finally block has run.
                return await task;
            }
            finally
            {
                if (opened)
                {
                    await Hide();
                }
            }
        }

        /// <summary>
        /// With isTranslate the title is a translation key (LoadingRunner does the work).
        /// </summary>
        public static Task<T> RunWithLoadingText<T>(Task<T> task, string title, bool isTranslate)
        {
            // The bool overload is chosen when isTranslate is passed, and the work is handed to
            // LoadingRunner.
            return LoadingRunner.RunWithLoadingText(task, title, isTranslate);
        }

        /// <summary>
        /// The busy popup over a task without result; onCancel runs when the user cancels the
        /// popup (it cancels cancelToken, the task's own token).
        /// </summary>
        public static async Task RunWithLoadingText(Task task, string title, Action onCancel, CancellationToken cancelToken)
        {
            // Same flow as the generic version. The popup's cancel only calls onCancel.
            var opened = await Show(title, false, onCancel);
            try
            {
                await task;
            }
            finally
            {
                if (opened)
                {
                    await Hide();
                }
            }
        }

        /// <summary>
        /// Reads the reader's hardware information (IReaderService.readPelririoInfo) over a direct
        /// connection that waits for the reply, with the loading popup titled as given; cancelling
        /// the popup cancels cts.
        /// </summary>
        public static async Task<com.cyrodor.Access.BL.Models.PelririoTransportContext<com.cyrodor.Access.BL.Models.Nothing>> ReadSensorInfo(com.cyrodor.Access.Models.Reader sensor, CancellationTokenSource cts, string title)
        {
            // Builds a direct request to the reader that waits for its reply. It is not a leashing
            // request, and the device id is the reader's uuid.
            var request = new com.cyrodor.wallet.authV2.Models.LfRequestContext(sensor);
            request.connectedDevice = sensor.uuid;
            request.isLeashingService = false;
            request.waitForResponse = true;
            // The request delay comes from the auth scanning service, and the device GUID is
            // parsed from the same uuid string.
            request.requestDelay = await global::Platform.AuthEngineRegistry.get<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Scanning>().getDelay();
            request.guidDevice = global::Platform.AuthEngineRegistry.get<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(sensor.uuid);
            // DESFire is enabled only when the BLE DESFire manager allows it for this reader.
            request.enableDESFire = global::Platform.ManagerRegistry.BleDesFire.canAuthV2(sensor);
            // The read starts here, before the busy popup is shown.
            var task = global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IReaderService>().readPelririoInfo(sensor, request);
            // Pressing cancel on the popup calls cts.Cancel(). Because Show is given this action,
            // a popup that is already open takes it as its cancel action.
            return await RunWithLoadingText(task, title, () => cts.Cancel());
        }

        /// <summary>
        /// Hides the loading popup that is shown over the page, if any.
        /// </summary>
        public static void hide(Page page)
        {
            // Hides the shared busy popup without waiting. The page argument plays no part.
            _ = Hide();
        }

        /// <summary>
        /// The loading text over a running task (AccessUtilities.LoadingExtensions.ShowLoadingText).
        /// </summary>
        public static Task ShowLoadingText(Task task, string title, Action onCancel = null, CancellationToken cancelToken = default)
        {
            // Pure forward; the behaviour lives in AccessUtilities.LoadingExtensions.
            return AccessUtilities.LoadingExtensions.ShowLoadingText(task, title, onCancel, cancelToken);
        }

        public static Task<T> ShowLoadingText<T>(Task<T> task, string title, Action onCancel = null, CancellationToken cancelToken = default)
        {
            // Generic counterpart that returns the task's result.
            return AccessUtilities.LoadingExtensions.ShowLoadingText(task, title, onCancel, cancelToken);
        }

        /// <summary>
        /// The loading overlay's state while a reader is being configured (ReaderInformationsPage).
        /// </summary>
        public static LoadingConfigState Instance { get; } = new LoadingConfigState();

        /// <summary>
        /// Shows a question popup and gives back how it was closed (the reader pages' general
        /// popups).
        /// </summary>
        public static Func<PopupOptions, Task<PopupResult>> PopupHandle => options => ConfirmAsync(options);

        public class LoadingConfigState
        {
            /// <summary>
            /// Only IsOnConfigMode changes this.
            /// </summary>
            public bool IsConfigMode { get; private set; }

            /// <summary>
            /// Enters or leaves config mode; leaving it hides the loading popup that config mode
            /// kept up.
            /// </summary>
            public void IsOnConfigMode(bool isOn)
            {
                // Only a change from on to off hides the shared popup; setting the same value
                // twice, or turning the mode on, only stores the flag.
                var wasOn = IsConfigMode;
                IsConfigMode = isOn;
                if (wasOn && !isOn)
                {
                    _ = Hide();
                }
            }
        }

        /// <summary>
        /// Runs the work with arg handed in: a token source linked to arg.cancellationToken is put
        /// into arg when it has none; with arg.text the busy popup shows that text (its cancel runs
        /// arg.cancelAction, else cancels the source) and is hidden afterwards when this call
        /// opened it.
        /// </summary>
        public static async Task<T> DoInLoadingTextAsync<T>(Func<LoadingTextEventArg, Task<T>> action, LoadingTextEventArg arg = null)
        {
            // A missing arg becomes a fresh one with no text, so no popup is shown and the action
            // simply runs.
            arg = arg ?? new LoadingTextEventArg();
            if (arg.cancellationTokenSource == null)
            {
                // With the default token, the linked source is cancelled only through its own
                // Cancel, for example by the popup's cancel button.
                arg.cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(arg.cancellationToken);
            }
            var source = arg.cancellationTokenSource;
            var opened = false;
            if (arg.text != null)
            {
                // Example: text "Saving" and no cancelAction opens the popup with source.Cancel as
                // its cancel action. Pressing it cancels arg.cancellationTokenSource's token,
                // which the action can watch. If a popup was already open, opened stays false and
                // only its cancel action changes.
                opened = await Show(arg.text, false, arg.cancelAction ?? source.Cancel);
            }
            try
            {
                // The action gets the same arg, so it can read the token source stored above.
                return await action(arg);
            }
            finally
            {
                if (opened)
                {
                    await Hide();
                }
            }
        }

        /// <summary>
        /// Waits for the task under the loading text of arg (see above).
        /// </summary>
        public static Task<T> DoInLoadingTextAsync<T>(Task<T> task, LoadingTextEventArg arg = null)
        {
            // The lambda ignores the arg; the task was started by the caller, so the token source
            // in arg can affect it only if the caller wired it in.
            return DoInLoadingTextAsync(_ => task, arg);
        }

        /// <summary>
        /// Waits for the task with the busy popup showing the text (none when text is null).
        /// </summary>
        public static Task DoInLoadingTextAsync(Task task, string text = null)
        {
            // A task without a result is wrapped in one returning true, so the generic path and
            // its hide-only-if-opened rule are reused.
            return DoInLoadingTextAsync(async _ =>
            {
                await task;
                return true;
            }, new LoadingTextEventArg() { text = text });
        }

        public static Task DoOnLoadingText(Task task, string text)
        {
            // Identical to DoInLoadingTextAsync with a text; a null text shows no popup.
            return DoInLoadingTextAsync(task, text);
        }

        /// <summary>
        /// Shows the (already translated) title on the busy popup; with forceProgress the popup is
        /// opened when none is showing.
        /// </summary>
        public static async Task<bool> UpdateLoadingTitle(string title, bool forceProgress = false)
        {
            // Returns true when a tracked popup was renamed or, with forceProgress, when a new one
            // was opened; otherwise false.
            var updated = await UpdateTitle(title, false);
            if (!updated && forceProgress)
            {
                return await Show(title, false);
            }
            return updated;
        }

        /// <summary>
        /// Opens the busy popup with the (already translated) title, or renames the open one and
        /// gives it the cancel action.
        /// </summary>
        public static async Task<bool> LoadingShow(string title, bool forceProgress = false, Action cancelAction = null)
        {
            // Same sequence as ShowWithTitle: rename first, then open or only set the cancel
            // action. The forceProgress parameter is not read.
            await UpdateTitle(title, false);
            return await Show(title, false, cancelAction);
        }
    }
}
