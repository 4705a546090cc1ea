using AccessUtilities;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The persistence rules of the app settings (Models/Configuration.cs over LocalSettings),
    /// kept in the project's in-memory key/value store (KeyValueStore2).
    /// </summary>
    [Collection("Forms")]
    public class ConfigurationTests
    {
        static ConfigurationTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            KeyValueStore2.Init();
            Platform.AuthEngineRegistry.setEngine<IAuthV2Leashing>(new AuthV2Stub());
        }

        public ConfigurationTests()
        {
            StoreLeashingProbe();
        }

        /// <summary>
        /// The first Configuration.Get() reads the device (the platform's device service) and
        /// probes leashing: the tests start from a device whose probe result is stored.
        /// </summary>
        internal static void StoreLeashingProbe()
        {
            Cyteno.Core.Services.Device.SetDeviceService(ServerClientTests.sDevice);
            LocalSettings.Get().AddOrUpdateValue(Configuration.Key("LeashingStatus"), (int)LeashingState.NotSupport);
        }

        [Fact]
        public void TheServerSettingPointsTheAppAtAServerAndANewServerDropsItsApiUrl()
        {
            var configuration = Configuration.Get();
            configuration.ServerUrl = "http://127.0.0.1:8001";
            configuration.ApiUrl = "http://127.0.0.1:8001/api";
            Assert.Equal("http://127.0.0.1:8001", Configuration.Get().ServerUrl);
            Assert.Equal("\"http://127.0.0.1:8001\"", LocalDatabase.Read("Configuration.ServerUrl"));

            configuration.ServerUrl = "http://127.0.0.1:8001";
            Assert.Equal("http://127.0.0.1:8001/api", configuration.ApiUrl);

            configuration.ServerUrl = "http://127.0.0.1:8002";
            Assert.Equal(string.Empty, configuration.ApiUrl);
        }

        [Fact]
        public void ClearingKeepsTheServerSettingsOnlyWhenAsked()
        {
            var configuration = Configuration.Get();
            configuration.ServerUrl = "http://127.0.0.1:8003";
            configuration.ApiUrl = "http://127.0.0.1:8003/api";
            configuration.TapIn = -42;

            configuration.Clear(exceptServerUrl: true);
            StoreLeashingProbe();
            configuration = Configuration.Get();
            Assert.Equal("http://127.0.0.1:8003", configuration.ServerUrl);
            Assert.Equal("http://127.0.0.1:8003/api", configuration.ApiUrl);
            Assert.Equal(-50, configuration.TapIn);

            configuration.Clear();
            StoreLeashingProbe();
            Assert.Equal(string.Empty, Configuration.Get().ServerUrl);
        }
    }
}
