using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib;
using Xamarin.Forms;
using Xunit;
using CardOutput = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration.CardOutput;

namespace Access.Tests
{
    /// <summary>
    /// The sensor-parameter pages (CyroDor/UI/Pages/AdminInstaller/SensorConfiguration): the page
    /// opened on a reader as the admin screens open it, its sections wired by its own one-time
    /// setup, and what it then decides: the configuration its submit writes, the sections the
    /// chosen module output shows, and the anti-passback a new reader's copy starts with.
    /// </summary>
    [Collection("Forms")]
    public class CyroDorParamsTests
    {
        static CyroDorParamsTests()
        {
            Cyteno.Core.Services.Log.SetIgnoreLog(true);
            Forms.Init(new Android.App.Activity(), null);
            if (Application.Current == null)
                new Application();
            // the Android head registers its localize service (Access.Droid/di/ContextHelper.cs)
            DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
        }

        public CyroDorParamsTests()
        {
            ConfigurationTests.StoreLeashingProbe();
        }

        private const string Blank = "0000000000000000";

        private static Reader reader(string serial, ChipType chip, string advertised = "READER-1")
        {
            return new Reader
            {
                Name = "R", FullAdvertisedName = advertised, Serial = serial, SensorType = SensorType.READER,
                Version = new Version(1, 0, 0, (int)chip),
                // an R-module reader set to RFID output
                HidRModuleOutput = (int)CardOutput.Rfid,
                OneConfigData = new Cyrodor.ZalleRix.CardSimLib.Proto.Configuration(),
            };
        }

        /// <summary>
        /// The page as the admin screens open it: created on the reader, then shown; its first
        /// OnAppearing wires the sections to the reader (onInitPageData). Here the wiring stops at
        /// the card-system lookup after the module sections (the local database's folder is a
        /// hidden string, null in this build), so the loading that would follow never starts.
        /// The views resolve their types from the page's own assembly, so no test subclass can
        /// load them: protected members are reached by reflection.
        /// </summary>
        private static T open<T>(T page) where T : Page
        {
            page.SendAppearing();
            return page;
        }

        /// <summary>The type submitChangeParams writes with: submit(isEdit: not a new reader).</summary>
        private static ReaderConfigType submitType(BaseParamsPage page)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            bool isNewReader = (bool)typeof(BaseParamsPage).GetField("isNewReader", any).GetValue(page);
            return (ReaderConfigType)page.GetType().GetMethod("GetConfigType", any).Invoke(page, new object[] { !isNewReader });
        }

        [Theory]
        [InlineData("sensor", Blank, "SLBRE-12", ReaderConfigType.TriggerAutoDisconnect, ReaderConfigType.NewReaderAutoDis)]
        [InlineData("sensor", Blank, "ECO-12", ReaderConfigType.Trigger, ReaderConfigType.NewReader)]
        [InlineData("wallet", Blank, "SLBRE-12", ReaderConfigType.VIRTUAL_WALLET, ReaderConfigType.NewReader)]
        [InlineData("wallet", "1234567890ABCDEF", "SLBRE-12", ReaderConfigType.VIRTUAL_WALLET_EDIT, ReaderConfigType.OldReader)]
        public void SubmitWritesANewReaderOrAnEditWithTheTypeOfItsPageAndAutoDisconnect(string page, string serial, string advertised, ReaderConfigType type, ReaderConfigType script)
        {
            withAppUi(() =>
            {
                var opened = reader(serial, ChipType.ECOBT, advertised);
                // the wallet page's choice needs no section, so it is not shown (its loading would run on)
                BaseParamsPage shown = page == "sensor" ? open(new SensorParamPage(opened, false)) : new VirtualWalletParamsPage(opened);
                var chosen = submitType(shown);

                Assert.Equal(type, chosen);
                Assert.Equal(script, PelririoCommander.PAGE_TYPES[chosen]);
            });
        }

