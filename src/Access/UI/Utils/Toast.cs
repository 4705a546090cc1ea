/*
 * Shows one notification at a time on the UI thread, and can hide or dismiss whatever is currently
 * showing. ShowMessage sets the IsShowing flag, then switches to the main thread. There it hides
 * the loading indicator, dismisses the previous notification, builds the title and description
 * text, records the message and shows it. The caller gets the result by awaiting a
 * TaskCompletionSource. HideAll and ResetWindow also switch to the main thread before touching
 * Notificator.
 */
using com.cyrodor.Access.TranslatorUtils;
using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    public static partial class Toast
    {
        private const double ERROR_DURATION_SECONDS = 2;
        private const double INFO_DURATION_SECONDS = 2;
        private const double WARNING_DURATION_SECONDS = 2;
        private const double SUCCESS_DURATION_SECONDS = 2;

        private static readonly object Locker = new object();
        private static bool IsShowing = false;

        public static void ResetWindow()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                Notificator?.Hide();
            });
        }

        public static async Task<bool> HideAll()
        {
            var result = await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
            {
                int attempts = 0;
                // Tries to dismiss at most three times, 100 ms apart, so about 300 ms in total.
                // The result reports whether nothing is still showing.
                while (Notificator != null && Notificator.IsShowing() && attempts < 3)
                {
                    Notificator?.Dismiss();
                    await Task.Delay(100);
                    attempts++;
                }

                return Notificator == null || !Notificator.IsShowing();
            });

            return result;
        }

        private static async Task<bool> ShowMessage(
            bool translateTitle,
            string title,
            int errorCode,
            bool translateDesc,
            string description,
            string extraDesc,
            AppMessageTypeSeverity type,
            double duration)
        {
            // A call made while another message is pending returns false at once instead of
            // waiting its turn.
            if (IsShowing) return false;

            IsShowing = true;

            try
            {
                // Carries the outcome of the fire-and-forget main-thread callback back to the
                // awaiting caller.
                var result = new System.Threading.Tasks.TaskCompletionSource<bool>();

                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await Loading.Hide();

                        Notificator?.Dismiss();

                        // An errorCode of -1 adds nothing to the title. Otherwise a title "Error"
                        // with code 42 becomes "Error 42: ".
                        string _title = (translateTitle ? Translator.Translate(title) : title) + (errorCode != -1 ? " " + errorCode.ToString() + ": " : "");
                        string _desc = (translateDesc ? Translator.Translate(description) : description) + extraDesc;

                        trackAppException(errorCode, _desc, type);

                        var toast = Notificator != null ? await Notificator?.Notify(type, _title, _desc, TimeSpan.FromSeconds(duration)) : false;

                        result.TrySetResult(toast);
                    }
                    catch (Exception ex)
                    {
                        // Completes the result before rethrowing, so the awaiting caller is not
                        // left waiting forever.
                        result.TrySetResult(false);
                        throw ex;
                    }
                });

                return await result.Task;
            }
            finally
            {
                // Cleared in finally so that a failure still lets later messages show.
                IsShowing = false;
            }
        }
    }
}
