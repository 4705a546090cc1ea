// Stand-in for Xamarin.Forms' Android activity: it shows the Forms application's main page
// through its renderer, tells the application when it starts, sleeps and resumes, and tells each
// page when it appears on top (the last modal page, down to the page each container shows) and when
// it stops being there; it shows the pages' alerts, action sheets and prompts as dialogs that a
// button of theirs answers; it hands the application the link (a view intent with data) the
// activity is loaded or opened again with.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        Application application;
        bool started;

        public Application Application => application;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>Makes this activity the one the application shows its main page in.</summary>
        protected void LoadApplication(Application application)
        {
            if (this.application != null) this.application.PropertyChanged -= OnApplicationPropertyChanged;
            this.application = application;
            application.PropertyChanged += OnApplicationPropertyChanged;
            if (!dialogsShown)
            {
                dialogsShown = true;
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
                    dialogs.Add(new Dialog(this, args.Title, args.Message, new[] { args.Accept, args.Cancel }, button => args.SetResult(button == args.Accept))));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
                    dialogs.Add(new Dialog(this, args.Title, null, args.Buttons.Concat(new[] { args.Destruction, args.Cancel }), args.SetResult)));
                MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, args) =>
                    dialogs.Add(new Dialog(this, args.Title, args.Message, new[] { args.Accept, args.Cancel }, button => args.SetResult(button == args.Accept ? args.InitialValue : null))));
            }
            application.ModalPushed += (sender, e) => PostShowPages();
            application.ModalPopped += (sender, e) => PostShowPages();
            application.DescendantAdded += (sender, e) => PostShowPages();
            application.DescendantRemoved += (sender, e) => PostShowPages();
            SetMainPage();
            CheckForAppLink(Intent);
        }

        protected override void OnNewIntent(global::Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
            CheckForAppLink(intent);
        }

        /// <summary>A view intent with a link goes to the application's OnAppLinkRequestReceived.</summary>
        void CheckForAppLink(global::Android.Content.Intent intent)
        {
            string link = intent?.Data?.ToString();
            if (intent?.Action != global::Android.Content.Intent.ActionView || string.IsNullOrWhiteSpace(link))
                return;
            application?.SendOnAppLinkRequestReceived(new System.Uri(link));
        }

        readonly List<Dialog> dialogs = new List<Dialog>();
        bool dialogsShown;

        /// <summary>The dialogs shown over the pages, the last on top.</summary>
        public IReadOnlyList<Dialog> Dialogs => dialogs;

        /// <summary>An alert, action sheet or prompt: its texts, and the buttons one of which answers it.</summary>
        public sealed class Dialog
        {
            readonly FormsApplicationActivity activity;
            readonly System.Action<string> answer;

            internal Dialog(FormsApplicationActivity activity, string title, string message, IEnumerable<string> buttons, System.Action<string> answer)
            {
                this.activity = activity;
                this.answer = answer;
                Title = title;
                Message = message;
                Buttons = buttons.Where(b => b != null).ToList();
            }

            public string Title { get; }
            public string Message { get; }
            public IReadOnlyList<string> Buttons { get; }

            public void Answer(string button)
            {
                activity.dialogs.Remove(this);
                answer(button);
            }
        }

        readonly List<Page> shownPages = new List<Page>();
        bool showing, showAgain;

        /// <summary>The page the user sees: the last modal page, down to the page each container shows.</summary>
        public Page ShownPage => shownPages.LastOrDefault();

        /// <summary>Raised when the pages on screen have changed.</summary>
        public event System.EventHandler PagesShown;

        /// <summary>Shows the pages now on the main thread (again once done, when asked while showing them), else posts it there.</summary>
        void PostShowPages()
        {
            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(PostShowPages);
                return;
            }
            if (showing)
            {
                showAgain = true;
                return;
            }
            showing = true;
            try
            {
                do
                {
                    showAgain = false;
                    ShowPages();
                } while (showAgain);
            }
            finally
            {
                showing = false;
            }
        }

        void ShowPages()
        {
            var pages = new List<Page>();
            for (Page page = application?.MainPage; page != null && !pages.Contains(page);)
            {
                pages.Add(page);
                var modals = page.Navigation.ModalStack;
                page = modals.Count > 0 && !pages.Contains(modals[modals.Count - 1]) ? modals[modals.Count - 1]
                    : page is FlyoutPage flyout ? (flyout.IsPresented ? flyout.Flyout : flyout.Detail)
                    : (page as IPageContainer<Page>)?.CurrentPage;
            }
            foreach (var gone in shownPages.Where(p => !pages.Contains(p)).Reverse().ToList())
                gone.SendDisappearing();
            shownPages.Clear();
            shownPages.AddRange(pages);
            PagesShown?.Invoke(this, System.EventArgs.Empty);
            foreach (var page in pages)
            {
                page.PropertyChanged -= OnShownPageChanged;
                page.PropertyChanged += OnShownPageChanged;
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }

        void OnShownPageChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FlyoutPage.IsPresented) || e.PropertyName == nameof(FlyoutPage.Detail) || e.PropertyName == "CurrentPage") PostShowPages();
        }

        void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MainPage") SetMainPage();
        }

        void SetMainPage()
        {
            PostShowPages();
            var page = application.MainPage;
            if (page == null) return;
            var renderer = Platform.GetRenderer(page) ?? Platform.CreateRendererWithContext(page, this);
            SetContentView(renderer.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!started && application != null)
            {
                started = true;
                application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            application?.SendResume();
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        /// <summary>The main page handles back first; if it does not, the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (application?.MainPage != null && application.MainPage.SendBackButtonPressed()) return;
            base.OnBackPressed();
        }
    }
}
