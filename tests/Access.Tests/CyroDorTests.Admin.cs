using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller;
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Simulation;
using Platform;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The admin/installer screens (CyroDor/ViewModels/AdminInstaller): the list of nearby
    /// readers, filtered and kept in order by AdminInstallerViewModel, and the firmware list as
    /// FirmwarePageViewModel pages it (FirmwareViewerPaging over FirmwareManager); the admin's
    /// settings page's dummy sensors command (CyroDor/UI/Pages/SettingPage.xaml.cs).
    /// </summary>
    [Collection("Forms")]
    public class CyroDorAdminTests
    {
        static CyroDorAdminTests()
        {
            Cyteno.Core.Services.Log.SetIgnoreLog(true);
            Forms.Init(new Android.App.Activity(), null);
            KeyValueStore2.Init();
            AuthEngineRegistry.setEngine<IAuthV2Leashing>(new AuthV2Stub());
        }

        public CyroDorAdminTests()
        {
            ConfigurationTests.StoreLeashingProbe();
        }

        /// <summary>
        /// The admin page's view model with the scan result (ReaderManager's installing readers)
        /// replaced by the readers the test puts in range.
        /// </summary>
        private class ReadersInRange : AdminInstallerViewModel
        {
            public IList<Reader> Readers = new List<Reader>();
            public int Scans;

            protected override Task<IList<Reader>> doGetInstallingReaders()
            {
                Scans++;
                return Task.FromResult<IList<Reader>>(Readers.ToList());
            }

            /// <summary>
            /// The page's refresh timer tick (GetInstallingReaders), waited for until the list was
            /// rebuilt (the rebuild ends by re-evaluating the selected row, which sets IsEdit).
            /// </summary>
            public void Scan()
            {
                using (var rebuilt = new SemaphoreSlim(0))
                {
                    System.ComponentModel.PropertyChangedEventHandler handler = (s, e) =>
                    {
                        if (e.PropertyName == nameof(IsEdit)) rebuilt.Release();
                    };
                    PropertyChanged += handler;
                    try
                    {
                        GetInstallingReaders();
                        Assert.True(rebuilt.Wait(5000), "the list was not rebuilt");
                    }
                    finally
                    {
                        PropertyChanged -= handler;
                    }
                }
            }

            public string Active => string.Join(",", Sensors.Where(c => c.IsActive).Select(c => c.Reader.Identifier));
            public string Listed => string.Join(",", Sensors.Select(c => c.Reader.Identifier));
        }

        private const string Blank = "0000000000000000";

        private static Reader reader(string id, int rssi, string serial = "1234567890ABCDEF", string name = "Reader", string advertised = null, string friendly = null)
        {
            return new Reader { Identifier = id, RSSI = rssi, Serial = serial, Name = name, FullAdvertisedName = advertised, FriendlyName = friendly };
        }

        /// <summary>
        /// Four readers: a configured one found by its name, a blank one by its advertised name, a
        /// blank one by its friendly name, and a configured one just past the default signal limit.
        /// </summary>
        private static ReadersInRange adminList()
        {
            var model = new ReadersInRange();
            model.Readers = new List<Reader>
            {
                reader("lobby", -50, name: "Lobby-01"),
                reader("gate", -70, Blank, advertised: "GATE-ADV"),
                reader("office", -90, Blank, name: "X", friendly: "Back Office"),
                reader("far", -101, name: "Far door"),
            };
            model.Scan();
            return model;
        }

        [Theory]
        [InlineData(null, 100, true, true, "lobby,gate,office")]
        [InlineData("LOBBY", 100, true, true, "lobby")]
        [InlineData("gate-adv", 100, true, true, "gate")]
        [InlineData("office", 100, true, true, "office")]
        [InlineData("zzz", 100, true, true, "")]
        [InlineData(null, 70, true, true, "lobby,gate")]
        [InlineData(null, -1, true, true, "lobby,gate,office,far")]
        [InlineData(null, 100, false, true, "gate,office")]
        [InlineData(null, 100, true, false, "lobby")]
        [InlineData(null, 100, false, false, "")]
        public void TheFilterKeepsOnlyTheReadersMatchingNameSignalAndConfiguredState(string name, double rssi, bool configured, bool nonConfigured, string listed)
        {
            Assert.Equal(BluetoothState.On, CrossBluetoothLE.Current.State);
            var model = adminList();

            model.FilterSensorNameValue = name;
            model.FilterRssiValue = rssi;
            model.FilterConfiguredSensor = configured;
            model.FilterNonConfigureSensor = nonConfigured;

            Assert.Equal(listed, model.Active);
        }

        [Fact]
        public void RowsStayInTheOrderFoundAndAGoneReaderTurnsInactiveUntilTheFifteenthRebuild()
        {
            var model = new ReadersInRange();
            model.Readers = new List<Reader> { reader("a", -40), reader("b", -60) };
            model.Scan();
            model.SelectedSensor = model.Sensors[0];
            Assert.True(model.CanUpdate);

            model.Readers = new List<Reader> { reader("c", -30), reader("b", -55) };
            model.Scan();

            Assert.Equal("a,b,c", model.Listed);
            Assert.Equal("b,c", model.Active);
            Assert.Equal(-55, model.Sensors[1].ReaderRSSI);
            Assert.Equal("RSSI0.png", model.Sensors[0].ReaderRSSIImagePath);
            Assert.False(model.CanUpdate);

            // the first rebuild restarted the count; inactive rows go with the fifteenth rebuild after it
            for (int i = 0; i < 13; i++)
                model.FilterRssiValue = 90 + i % 2;
            Assert.Equal("a,b,c", model.Listed);
            model.FilterRssiValue = 80;
            Assert.Equal("b,c", model.Listed);
            Assert.Null(model.SelectedSensor);

            // with Bluetooth off the timer's tick scans nothing
            var radio = (SimulatedBluetoothLE)CrossBluetoothLE.Current;
            int scans = model.Scans;
            radio.SetState(BluetoothState.Off);
            try
            {
                model.Readers = new List<Reader>();
                model.GetInstallingReaders();
                Assert.Equal(scans, model.Scans);
                Assert.Equal("b,c", model.Active);
            }
            finally
            {
                radio.SetState(BluetoothState.On);
            }
        }

        [Fact]
        public void PowerOnWithASolidPowerStateClosesTheLedPageAsPowerOnSolid()
        {
            if (Application.Current == null)
                new Application();
            var page = new LedPage(reader("lobby", -50));
            page.IsEnableLED = true;
            page.ConnectedStateSelected = page.ConnectedStateValues.First(v => v.Value == 1);
            page.PowerStateSelected = page.PowerStateValues.First(v => v.Value == 4);

            page.UpdateCommand.Execute(null);

            Assert.True(page.Result.IsCompleted);
            Assert.Equal(ConfigLed.PowerOnSolid, page.LedResult);
        }

        // ---- the firmware list: FirmwarePageViewModel over FirmwareViewerPaging ----

        /// <summary>
        /// Runs the test with the given active user (null: a user id that is not stored, as after
        /// a sign-out) and the app offline, restoring both afterwards.
        /// </summary>
        private static async Task asUser(User user, Func<Task> test)
        {
            AppState state = AppState.Get();
            long previousUser = state.ActiveUserID;
            bool previousOffline = ManagerRegistry.Offline;
            try
            {
                if (user != null)
                {
                    await ManagerRegistry.Users.SetActiveUser(user);
                }
                else
                {
                    state.ActiveUserID = 987654321;
                    AppState.Set(state);
                }
                ManagerRegistry.Offline = true;
                await test();
            }
            finally
            {
                ManagerRegistry.Offline = previousOffline;
                state = AppState.Get();
                state.ActiveUserID = previousUser;
                AppState.Set(state);
            }
        }

        /// <summary>The view model as the admin page opens the firmware page with it.</summary>
        private static FirmwarePageViewModel firmwarePage(List<string> loading)
        {
            var model = new FirmwarePageViewModel { Sensor = reader("lobby", -50, name: "Lobby-01") };
            model.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(FirmwarePageViewModel.IsLoadingMore)) loading.Add(model.IsLoadingMore ? "start" : "end");
            };
            return model;
        }

        [Fact]
        public Task AnEmptyPageEndsTheListUntilTheNextRefreshWhichReplacesTheRows()
        {
            return asUser(new User { ID = 520, AccountID = 5 }, async () =>
            {
                var loading = new List<string>();
                var model = firmwarePage(loading);

                // before any page the list may load more; offline the page comes back empty
                await model.doLoadMoreFirmware();
                await model.doLoadMoreFirmware();
                Assert.Equal(new[] { "start", "end" }, loading);

                model.Firmwares.Add(new FirmwareCellViewModel(new com.cyrodor.Access.Models.Firmware { Name = "old" }));
                await model.Refresh();
                Assert.Empty(model.Firmwares);

                await model.doLoadMoreFirmware();
                Assert.Equal(new[] { "start", "end" }, loading);
            });
        }

        [Fact]
        public Task APageThatFailsIsNotCountedSoTheNextLoadMoreAsksForItAgain()
        {
            return asUser(null, async () =>
            {
                var loading = new List<string>();
                var model = firmwarePage(loading);

                await Assert.ThrowsAsync<InvalidOperationException>(() => model.doLoadMoreFirmware());
                await Assert.ThrowsAsync<InvalidOperationException>(() => model.doLoadMoreFirmware());

                Assert.Equal(new[] { "start", "end", "start", "end" }, loading);
            });
        }

        /// <summary>A screen of the app: while it is shown, the app is in the foreground.</summary>
        public sealed class ShownActivity : Android.App.Activity
        {
            public static ShownActivity Shown;

            protected override void OnCreate(Android.OS.Bundle savedInstanceState) => Shown = this;
        }

        [Fact]
        public async Task TheAdminsSettingPageCreatesTheDummySensorsWhileTheAppIsShown()
        {
            if (Application.Current == null)
                new Application();
            DependencyService.Register<IPlatformService, com.cyrodor.Access.Droid.Services.ShareAppServiceDroid>();
            IAppUi previousUi = SessionState.GetInstance().GetPrimaryCredentials();
            SessionState.GetInstance().SetPrimaryCredentials(new com.cyrodor.Access.UI.Services.UIService());
            var page = new com.cyrodor.Access.CyroDor.UI.Pages.SettingPage(true);
            SessionState.GetInstance().SetPrimaryCredentials(previousUi);
            var context = Android.App.Application.Context;
            context.StartActivity(new Android.Content.Intent(context, typeof(ShownActivity)));
            try
            {
                var created = (Task)typeof(com.cyrodor.Access.CyroDor.UI.Pages.SettingPage).GetMethod("createDummySensors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, null);

                // An alert that the user must be an admin would wait for its answer.
                await created.WaitAsync(TimeSpan.FromSeconds(10));
            }
            finally
            {
                ShownActivity.Shown.Finish();
            }
        }
    }
}
