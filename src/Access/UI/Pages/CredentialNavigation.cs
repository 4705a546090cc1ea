using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using com.cyrodor.Access.UI.Pages.Popup;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Why a page of the sign-in flow was opened: as an additional page over the flow, or to accept
    /// an invitation.
    /// </summary>
    public enum NavigationContext
    {
        NONE,
        AddAddtionalPage,
        AcceptInvitation
    }

    /// <summary>
    /// What rebuilds a page: its type and the arguments it was opened with.
    /// </summary>
    public class RequestPayload
    {
        public Type PageType { get; set; }
        public object Args { get; set; }

        public Page CreatePage()
        {
            return CredentialNavigation.CreatePage(PageType, Args);
        }
    }

    /// <summary>
    /// A page of the sign-in flow that keeps how it was opened (CredentialNavigation.PushAsync
    /// sets it).
    /// </summary>
    public interface ICredentialFlowPage
    {
        NavigationContext AddtionalPageContext { get; set; }
        NavigationContext SourceContext { get; set; }
        // The page to go back to once this one is done (null: pop back).
        RequestPayload ReturnRequest { get; set; }
    }

    /// <summary>
    /// The navigation calls of the sign-in page: pages opened by type with their arguments, popups
    /// that answer, a page that takes the current one's place, and the page on top.
    /// </summary>
    public static class CredentialNavigation
    {
        public static Page CreatePage(Type pageType, object args)
        {
            return args == null ? (Page)Activator.CreateInstance(pageType) : (Page)Activator.CreateInstance(pageType, args);
        }

        /// <summary>
        /// Creates the page with the arguments and pushes it. With childFirst the push goes to the
        /// navigation page shown modally on top (the flow's own stack) when there is one, else to
        /// this navigation.
        /// </summary>
        public static async Task PushAsync<TPage>(this INavigation navigation, object args = null, bool animated = true,
            NavigationContext addtionalPageContext = NavigationContext.NONE, NavigationContext sourceContext = NavigationContext.NONE,
            KeyValuePair<Type, RequestPayload>? currentPageRequest = null, bool childFirst = true) where TPage : Page
        {
            var page = CreatePage(typeof(TPage), args);
            if (page is ICredentialFlowPage flowPage)
            {
                flowPage.AddtionalPageContext = addtionalPageContext;
                flowPage.SourceContext = sourceContext;
                flowPage.ReturnRequest = currentPageRequest?.Value;
            }

            var target = navigation;
            if (childFirst && navigation.ModalStack.LastOrDefault() is NavigationPage modalNavigation)
            {
                target = modalNavigation.Navigation;
            }
            await target.PushAsync(page, animated);
        }

        /// <summary>
        /// Shows the popup and returns its answer once it closes.
        /// </summary>
        public static async Task<bool> PushPopupAsync(this INavigation navigation, ResultPopupPage<bool> popup, bool animate = true)
        {
            await PopupNavigation.Instance.PushAsync(popup, animate);
            return await popup.Result;
        }

        /// <summary>
        /// Pushes the page and takes the page that was on top off the stack, so that going back
        /// skips it.
        /// </summary>
        public static async Task PushAndReplace(this INavigation navigation, Page page, bool animated = true)
        {
            var current = navigation.NavigationStack.LastOrDefault();
            await navigation.PushAsync(page, animated);
            if (current != null && current != page && navigation.NavigationStack.Contains(current))
            {
                navigation.RemovePage(current);
            }
        }

        /// <summary>
        /// The request that opens a page of this type again with the arguments.
        /// </summary>
        public static Task<RequestPayload> GetCreatePageRequestPayload<TPage>(this INavigation navigation, object args) where TPage : Page
        {
            return Task.FromResult(new RequestPayload { PageType = typeof(TPage), Args = args });
        }

        /// <summary>
        /// The page on top: the last modal page, else the last page of the stack.
        /// </summary>
        public static Page CurrentPage(this INavigation navigation)
        {
            var modal = navigation.ModalStack.LastOrDefault();
            if (modal is NavigationPage modalNavigation)
            {
                return modalNavigation.CurrentPage;
            }
            return modal ?? navigation.NavigationStack.LastOrDefault();
        }

        /// <summary>
        /// The app module that implements the service.
        /// </summary>
        public static T Module<T>(this INavigation navigation) where T : class
        {
            return ServiceFactory.Module<T>();
        }

        /// <summary>
        /// Shows the alert on the page on top, for at most the given seconds.
        /// </summary>
        public static async Task Alert(this INavigation navigation, string title, string message, string ok, int seconds)
        {
            var page = navigation.CurrentPage() ?? Application.Current?.MainPage;
            if (page == null)
            {
                return;
            }
            await Task.WhenAny(page.DisplayAlert(title, message, ok), Task.Delay(TimeSpan.FromSeconds(seconds)));
        }

        /// <summary>
        /// Runs the action with the label when the label is tapped.
        /// </summary>
        public static void AddTapToLabel(this Label label, Action<Label> action)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => action(label);
            label.GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// Runs the animation along while the view's opacity goes to the progress (0 to 1); done
        /// when both end.
        /// </summary>
        public static Task<bool> ProgressTo(this View view, double progress, uint length, Animation animation, Easing easing)
        {
            var result = new TaskCompletionSource<bool>();
            var parent = new Animation();
            parent.Add(0, 1, new Animation((v) => view.Opacity = v, view.Opacity, progress, easing));
            if (animation != null)
            {
                parent.Add(0, 1, animation);
            }
            parent.Commit(view, "ProgressTo", 16, length, easing, (v, cancelled) => result.TrySetResult(cancelled));
            return result.Task;
        }
    }
}
