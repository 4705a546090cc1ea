using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.wallet.core.Models;
using Platform;
using Plugin.BLE.Abstractions;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The detail of a wallet card as the wallet page opens it (WalletPage.OnCardTapped: a
    /// WalletCardData of the credential, then a WalletCardItemDetailViewModel of it): its switches
    /// mapped from the credential's stored wallet setting (WalletCardItemDetailPagePartial over
    /// ManagerRegistry.WalletCredentialSettings) and its auto-authentication picker. The card list
    /// itself (WalletPageViewModel, WalletPage) is not reached: both need
    /// ManagerRegistry.BuildingAccesses, whose SQLite path is a hidden string (see the README).
    /// </summary>
    [Collection("Forms")]
    public class AppPagesWalletTests : IDisposable
    {
        static AppPagesWalletTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            KeyValueStore2.Init();
        }

        public AppPagesWalletTests()
        {
            ConfigurationTests.StoreLeashingProbe();
            // What the Android head gives a card: the screen it is sized from and the media
            // service that measures its image (MediaDroid, not in the build).
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            MediaService.SetMediaService(DispatchProxy.Create<IMediaService, BusinessLogicUnitTests.UiRecorder>());
        }

        public void Dispose()
        {
            MediaService.SetMediaService(null);
        }

        /// <summary>
        /// A credential of a stored user of a stored organisation, opened in the detail as the page
        /// opens it.
        /// </summary>
        private static async Task<WalletCardItemDetailViewModel> open(long id, AutoAuthenticateStatus autoStatus = AutoAuthenticateStatus.On)
        {
            var company = new Company { ID = id + 100, Name = "Org " + id };
            await ManagerRegistry.Companies.Set(company);
            await ManagerRegistry.Users.Set(new User { ID = id + 200, CompanyID = company.ID, Company = company });
            var credential = new BuildingAccess
            {
                ID = id,
                UserID = id + 200,
                Custom = new BuildingAccessCustom { AutoStatus = autoStatus },
                BuildingServer = new BuildingSystem { ID = id + 300 },
                CardSystem = new CardSystem { ID = id + 400 }
            };
            return new WalletCardItemDetailViewModel(new WalletCardData(credential));
        }

        private static WalletCredentialSetting allSwitchesOn(long id)
        {
            return new WalletCredentialSetting
            {
                BuildingAccessKey = id,
                Cars = true, Coordinate = true, VisualIdentification = true, Monitoring = true,
                Socials = true, Recovery = true, PushNotification = true, Notifications = true
            };
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task TheDetailSwitchesShowTheCredentialsStoredSetting(bool stored)
        {
            long id = stored ? 8711 : 8712;
            if (stored)
                await ManagerRegistry.WalletCredentialSettings.Set(allSwitchesOn(id));

            var detail = await open(id);

            Assert.Equal("Org " + id, detail.OrgName);
            Assert.Equal(
                new[] { stored, stored, stored, stored, stored, stored, stored, stored },
                new[] { detail.Cars, detail.Cry, detail.Fio, detail.Mids, detail.Socials, detail.Recovery, detail.PushNotification, detail.Notifications });
        }

        [Fact]
        public async Task ASwitchTurnedOnInTheDetailIsSavedToTheCredentialsSetting()
        {
            const long id = 8721;
            await ManagerRegistry.WalletCredentialSettings.Set(new WalletCredentialSetting { BuildingAccessKey = id });
            var detail = await open(id);

            detail.Recovery = true;

            for (int i = 0; i < 40 && !ManagerRegistry.WalletCredentialSettings.Get(id).Recovery; i++)
                await Task.Delay(50);
            Assert.True(ManagerRegistry.WalletCredentialSettings.Get(id).Recovery);
        }

        [Theory]
        [InlineData(AutoAuthenticateStatus.On, AutoAuthMode.Off, false)]
        [InlineData(AutoAuthenticateStatus.Off, AutoAuthMode.Scanning, true)]
        public async Task ChoosingAnAutoAuthenticationModeSetsTheSwitchOffOnlyForOff(AutoAuthenticateStatus before, AutoAuthMode mode, bool on)
        {
            var detail = await open(8731 + (long)mode, before);
            Assert.Equal(!on, detail.AutoAuthenticateStatus);

            var choice = detail.AutoAuthenValues.Single(v => v.Value == (long)mode);
            detail.AutoAuthenSelected = choice;

            Assert.Equal(on, detail.AutoAuthenticateStatus);
            Assert.Equal(mode, detail.AutoAuthenticateStatusBinding);
            Assert.Equal(choice.Description, detail.AutoAuthenDescription);
            Assert.Equal(new[] { TranslationData.SETTING_AUTO_AUTH_LEASHING, TranslationData.SETTING_AUTO_AUTH_SCANNING, TranslationData.SETTING_AUTO_AUTH_LEASHING_SCANNING, TranslationData.SETTING_AUTO_AUTH_OFF },
                detail.AutoAuthenValues.Select(v => v.Description));
        }

        [Fact]
        public void ACardWhoseFormatHasNoCardTypeOpensWithoutAnImageAddress()
        {
            var credential = new BuildingAccess
            {
                ID = 8751,
                Custom = new BuildingAccessCustom(),
                CardSystem = new CardSystem { ID = 8752, CardFormat = new CardFormat { Name = "Format" } }
            };

            var card = new WalletCardData(credential);

            // No address counts as downloaded, so nothing is fetched.
            Assert.True(card.FrontImageDownloaded);
        }

        [Fact]
        public void TheCardDetailNamesTheIdentitySystemOfAFormatWithNoCardType()
        {
            var credential = new BuildingAccess
            {
                ID = 8761,
                Custom = new BuildingAccessCustom(),
                CardSystem = new CardSystem { ID = 8762, Facility = "12", CardFormat = new CardFormat { Name = "Format" } }
            };

            var detail = new CardDetailViewModel { CardData = new WalletCardData(credential) };

            Assert.Equal("Format - 12", detail.IdentitySystem);
        }

        [Fact]
        public void AnAntiPassbackTimeWrittenOnACommaDecimalPhoneIsReadBackTheSame()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var written = new WalletCredentialSetting { BuildingAccessKey = 8771, AntiPassbackValue = 1.5 }.toJson();

                Assert.Equal(1.5, WalletCredentialSetting.FromJson(written).AntiPassbackValue);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData(BluetoothState.Off, false)]
        [InlineData(BluetoothState.On, true)]
        public async Task ACardOpensItsDoorOnlyWhileBluetoothIsOnWithTheAppInTheForeground(BluetoothState state, bool opens)
        {
            DependencyService.Register<IPlatformService, com.cyrodor.Access.Droid.Services.ShareAppServiceDroid>();
            var app = AccessControl.AppManager.GetInstance();
            bool active = app.IsAppActive;
            app.IsAppActive = true;
            try
            {
                // the card as its credential (whose store is a hidden string here) and the radio's
                // StateChanged leave it: with the radio's state cached
                var card = new com.cyrodor.Access.Heper.Models.CardData();
                typeof(com.cyrodor.Access.Heper.Models.CardData).GetField("iBleState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card, state);

                Assert.Equal(opens, await card.CheckBluetooth());
            }
            finally
            {
                app.IsAppActive = active;
            }
        }
    }
}