        [Theory]
        [InlineData(CardOutput.Wiegand26CardOutput, true, false)]
        [InlineData(CardOutput.F2fCardOutput, false, false)]
        [InlineData(CardOutput.Osdp, true, true)]
        public void TheChosenModuleOutputShowsOrHidesBitTransformationAndOsdp(CardOutput output, bool bitTransformation, bool osdp)
        {
            withAppUi(() =>
            {
                var page = open(new SensorParamPage(reader(Blank, ChipType.ECOBT), false));
                var module = page.FindByName<HIDRModuleSection>("iHIDRModuleSection");

                module.OutputModuleSelected = module.OutputModuleValues.First(v => v.Value == (long)output);

                Assert.Equal(output == CardOutput.Wiegand26CardOutput, module.IsWiegandOutput);
                Assert.Equal(output == CardOutput.F2fCardOutput, module.IsF2FOutput);
                Assert.Equal(bitTransformation, page.IsShowBitTransformation);
                Assert.Equal(bitTransformation, page.FindByName<AdvancedSection>("iAdvancedSection").IsShowSection);
                Assert.Equal(osdp, page.FindByName<OsdpSection>("iOsdpSection").IsShowSection);
            });
        }

        [Theory]
        [InlineData(Blank, 65280d)]
        [InlineData("1234567890ABCDEF", 2d)]
        public void ANewReaderIsEditedAsACopyStartingAtUserManagedAntiPassbackAndAnExistingOneKeepsItsOwn(string serial, double antiPassback)
        {
            withAppUi(() =>
            {
                var original = reader(serial, ChipType.ECOBT);
                original.AntiPassBack = 2d;

                var page = open(new SensorParamPage(original, false));

                Assert.Equal(antiPassback, page.FindByName<ActivationSection>("iActivationSection").AntiPassbackSelected.DoubleValue);
                Assert.Equal(2d, original.AntiPassBack);
            });
        }

        [Fact]
        public void AReaderWithATwoPartVersionOpensWithThatVersionInItsHeader()
        {
            withAppUi(() =>
            {
                var twoPart = reader(Blank, ChipType.ECOBT);
                twoPart.Version = new Version(1, 2);

                var page = open(new SensorParamPage(twoPart, false));

                Assert.Equal("1.2", page.FindByName<HeaderDeviceInfo>("iHeaderDeviceInfo").SensorVersion);
            });
        }

        [Fact]
        public void AModuleReaderWithoutConfigDataOpensWithItsModulePickers()
        {
            withAppUi(() =>
            {
                var bare = reader(Blank, ChipType.ECOBT);
                bare.OneConfigData = null;

                var page = open(new SensorParamPage(bare, false));

                Assert.NotNull(page.FindByName<HIDRModuleSection>("iHIDRModuleSection").WiegandOutputSelected);
            });
        }

        [Fact]
        public void TheSelfEnrollmentStoredInTheConfigWinsOverTheBleFlag()
        {
            withAppUi(() =>
            {
                var stored = reader("1234567890ABCDEF", ChipType.ECOBT);
                stored.BLESelfEnrollment = true;
                stored.OneConfigData.selfEnrollment = false;
                stored.ConfigSupportTag = new Cyrodor.ZalleRix.CardSimLib.Proto.ConfigSupportTags();
                stored.ConfigSupportTag.Tags.Add((uint)TagCommand.TAG_ACCESS_GRANT);

                var page = open(new SensorParamPage(stored, false));

                Assert.False(page.FindByName<ActivationSection>("iActivationSection").IsSelfEnrollment);
                Assert.False(stored.OneConfigData.selfEnrollment);
            });
        }

        [Fact]
        public void TouchActivationRefusedOnAnOldBuildIsNotSaved()
        {
            withAppUi(() =>
            {
                var old = reader("1234567890ABCDEF", ChipType.ECOBT);
                old.ActivationDistance = 90;
                var section = open(new SensorParamPage(old, false)).FindByName<ActivationSection>("iActivationSection");
                section.SetActivationSource(long.MinValue);

                // build 0, below the 130 that touch needs
                section.ActivationLengthSelected = section.ActivationLengthValues.First(v => v.Value == 10);
                section.ProcessData().GetAwaiter().GetResult();

                Assert.Equal(90, section.IReader.ActivationDistance);
            });
        }

