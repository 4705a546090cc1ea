using System;
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.Models
{
    public partial class Captcha
    {
        /// <summary>
        /// Shows the captcha the server asked for in a popup. OK hands the key and the typed code
        /// to onVerify: a captcha it gives back (the server wants another one) is shown in the
        /// same popup, none closes it. Cancel calls onCancel and closes it.
        /// </summary>
        public static CaptchaDialog AlertAsyncWithDialog(string base64Image, string base64Voice, long key, Func<string, string, Task<Captcha>> onVerify, Action onCancel)
        {
            var dialog = new CaptchaDialog(new Captcha { base64Image = base64Image, base64Voice = base64Voice, key = key }, onVerify, onCancel);
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.Instance.PushAsync(dialog));
            return dialog;
        }
    }
}

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The popup Captcha.AlertAsyncWithDialog shows: the captcha image and the code entry.
    /// </summary>
    public class CaptchaDialog : PopupPage
    {
        private readonly CaptchaEntry iCaptchaEntry = new CaptchaEntry();
        private Models.Captcha iCaptcha;
        private bool iDismissed;

        public CaptchaDialog(Models.Captcha captcha, Func<string, string, Task<Models.Captcha>> onVerify, Action onCancel)
        {
            iCaptcha = captcha;
            iCaptchaEntry.BackgroundColor = Color.White;
            iCaptchaEntry.OnCancelAction = () => Device.BeginInvokeOnMainThread(async () =>
            {
                onCancel?.Invoke();
                await DismissAsync();
            });
            iCaptchaEntry.OnOkAction = () => Device.BeginInvokeOnMainThread(async () =>
            {
                var next = onVerify == null ? null : await onVerify(iCaptcha.key.ToString(), iCaptchaEntry.GetInputCode());
                if (next == null)
                {
                    await DismissAsync();
                    return;
                }
                iCaptcha = next;
                showCaptcha();
            });
            Content = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                Margin = 10,
                Padding = 10,
                CornerRadius = 10,
                Content = iCaptchaEntry
            };
            showCaptcha();
        }

        private void showCaptcha()
        {
            iCaptchaEntry.SetCaptchaImage(UtilsHelper.Base64ToImage(iCaptcha.base64Image));
        }

        /// <summary>
        /// Closes the popup (once).
        /// </summary>
        public async Task DismissAsync()
        {
            if (iDismissed)
            {
                return;
            }
            iDismissed = true;
            await PopupNavigation.Instance.RemovePageAsync(this, false);
        }
    }
}
