// Stand-in for Xamarin.Forms' Android activity: it shows the Forms application's main page
// through its renderer, tells the application when it starts, sleeps and resumes, and hands it the
// link (a view intent with data) the activity is loaded or opened again with.
using System.ComponentModel;
using Android.OS;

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

        void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MainPage") SetMainPage();
        }

        void SetMainPage()
        {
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