        [Fact]
        public void DaysToStoreChosenAgainKeepTheDayCountEntered()
        {
            withAppUi(() =>
            {
                var relay = reader("1234567890ABCDEF", ChipType.BLE_STD);
                relay.KeypadFormatType = 1;
                relay.PinMaxDaysStore = 7;
                var section = new RelaySection { IReader = relay };

                section.PinMaxDayStoreOptionSelected = section.PinMaxDayStoreOptionValues[0];
                section.PinMaxDayStoreOptionSelected = section.PinMaxDayStoreOptionValues[1];
                section.PinMaxDayStore = 7;

                Assert.Equal(7, relay.PinMaxDaysStore);
            });
        }

        [Theory]
        [InlineData(true, false, "01")]
        [InlineData(false, true, "00")]
        public async Task TheBitTransformationStepWritesTheReadersTransformationSettingNotItsAntenna(bool transform, bool antenna, string data)
        {
            var configured = reader("1234567890ABCDEF", ChipType.ECOBT);
            configured.EnableBitTransform = transform;
            configured.UseWifiExternalAntenna = antenna;

            Assert.Equal(data, await ReaderConfigScript.GetBitTransform(configured));
        }

        [Fact]
        public void ReplacingTheExtenderListUnderAChosenExtenderLeavesNoneChosen()
        {
            withAppUi(() =>
            {
                var section = new ExtenderSensorSection();
                // one extender found, not among the picker's values, so choosing applies nothing
                typeof(ExtenderSensorSection).GetField("iExtenderReaderList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(section, new List<Reader> { new Reader { ID = 5 } });
                section.ExtendReaderValues = new List<PickerValue> { new PickerValue(1, "A") };
                section.ExtendReaderSelected = section.ExtendReaderValues[0];

                // the picker clears its selection to null when its items are replaced
                section.ExtendReaderValues = new List<PickerValue> { new PickerValue(2, "B") };

                Assert.Null(section.ExtendReaderSelected);
            });
        }

        /// <summary>The server's profile pages as a page gets them when the server cannot be used.</summary>
        private class NoServer : com.cyrodor.Access.ISensorManager
        {
            public Task<IList<WifiProfileModel>> getCyroDorWifiProfile(string serialNumber) => Task.FromResult<IList<WifiProfileModel>>(null);

            public Task<IList<SensorProfile>> getSensorProfilesWithlimit(User user, int start, int limit) => Task.FromResult<IList<SensorProfile>>(null);

            public Task<IList<SensorProfile>> getCarConfigurationProfilesWithlimit(User user, int start, int limit) => Task.FromResult<IList<SensorProfile>>(null);

            public Task<SensorProfile> getSensorProfileByKey(User user, long sensorProfileKey) => Task.FromResult<SensorProfile>(null);
        }

        [Fact]
        public async Task WithoutTheServerTheProfilePickerShowsTheOneProfileHeldForTheReaderAndKeepsTheOthers()
        {
            var paging = new SensorProfileViewerPaging();
            paging.sensorProfiles = new List<SensorProfile>
            {
                new SensorProfile { SensorProfileKey = 1, HardwareType = 3 },
                new SensorProfile { SensorProfileKey = 2, HardwareType = 5 },
            };
            DependencyService.RegisterSingleton<com.cyrodor.Access.ISensorManager>(new NoServer());
            try
            {
                var page = await paging.getSensorProfiles(new User { ID = 560 }, 3);

                Assert.Equal(new long[] { 1 }, page.Select(p => p.Key));
                Assert.Equal(new long[] { 1, 2 }, paging.sensorProfiles.Select(p => p.Key));
            }
            finally
            {
                DependencyService.Register<com.cyrodor.Access.ISensorManager, com.cyrodor.Access.InstallerSensorManager>();
            }
        }

        /// <summary>
        /// Runs the test with the app's UI service as the primary UI (App's constructor sets it;
        /// the sections build their pickers through it), restoring the previous one after.
        /// </summary>
        private static void withAppUi(Action test)
        {
            IAppUi previousUi = SessionState.GetInstance().GetPrimaryCredentials();
            try
            {
                SessionState.GetInstance().SetPrimaryCredentials(new com.cyrodor.Access.UI.Services.UIService());
                test();
            }
            finally
            {
                SessionState.GetInstance().SetPrimaryCredentials(previousUi);
            }
        }
    }
}
