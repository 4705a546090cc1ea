using System;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration;
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyrodor.ZalleRix.CardSimLib;
using Platform;
using Xamarin.Forms;
using Xunit;
using CustomNavigationPage = com.cyrodor.Access.UI.Pages.CustomNavigationPage;
using MenuPage = com.cyrodor.Access.CyroDor.UI.Pages.MenuPage.MenuPage;

namespace Access.Tests
{
    /// <summary>
    /// Jobs entered from the running app: the admin installer's Config tap on a reader
    /// (AdminInstallerPage.ChangeParamsCommand, ConfigReader) opens the reader's parameter page,
    /// the editor of its profile, Wi-Fi, OSDP, keypad...
    /// (CyroDor/UI/Pages/AdminInstaller/SensorConfiguration). Its wiring then stops at the
    /// auto-disconnect section, which reads the signed-in user's card systems from the local
    /// database (its folder is a hidden string), so the sections after it, Wi-Fi among them, are
    /// not wired in this build.
    /// </summary>
    [Collection("Forms")]
    public class CyroDorJobsTests
    {
        static CyroDorJobsTests()
        {
            Cyteno.Core.Services.Log.SetIgnoreLog(true);
            Forms.Init(new Android.App.Activity(), null);
            AccessUtilities.KeyValueStore2.Init();
        }

        public CyroDorJobsTests()
        {
            ConfigurationTests.StoreLeashingProbe();
        }

        /// <summary>
        /// The app as MainApplication and the main activity start it, with an admin signed in on
        /// this phone; the admin installer page as the home's menu entry creates it (the home
        /// itself is not built in this process: its first page reads the credential store, whose
        /// database path is a hidden string), the reader in its list as a scan lists it (the reader
        /// SDK's stand-in finds none), the tap on the reader's row, then on Config. Returns the page the app opened over the installer,
        /// shown.
        /// </summary>
        private static async Task<Page> tapConfig(Reader inRange)
        {
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            AppState state = AppState.Get();
            long previousUser = state.ActiveUserID;
            try
            {
                await ManagerRegistry.Users.SetActiveUser(new User { ID = 540, AccountID = 5, CompanyID = 7, Role = UserRole.Admin });
                Configuration.Get().SplashScreenHasShowed = true;
                new com.cyrodor.Access.Droid.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
                var app = new com.cyrodor.Access.App();
                app.SendStart();

                var entry = new MenuPage().ViewModel[typeof(AdminInstallerPage)];
                var installer = (CustomNavigationPage)entry.PageNav;
                await app.MainPage.Navigation.PushModalAsync(installer);
                var page = (AdminInstallerPage)installer.RootPage;
                page.SendAppearing();
                ((AdminInstallerViewModel)page.BindingContext).Sensors.Add(new InstallerCellViewModel(inRange));
                page.FindByName<ListView>("listViewReaders").NotifyRowTapped(0, null);
                var config = page.Descendants().OfType<Button>().First(b => b.Text == TranslationData.SENSOR_SERVICE_CONFIGURATION);
                ((IButtonController)config).SendClicked();

                DateTime end = DateTime.Now.AddSeconds(15);
                while (page.Navigation.ModalStack.Last() == installer && DateTime.Now < end)
                    await Task.Delay(50);
                // the screen shows the page on top
                Page top = page.Navigation.ModalStack.Last();
                top.SendAppearing();
                return top;
            }
            finally
            {
                state = AppState.Get();
                state.ActiveUserID = previousUser;
                AppState.Set(state);
            }
        }

        [Fact]
        public async Task ConfigOnAReaderOpensItsParameterPageToEdit()
        {
            var inRange = new Reader
            {
                Identifier = "lobby", RSSI = -50, Serial = "1234567890ABCDEF", Name = "Lobby-01", FullAdvertisedName = "LOBBY",
                SensorType = SensorType.READER, Version = new Version(1, 0, 0, (int)ChipType.ECOBT), uuid = "C0:FF:EE:00:00:01",
                OneConfigData = new Cyrodor.ZalleRix.CardSimLib.Proto.Configuration(),
            };

            var opened = Assert.IsType<SensorParamPage>(await tapConfig(inRange));

            Assert.Equal("Lobby-01", opened.FindByName<HeaderDeviceInfo>("iHeaderDeviceInfo").IReader.Name);
            Assert.True(opened.FindByName<ActivationSection>("iActivationSection").IsEnabled);
        }
    }
}
