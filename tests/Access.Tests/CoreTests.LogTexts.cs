using AccessUtilities;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// Hidden log texts (README, Hidden strings): an accessor whose every use is log text returns
    /// string.Empty, so the log lines on the start's path do not stop it.
    /// </summary>
    [Collection("Forms")]
    public class LogTextsTests
    {
        static LogTextsTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            KeyValueStore2.Init();
            Platform.AuthEngineRegistry.setEngine<IAuthV2Leashing>(new AuthV2Stub());
        }

        /// <summary>
        /// The first Configuration.Get() on a store with no leashing probe result probes leashing
        /// (the SDK stand-in has none) and logs the result through LogMessages' hidden format;
        /// while the app is not active the result is only logged, not stored.
        /// </summary>
        [Fact]
        public void TheFirstSettingsReadProbesLeashingAndLogsTheResult()
        {
            Cyteno.Core.Services.Device.SetDeviceService(ServerClientTests.sDevice);
            Configuration.Get().Clear();
            try
            {
                var configuration = Configuration.Get();

                Assert.False(configuration.LeashingMode);
                Assert.Equal(LeashingState.Unknow, configuration.LeashingStatus);
            }
            finally
            {
                ConfigurationTests.StoreLeashingProbe();
            }
        }
    }
}
