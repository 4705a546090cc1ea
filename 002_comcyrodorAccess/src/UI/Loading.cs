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
        private static LoadingPopupPage LoadingPopupPageInstance = null;

        public static async Task AlertAsync(string message, string title = null, string okText = null, bool closeWhenTouchOutside = false, bool newStyle = true, string typeIcon = "ic_info.png")
        {
            // While the app is in the background, this returns at once without showing anything.
            if (!Platform.ApplicationService.IsInBackground())
            {
                  // showCancel is false, so no reject text reaches the popup and it shows a single
                  // button.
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
                result = await ConfirmAsync(message: message, title: title, okText: okText, cancelText: cancelText,
                                    textColorCancel: textColorCancel, typeIcon: typeIcon);
            }
            return result;
        }


        /// <summary>
        /// A null or empty title falls back to the translated LOADING caption. Otherwise the title
        /// is translated only when isTranslate is true.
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

        public static void ResetLoading()
        {
            // The reference is dropped at once, but the pop runs later on the UI thread. It pops
            // every popup on the stack, confirm and prompt pages included, not just the busy one.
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
                await StopProgress(LoadingPopupPageInstance);
            }
            finally
            {
                // The tracked reference is cleared in finally, so a throwing StopProgress still
                // leaves Show able to open a new popup afterwards.
                Loading.LoadingPopupPageInstance = null;
            }

            return true;
        }


        public static LoadingPopupPage Progress(string title = null, bool isTranslate = true, Action onCancel = null)
        {

            // Pages from Progress and ShowLoading are not stored in the tracked instance, so Hide
            // never closes them. Callers must keep the returned page and pass it to StopProgress.
            var dialog = new LoadingPopupPage(getText(title, isTranslate), onCancel, true);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await showPopUp(dialog);
            });

            return dialog;
        }


        public static ConfirmPopupPage CreateConfirmPopupPage(PopupOptions options)
        {
            return CreateConfirmPopupPage(options.Title, options.Message, options.AcceptButtonText, options.CancelButtonText, options.TextColorCancelButton, options.ResultHandler, options.ClosWhenTouchOutside, options.ShowClose, options.UseNewStyle, options.IconImage, options.OnConfirmFunc,
                options.OtherButtonText, options.ShowOther, options.EnableOther);
        }

        public static ConfirmPopupPage CreateConfirmPopupPage(string title, string message, string acceptButton, string rejectButton = null,
            Color? textColorRejectButton = null, EventHandler<PopupResult> resultHandler = null, bool closeWhenTouchOutside = false, bool showClose = false,
            bool newStyle = false, string imgIcon = null, Func<PopupResult, Task<bool>> onConfirmFunc = null, string otherAcceptButton = "", bool showOther = false, bool isEnableOther = true)
        {
            // Admin-type packages get the plain confirm page; every other package gets the wallet
            // variant.
            var hasProfileWallet = Info.AppPackageType.IsAdminOrPelririoAdminApp();
            var confirmPopupPage = hasProfileWallet ? new ConfirmPopupPage() : new ConfirmPopupWalletPage();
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
            // Null is passed through as is. The 148 overload always sends gray here, while the 133
            // overload forwards whatever the caller gave.
            confirmPopupPage.updateTextColorRejectButton(textColorRejectButton);
            confirmPopupPage.IsShowOtherAccept = showOther;
            confirmPopupPage.OtherAcceptButton = otherAcceptButton;
            return confirmPopupPage;
        }

        public static async Task<ConfirmPopupPage> ShowConfirmPopupPage(
            string title, string message, string acceptButton, string rejectButton = null, Color? textColorRejectButton = null, EventHandler<PopupResult> resultHandler = null,
            string imgIcon = null)
        {
            // newStyle is always true on this overload.
            var confirmPopupPage = CreateConfirmPopupPage(title, message, acceptButton, rejectButton, textColorRejectButton, resultHandler, newStyle: true, imgIcon: imgIcon);
            await PopupNavigation.Instance.PushAsync(confirmPopupPage);
            return confirmPopupPage;
        }
        public static async Task<ConfirmPopupPage> ShowConfirmPopupPage(PopupOptions options)
        {
            var confirmPopupPage = CreateConfirmPopupPage(options);
            await PopupNavigation.Instance.PushAsync(confirmPopupPage);
            return confirmPopupPage;
        }

        public static async Task<ConfirmPopupPage> ShowConfirmPopupPage(string title, string message, string acceptButton, string rejectButton = null, EventHandler<PopupResult> resultHandler = null, bool closeWhenTouchOutside = false, bool showClose = false, bool newStyle = false, string imgIcon = null, Func<PopupResult, Task<bool>> onConfirmFunc = null)
        {
            // This overload fixes the reject button color to gray.
            var confirmPopupPage = CreateConfirmPopupPage(title, message, acceptButton, rejectButton, Color.Gray, resultHandler, closeWhenTouchOutside, showClose, newStyle, imgIcon, onConfirmFunc);
            await PopupNavigation.Instance.PushAsync(confirmPopupPage);
            return confirmPopupPage;
        }


        public static async Task<bool> ConfirmAsync(string message, string title, string okText, string cancelText, Color? textColorCancel, string typeIcon = "ic_question_mark.png")
        {
            // The popup is shown later on the UI thread, and this method waits on the completion
            // source until the popup's result handler fires. If the handler never runs, the await
            // never returns.
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await Loading.ShowConfirmPopupPage(title, message, okText ?? TranslationData.OK, cancelText, textColorCancel,
                                                    (object sender, PopupResult accept) =>
                                                    {
                                                        bool isCanceled = resultTask.IsCanceled;
                                                        if (!isCanceled)
                                                        {
                                                            // TrySetResult makes any further result callbacks
                                                            // no-ops, so only the first answer counts.
                                                            tcs.TrySetResult(accept);
                                                        }
                                                    }, typeIcon);
            });
            var popupResult = await resultTask;
            return popupResult.isAccepted();
        }

        public static async Task<bool> ConfirmAsync(FormattedString descFormatted, string title = null, string okText = null, string cancelText = null, bool showCancel = true, bool showClose = false, bool closeWhenTouchOutside = false, bool newStyle = false, string typeIcon = "ic_question_mark.png")
        {
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // The message is passed as an empty string, and the formatted text is set on the
                // page after it has been pushed.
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
                popupConfirm.RenderMessage = descFormatted;
            });
            var popupResult = await resultTask;
            return popupResult.isAccepted();
        }

        public static Task<PopupResult> ConfirmAsync(PopupOptions popupOptions)
        {
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (popupOptions.ResultHandler == null)
                {
                    // The internal completion handler is installed only when the options carry no
                    // handler of their own. A caller-supplied handler is kept unchanged.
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
                 await Loading.ShowConfirmPopupPage(popupOptions);
             });
            return resultTask;
        }

        public static async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, bool showCancel = true,
                bool showClose = false, bool closeWhenTouchOutside = false, bool newStyle = true, string typeIcon = "ic_question_mark.png", Func<PopupResult, Task<bool>> onConfirmFunc = null)
        {
            TaskCompletionSource<PopupResult> tcs = new TaskCompletionSource<PopupResult>();
            Task<PopupResult> resultTask = tcs.Task;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // OK text falls back to the translated OK label. Cancel text is dropped when
                // showCancel is false.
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
            // The page is created off the UI thread but pushed on it. The returned string comes
            // from the page's own Result task, after the push has finished.
            var page = new PromptPopupPage(message, title, okText, cancelText);

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                    await PopupNavigation.Instance.PushAsync(page);
            });

            return await page.Result;
        }
        public static async Task<string> PromtAsync(string title = null, string okText = null, string cancelText = null)
        {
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

            // Unlike the popup-based overloads, this one passes every caption, including the
            // placeholder, through the translator before calling UserDialogs.
            return await UserDialogs.Instance.PromptAsync(Translator.Translate(message), Translator.Translate(title), Translator.Translate(okText),
           Translator.Translate(cancelText),  Translator.Translate(placeHolder),  inputType,  cancelToken);
        }

        public static async Task<bool> Show(string title = null, bool isTranslate = true, Action onCancel = null)
        {
            // Only one tracked busy popup exists at a time. A second Show while it is up does not
            // push another page; it only swaps the cancel action and returns false, so callers can
            // tell whether they opened it.
            if (Loading.LoadingPopupPageInstance == null)
            {
                // The instance is assigned before the UI-thread push, so a Show that arrives while
                // the push is still pending already sees it as set and does not create a second
                // page.
                Loading.LoadingPopupPageInstance = new LoadingPopupPage(getText(title, isTranslate), onCancel, false);
                await Device.InvokeOnMainThreadAsync(async () => { await showPopUp(Loading.LoadingPopupPageInstance); });
                return true;
            }
            else
            {
                Loading.LoadingPopupPageInstance.CancelAction = onCancel;
            }

            return false;
        }

        public static async Task<bool> ShowWithTitle(string title = null, Action onCancel = null)
        {
            // This renames an already open busy popup. If none is open, Show creates one with the
            // same untranslated title. In both cases the title is used as given, without
            // translation.
            await UpdateTitle(title, false);
            return await Show(title, false, onCancel);
        }



        public static async Task<bool> UpdateTitle(string title, bool isTranslate = true)
        {
            if (Loading.LoadingPopupPageInstance != null)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Checked again inside the UI callback because Hide or ResetLoading may have
                    // cleared the instance between the outer check and this dispatch. True is
                    // still returned in that case.
                    if (Loading.LoadingPopupPageInstance != null)
                        Loading.LoadingPopupPageInstance.LoadingTitle = getText(title, isTranslate);
                });
                return true;
            }

            return false;
        }

        private static async Task showPopUp(PopupPage page)
        {
            if (page != null)
                await PopupNavigation.Instance.PushAsync(page);
        }

        public static LoadingPopupPage ShowLoading(string title = null, bool isTranslate = true)
        {
            var loadingPopupPage = new LoadingPopupPage(getText(title, isTranslate), null, false);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await showPopUp(loadingPopupPage);
            });
            return loadingPopupPage;
        }

        public static async Task StopProgress(LoadingPopupPage progressDialog)
        {
            // Null is allowed and does nothing. This is how Hide behaves when no tracked popup
            // exists.
            var dialog = progressDialog;
            if (dialog != null)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Removal waits on the secure-screen helper first, so the busy popup is not
                    // taken down before that step completes.
                    await Platform.ApplicationService.TryWaitSecureScreen();
                    await PopupNavigation.Instance.RemovePageAsync(dialog, false);
                    dialog = null;
                });

            }
        }
        public static void Toast(string message)
        {
            // Four spaces are prepended to the message. The toast stays up for 800 ms.
            var config = new ToastConfig("    " + message)
            {
                Duration = TimeSpan.FromMilliseconds(800)
            };
            UserDialogs.Instance.Toast(config);
        }
    }
}
