using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Forms;
using Xunit;
using com.cyrodor.Access.UI.Pages;
using MenuPage = com.cyrodor.Access.CyroDor.UI.Pages.MenuPage.MenuPage;
using MenuPageViewModel = com.cyrodor.Access.CyroDor.ViewModels.MenuPage.MenuPageViewModel;

namespace Access.Tests
{
    /// <summary>
    /// The main page the app starts on (UI/Pages/MainPage.cs with the CyroDor MenuPage) and the
    /// sign-in page's checks before a request (UI/Pages/CredentialPage.SignIn.cs ValidateData), and
    /// the password change page's reset of a forgotten password (UI/Pages/ForgetPasswordPage).
    /// </summary>
    [Collection("Forms")]
    public class AppPagesSignInTests
    {
        static AppPagesSignInTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            if (Application.Current == null)
                new Application();
            ConfigurationTests.StoreLeashingProbe();
            // The language the pages translate their texts to, as MainApplication registers it.
            DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
        }

        /// <summary>Keeps the titles of the notices the pages show (a toast goes to the notificator).</summary>
        internal class NoticeRecorder : IToastNotificator
        {
            public readonly List<string> Titles = new List<string>();

            public Task<bool> Notify(AppMessageTypeSeverity type, string title, string description, TimeSpan duration)
            {
                lock (Titles)
                    Titles.Add(title);
                return Task.FromResult(false);
            }

            public bool IsShowing() => false;

            public void Dismiss() { }

            public void Hide() { }
        }

        private static readonly NoticeRecorder sNotices = new NoticeRecorder();

        private class SignInPage : CredentialPage
        {
            public SignInPage() : base(TranslationData.SIGN_IN, null, false, false) { }

            public Task Submit(string typed)
            {
                iEmailPhoneEntry.Text = typed;
                return onSubmitButtonClicked(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The sign-in page as the app opens it (App.Login), once the app has started and the head has
        /// given the screen its size.
        /// </summary>
        private static SignInPage openSignIn()
        {
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            // A device where no one has signed in yet (the stored users' list is read through a hidden
            // marker, README).
            AccessUtilities.LocalDatabase.Delete(typeof(com.cyrodor.Access.Models.User).FullName);
            new com.cyrodor.Access.App();
            // The server the app is set to, where nothing listens: the page asks it nothing.
            com.cyrodor.Access.Models.Configuration.Get().ServerUrl = "http://localhost:" + ServerClientTests.FreePort();
            return new SignInPage();
        }

        [Theory]
        [InlineData("", " 112")]
        [InlineData("someone.example.com", " 104")]
        public async Task AnAddressThatIsMissingOrNotOneIsRefusedBeforeARequest(string typed, string code)
        {
            var page = openSignIn();
            lock (sNotices.Titles)
                sNotices.Titles.Clear();
            var registered = DependencyService.Get<IToastNotificator>();
            DependencyService.RegisterSingleton<IToastNotificator>(sNotices);
            try
            {
                await page.Submit(typed);
            }
            finally
            {
                if (registered != null)
                    DependencyService.RegisterSingleton(registered);
            }

            lock (sNotices.Titles)
                Assert.True(sNotices.Titles.Any(t => t != null && t.Contains(code)), string.Join("|", sNotices.Titles));
        }

        /// <summary>A reset whose limited-time change the server refuses (a wrong check code).</summary>
        private class RefusedReset : ForgetPasswordPage.IForgetPassword
        {
            public bool ResetRan;

            public Task<bool> ChangepassLimitedTime(string emailPhone, string newPassword, string checkCode) => Task.FromResult(false);

            public Task<com.cyrodor.Access.Models.User> AfterForgetResetPass(string emailPhone, string newPassword)
            {
                ResetRan = true;
                return Task.FromResult(new com.cyrodor.Access.Models.User());
            }
        }

        private class ResetPage : ForgetPasswordPage
        {
            public ResetPage(IForgetPassword forget) : base("someone@example.com")
            {
                CurrentForget = forget;
                CheckCode = "0000";
            }
        }

        [Fact]
        public async Task AForgottenPasswordChangeTheServerRefusesFailsWithoutTheResetStep()
        {
            var forget = new RefusedReset();
            var page = new ResetPage(forget);

            var result = await (Task<ForgetPasswordPage.ChangePassResult>)typeof(ForgetPasswordPage)
                .GetMethod("doChangePass", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, null);

            Assert.Equal(ForgetPasswordPage.ResultState.Failed, result.state);
            Assert.False(forget.ResetRan);
        }

        private class CountryPage : ListPhoneExtPage
        {
            public Entry Search => (Entry)((StackLayout)((StackLayout)searchBar.Content).Children[0]).Children[1];
        }

        [Fact]
        public void TypingACountryNameNarrowsTheCountryList()
        {
            var page = new CountryPage();

            page.Search.Text = "fra";

            Assert.NotEmpty(page.FilterCountries);
            Assert.All(page.FilterCountries, c => Assert.Contains("fra", c.Description.ToLower()));
        }

        [Fact]
        public void TheStartBuildsTheMenuAndTakesItsFirstPageAsDetail()
        {
            var main = new MainPage();

            var menu = Assert.IsType<MenuPage>(main.Master);
            Assert.IsType<MenuPageViewModel>(menu.ViewModel);
            Assert.Same(menu.ViewModel, menu.BindingContext);
            var list = menu.FindByName<ListView>("lsvMenus");
            Assert.NotNull(list);
            Assert.NotNull(menu.FindByName<StackLayout>("stlContentMenu"));
            Assert.NotNull(menu.FindByName<Image>("imgLogo"));
            Assert.NotNull(menu.FindByName<FFImageLoading.Forms.CachedImage>("imgUserAvatar"));
            Assert.NotNull(menu.FindByName<Label>("lblUserAvatar"));
            Assert.Same(menu.ViewModel, list.BindingContext);

            var detail = Assert.IsType<CustomNavigationPage>(main.Detail);
            var first = menu.FirstMenu;
            if (first == null)
                Assert.IsType<com.cyrodor.Access.UI.Pages.ContentPage>(detail.RootPage);
            else
                Assert.Same(first, first is CustomNavigationPage ? detail : detail.RootPage);
        }
    }
}
