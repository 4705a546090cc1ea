using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The sign-in verification pages (UI/Pages/AuthVerificationPage and the one-time code, Google
    /// and SAML pages deriving from it), created as LockScreenApp's AccessHelper creates them, and
    /// their checks before AuthVerificationPage.LoginToCompany signs the credential in. A sign-in
    /// cannot get past forming its request in this build (Resources.StringTable's hidden strings,
    /// README): that it started is seen by its first step, which removes the credential folder of
    /// the credential's account (PacsHelper.DeleteAccountAccessCredentialFolder).
    /// </summary>
    [Collection("Forms")]
    public class AppPagesVerificationTests : IDisposable
    {
        static AppPagesVerificationTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            if (Application.Current == null)
                new Application();
            ConfigurationTests.StoreLeashingProbe();
            // What the Android head registers at its start (ContextHelper) and the pages call: the
            // language of their texts and the platform service the alerts ask whether the app is
            // in the background.
            DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
            DependencyService.Register<Platform.IPlatformService, com.cyrodor.Access.Droid.Services.ShareAppServiceDroid>();
        }

        /// <summary>The device's folders as the platform gives them, keeping the credential folders removed.</summary>
        private class FolderRecorder : ServerClientTests.TestDevice
        {
            public readonly List<string> Removed = new List<string>();

            protected override bool doDirectoryExists(string path)
            {
                return path.Contains("credentials") || base.doDirectoryExists(path);
            }

            protected override bool doDirectoryRemove(string path)
            {
                lock (Removed)
                    Removed.Add(System.IO.Path.GetFileName(path));
                return true;
            }
        }

        private readonly AppPagesSignInTests.NoticeRecorder iNotices = new AppPagesSignInTests.NoticeRecorder();
        private readonly FolderRecorder iFolders = new FolderRecorder();
        private readonly IToastNotificator iPreviousNotificator;

        public AppPagesVerificationTests()
        {
            ConfigurationTests.StoreLeashingProbe();
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            new com.cyrodor.Access.App();
            // The server the app is set to, where nothing listens: no request leaves the machine.
            Configuration.Get().ServerUrl = "http://localhost:" + ServerClientTests.FreePort();
            Cyteno.Core.Services.Device.SetDeviceService(iFolders);
            iPreviousNotificator = DependencyService.Get<IToastNotificator>();
            DependencyService.RegisterSingleton<IToastNotificator>(iNotices);
        }

        public void Dispose()
        {
            Cyteno.Core.Services.Device.SetDeviceService(ServerClientTests.sDevice);
            if (iPreviousNotificator != null)
                DependencyService.RegisterSingleton(iPreviousNotificator);
        }

        private bool shown(string code)
        {
            lock (iNotices.Titles)
                return iNotices.Titles.Any(t => t != null && t.Contains(code));
        }

        private string[] removed()
        {
            lock (iFolders.Removed)
                return iFolders.Removed.ToArray();
        }

        private static async Task waitFor(Func<bool> done)
        {
            for (int i = 0; i < 60 && !done(); i++)
                await Task.Delay(50);
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("4321", false)]
        public async Task AnEmptyCodeIsRefusedBeforeASignInAndATypedOneSignsInThePhoneNumber(string code, bool refused)
        {
            const string phone = "+15550001";
            var page = new WalletAuthVerificationOTPPage(phone, 7, AppAction.NONE);
            var cells = page.FindByName<OTPEntry>("OTPPasswordEntry").Children.OfType<Entry>().ToList();
            for (int i = 0; i < code.Length; i++)
                cells[i].Text = code[i].ToString();

            page.LoginCommand.Execute(null);
            await waitFor(() => shown(" 109") || removed().Length > 0);
            await Task.Delay(200);

            Assert.Equal(refused, shown(" 109"));
            Assert.Equal(refused ? new string[0] : new[] { phone }, removed());
        }

        [Theory]
        [InlineData(null, false, false)]
        [InlineData("bob@cyrodor.test", true, false)]
        [InlineData("ANN@cyrodor.test", false, true)]
        [InlineData("ann@cyrodor.test.example", true, false)]
        public async Task AGoogleSignInOfAnotherAddressOrNoneGivesAnEmptyUserAndOnlyTheVerifiedAddressSignsIn(string email, bool notMatching, bool signsIn)
        {
            var page = new WalletAutheVerificationGooglePage("ann@cyrodor.test", 7, AppAction.NONE);
            // The Google sign-in service of the device, which hands the result to the page that
            // appeared last.
            var google = (LoginWithGoogleService)ServiceFactory.Module<ILoginWithGoogleService>();
            google.AssignResult(null);
            page.SendAppearing();
            await waitFor(() => google.OnResult != null);

            google.OnResult(new GoogleCredential(email, "access-token", "id-token", null, 0, null));
            await waitFor(() => page.Result.IsCompleted || removed().Length > 0);
            await Task.Delay(200);

            Assert.Equal(notMatching, shown(" 118"));
            Assert.Equal(signsIn ? new[] { email + ":g+:" } : new string[0], removed());
            Assert.Equal(!signsIn, page.Result.IsCompleted);
            if (!signsIn)
                Assert.Equal(new User().ID, (await page.Result).ID);
        }

        [Fact]
        public void PastingPartOfACodeIntoAnEmptyBoxLeavesItEmpty()
        {
            var first = new ActivationEntry().Children.OfType<EntryLine>().First();

            first.Text = "12";

            Assert.True(string.IsNullOrEmpty(first.Text));
        }

        [Fact]
        public async Task AnEmptySamlCallbackGivesAnEmptyUser()
        {
            var page = new WalletAutheVerificationSamlPage("sso@cyrodor.test", 7, AppAction.NONE, "http://localhost:" + ServerClientTests.FreePort() + "/saml");

            page.FindByName<CyrodorSamlWebview>("Webview").samlAction("");
            await waitFor(() => page.Result.IsCompleted);

            Assert.True(page.Result.IsCompleted);
            var user = await page.Result;
            Assert.NotNull(user);
            Assert.Equal(new User().ID, user.ID);
        }

        [Fact]
        public async Task APhoneSignInAtTheMostFailedAttemptsClosesThePageAndItsLoading()
        {
            const string phone = "+15550003";
            var account = new Account { UserName = phone, Attempt = AccountUser.MAX_LOGIN_FAILED };
            Platform.ManagerRegistry.Authentication.CacheSet(account);
            try
            {
                var page = new WalletAuthVerificationPage(phone, 7, AppAction.NONE) { IsInputtedMobileNumber = true };
                page.FindByName<CyrodorEntry>("Password_Entry").Text = "secret";

                page.LoginCommand.Execute(null);
                await waitFor(() => page.Result.IsCompleted);
                await waitFor(() => !Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Any(p => p is LoadingPopupPage));

                Assert.True(page.Result.IsCompleted);
                Assert.DoesNotContain(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack, p => p is LoadingPopupPage);
            }
            finally
            {
                account.Attempt = 0;
                await com.cyrodor.Access.UI.Loading.Hide();
            }
        }

        [Fact]
        public async Task BackingOutOfTheCodePageAnswersNoUser()
        {
            var page = new WalletAuthVerificationOTPPage("+15550002", 7, AppAction.NONE);

            page.SendBackButtonPressed();

            Assert.True(page.Result.IsCompleted);
            Assert.Null(await page.Result);
            Assert.Empty(removed());
        }
    }
}
