/*
 * Extension methods that keep busy feedback on screen while a task runs, plus two small formatting
 * helpers for MAC strings and doubles. The text variants all end in WaitWithLoading, which shows
 * the primary credentials' loading popup, waits for either the task or a cancellation token, and
 * hides the popup in a finally. The text variants log and swallow exceptions, while the indicator
 * and page variants let them reach the caller. showLoading picks between the process waiting page
 * and the popup by the app package type.
 */
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Exceptions;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace AccessUtilities
{
    public static partial class LoadingExtensions
    {
        #region Loading
        public static async Task RunWithLoadingText(this Task task , string title , Action onCancel , CancellationToken parentToken = default )
        {
            try
            {
                // The token is built from 5 and the caller's token, so either one firing stops the
                // wait early and hides the popup while the task itself keeps running.
                CancellationToken cancellationToken = TokenTimeoutHelper.GetTokenWithTimeout(5, parentToken);

                bool middleLoad = false;
                bool isShowDone = await task.WaitWithLoading
                (
                  com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.LOADING,
                  onCancel,
                  com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.CANCEL_BUTTON,
                  middleLoad,
                  cancellationToken
                );
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller's await always completes
                // normally, even when the task faulted.
                Log.Exception(nameof(LoadingExtensions), string.Empty, ex);
            }
        }

        public static async Task RunWithLoadingIndicator(this Task task , Action<bool> onBindingIndicator)
        {
            try
            {
                // The callback gets false while the work is pending and true afterwards. The
                // finally sends true on failure as well, and the exception still propagates.
                onBindingIndicator(false);
                // Because of ConfigureAwait(false), the finally callback may run off the UI
                // thread, so a binding setter passed here must tolerate that.
                await task.ConfigureAwait(false);
            }
            finally
            {
                onBindingIndicator(true);
            }
        }

        /// <summary>
        /// The same for work that is started here (CyroDor AccountPageViewModel's sign-out).
        /// </summary>
        /// <summary>
        /// The same for a task with a result, which is given back (WalletCardItemDetailViewModel).
        /// </summary>
        public static async Task<T> RunWithLoadingIndicator<T>(this Task<T> task , Action<bool> onBindingIndicator)
        {
            try
            {
                onBindingIndicator(false);
                // The task's result is passed through unchanged, and a fault is rethrown after the
                // indicator is reset.
                return await task.ConfigureAwait(false);
            }
            finally
            {
                onBindingIndicator(true);
            }
        }

        public static async Task RunWithLoadingIndicator(Func<Task> doTask , Action<bool> onBindingIndicator)
        {
            try
            {
                onBindingIndicator(false);
                // doTask is invoked inside the try, so a synchronous throw from it still resets
                // the indicator.
                await doTask().ConfigureAwait(false);
            }
            finally
            {
                onBindingIndicator(true);
            }
        }

        public static async Task RunWithLoadingText
        (
            this Task task ,
            string title = null ,
            bool isTranslate = true ,
            Action onCancel = null ,
            string cancelText = null ,
            CancellationToken cancelToken = default ,
            bool hideLoadingImmediately = false
        )
        {
            try
            {
                // A non-empty title is used as a resource key when isTranslate is true. For
                // example, "LOADING" is looked up and its localized text is shown, while with
                // isTranslate false the key itself is shown. ResourceManager.GetString returns
                // null for an unknown key.
                string titleLoading = !string.IsNullOrEmpty(title) && isTranslate ?
                     com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.ResourceManager.GetString(title) :
                     title;

                // hideLoadingImmediately is forwarded as the middleLoad argument of
                // WaitWithLoading.
                bool middleLoad = hideLoadingImmediately;
                bool isWaitDone = await task.WaitWithLoading
                (
                    titleLoading ,
                    onCancel ,
                    cancelText ,
                    middleLoad ,
                    cancelToken
                );
                return;
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(LoadingExtensions), string.Empty, ex);
            }
        }

        public static async Task ShowLoadingText(this Task task , string title , Action onCancel = null , CancellationToken cancelToken = default)
        {
            try
            {
                // The title is shown as given, without a resource lookup. The boolean telling
                // whether the task finished first is discarded.
                var result = await task.WaitWithLoading
                (
                    title ,
                    onCancel ,
                    com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.CANCEL_BUTTON ,
                    false ,
                    cancelToken
                );
            }
            catch (Exception e)
            {
                Log.Exception(nameof(LoadingExtensions), string.Empty, e);
            }
        }

         public static async Task<T> showLoadingPage<T>
        (
            this Task<T> task ,
            Xamarin.Forms.INavigation navigation ,
            string actionName ,
            string message ,
            Action onCancel = null ,
            CancellationToken cancelToken = default
        )
        {
            bool isPopUpShow = await SessionState.GetInstance().GetPrimaryCredentials().ShowProcessWaitingPage(navigation ,actionName ,message);
            // ShowLoadingText swallows a fault of the task, and the await below rethrows it. If
            // the token fires first, that await still waits for the task to complete.
            await task.ShowLoadingText
            (
                com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.LOADING ,
                onCancel ,
                cancelToken
            );
            return await task;
        }

        public static async Task showLoadingPage
        (
            this Task task ,
            Xamarin.Forms.INavigation navigation ,
            string actionName ,
            string message ,
            Action onCancel = null ,
            CancellationToken cancelToken = default
        )
        {
            bool isPopUpShow = await SessionState.GetInstance().GetPrimaryCredentials().ShowProcessWaitingPage(navigation , actionName , message);
            try
            {
                // The waiting page stays up for the whole task and is hidden in the finally even
                // when the task throws.
                await task;
            }
            finally
            {
                await SessionState.GetInstance().GetPrimaryCredentials().HideProcessWaitingPage(navigation);
            }
        }

        public static async Task showLoading
        (
            this Task task ,
            Xamarin.Forms.INavigation navigation ,
            string title ,
            string description ,
            Action onCancel = null

        )
        {
            // A null task returns at once without showing anything.
            if (task == null)
            {
                return;
            }

            // Only the package type equal to the enum's default value takes the page path. The
            // popup is hidden first so both indicators are not shown at once.
            if (Cyteno.Core.Services.Device.Info.AppPackageType == default(AppPackage))
            {
                await SessionState.GetInstance().GetPrimaryCredentials().LoadingHide();
                await task.showLoadingPage(navigation , title , description);
            }
            else
            {
                await task.ShowLoadingText
                (
                   com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.LOADING ,
                   onCancel
                );
            }
        }

        /// <summary>
        /// Shows the loading popup until the task ends or the token is cancelled, then hides it;
        /// true when the task ended first.
        /// </summary>
        public static async Task<bool> WaitWithLoading(this Task task , string title , Action onCancel , string cancelText , bool middleLoad , CancellationToken cancellationToken)
        {
            // The same UI object is used for show and hide. Because LoadingShow runs before the
            // try, a throw from it skips the hide.
            var appUi = SessionState.GetInstance().GetPrimaryCredentials();
            await appUi.LoadingShow(title , false , onCancel);
            try
            {
                var cancelled = new TaskCompletionSource<bool>();
                // Register runs the callback at once when the token is already cancelled, so
                // WhenAny returns the cancellation task and the result is false. Disposing the
                // registration stops a later cancellation from touching the completion source.
                using (cancellationToken.Register(() => cancelled.TrySetResult(false)))
                {
                    // With a default token, the cancellation task never completes, so this simply
                    // waits for the task.
                    bool isDone = await Task.WhenAny(task , cancelled.Task) == task;
                    if (isDone)
                    {
                        // The task is awaited again only to rethrow its exception; on a
                        // cancellation win, the task is left running and unobserved.
                        await task;
                    }
                    return isDone;
                }
            }
            finally
            {
                await appUi.LoadingHide();
            }
        }
        #endregion
        #region Mac Address
        public static string ToMACAddressFormat(this string input)
        {
            string MyReformatedString = input;
            try
            {
                // The pattern is the segment pattern repeated six times, one per MAC byte group,
                // and matches are rewritten with the separator replacement.
                string pattern = String.Concat(Enumerable.Repeat(Messages.LogMessages.MacSegment() , 6));
                string replacement = Messages.LogMessages.MacSeparator();
                MyReformatedString = Regex.Replace(input , pattern , replacement);
            }
            catch(Exception e)
            {
                // On any exception, such as a null input rejected by Regex.Replace, the input is
                // returned unchanged.
                Log.Exception(Messages.LogMessages.LogSource() , Messages.LogMessages.LogMember() , e);
            }
            return MyReformatedString;
        }

        public static double Round2Dec(this double value)
        {
            // Math.Round defaults to round-half-to-even, so 0.125 becomes 0.12 and not 0.13.
            return System.Math.Round(value,2);
        }
        #endregion
    }
}
