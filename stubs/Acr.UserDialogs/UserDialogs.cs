// Stand-in for Acr.UserDialogs (the package is not served here): the prompt, toast and action
// sheet this app calls, done with Xamarin.Forms' own dialogs on the application's main page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default,
        Email,
        Name,
        Number,
        DecimalNumber,
        Password,
        NumericPassword,
        Phone,
        Url
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }

        public string Text { get; }

        public string Value => Text;
    }

    public class ToastConfig
    {
        public static TimeSpan DefaultDuration = TimeSpan.FromSeconds(2.5);

        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }

        public TimeSpan Duration { get; set; } = DefaultDuration;
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action = null)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; set; }

        public Action Action { get; set; }
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }

        public ActionSheetOption Cancel { get; set; }

        public ActionSheetOption Destructive { get; set; }

        public IList<ActionSheetOption> Options { get; set; } = new List<ActionSheetOption>();
    }

    public interface IUserDialogs
    {
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null,
            string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null);

        IDisposable Toast(ToastConfig cfg);

        IDisposable ActionSheet(ActionSheetConfig config);
    }

    public static class UserDialogs
    {
        private static IUserDialogs iInstance;

        public static IUserDialogs Instance
        {
            get { return iInstance ?? (iInstance = new UserDialogsImpl()); }
            set { iInstance = value; }
        }
    }

    internal class UserDialogsImpl : IUserDialogs
    {
        private static Page MainPage
        {
            get { return Application.Current?.MainPage ?? throw new InvalidOperationException("No main page to show a dialog on"); }
        }

        private static Keyboard ToKeyboard(InputType inputType)
        {
            switch (inputType)
            {
                case InputType.Email: return Keyboard.Email;
                case InputType.Name: return Keyboard.Text;
                case InputType.Number:
                case InputType.DecimalNumber:
                case InputType.NumericPassword: return Keyboard.Numeric;
                case InputType.Phone: return Keyboard.Telephone;
                case InputType.Url: return Keyboard.Url;
                default: return Keyboard.Default;
            }
        }

        public async Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null,
            string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
        {
            cancelToken?.ThrowIfCancellationRequested();
            var text = await MainPage.DisplayPromptAsync(title, message, okText ?? "OK", cancelText ?? "Cancel", placeholder, -1, ToKeyboard(inputType));
            return new PromptResult(text != null, text ?? string.Empty);
        }

        /// <summary>Shows the message over the current page for the toast's duration.</summary>
        public IDisposable Toast(ToastConfig cfg)
        {
            var page = new ContentPage
            {
                BackgroundColor = Color.Transparent,
                Content = new Label
                {
                    Text = cfg.Message,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(20, 0, 20, 40)
                }
            };
            var toast = new ShownToast(page);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MainPage.Navigation.PushModalAsync(page, false);
                Device.StartTimer(cfg.Duration, () =>
                {
                    toast.Dispose();
                    return false;
                });
            });
            return toast;
        }

        /// <summary>Shows the options as an action sheet and runs the action of the one chosen.</summary>
        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var buttons = config.Options.Select(o => o.Text).ToArray();
                var choice = await MainPage.DisplayActionSheet(config.Title, config.Cancel?.Text, config.Destructive?.Text, buttons);
                var chosen = config.Options.FirstOrDefault(o => o.Text == choice)
                    ?? (config.Destructive?.Text == choice ? config.Destructive : null)
                    ?? (config.Cancel?.Text == choice ? config.Cancel : null);
                chosen?.Action?.Invoke();
            });
            return new ShownToast(null);
        }

        private class ShownToast : IDisposable
        {
            private Page iPage;

            public ShownToast(Page page)
            {
                iPage = page;
            }

            public void Dispose()
            {
                var page = Interlocked.Exchange(ref iPage, null);
                if (page == null)
                    return;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var navigation = Application.Current?.MainPage?.Navigation;
                    if (navigation != null && navigation.ModalStack.Contains(page) && navigation.ModalStack.Last() == page)
                        await navigation.PopModalAsync(false);
                });
            }
        }
    }
}
