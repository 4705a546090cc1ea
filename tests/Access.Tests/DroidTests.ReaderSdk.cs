using System.Collections.Generic;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;
using Xunit;
using DroidAssembly = com.cyrodor.wallet.authV2.Droid.Services.Assembly;

namespace Access.Tests
{
    /// <summary>
    /// The start over the reader SDK (the Java library Access.Droid/Com/Cyrodor/Swdk binds, its
    /// stand-in in stubs/ReaderSdk) and the phone's Bluetooth adapter: a phone with no reader in
    /// range.
    /// </summary>
    [Collection("Forms")]
    public class DroidReaderSdkTests
    {
        static DroidReaderSdkTests()
        {
            Forms.Init(new Android.App.Activity(), null);
        }

        [Fact]
        public void At_the_start_the_leashing_probe_answers_not_supported_and_the_SDK_logger_starts()
        {
            DroidAssembly.Init();
            // The probe that Configuration's LeashingMode makes (LeashingService.IsSupportLeashing),
            // on the engine Access.Droid/com/cyrodor/wallet/authV2/Droid registers (other tests give the
            // registry a stand-in engine first).
            var leashing = DependencyService.Get<IAuthV2Leashing>();

            Assert.IsType<com.cyrodor.wallet.authV2.Droid.Services.Implementations.AuthV2LeashingDroid>(leashing);
            Assert.False(leashing.isSupportLeashing());

            var config = global::Platform.AuthEngineRegistry.@get<IAuthV2Config>();
            Assert.Null(config.initLogger(true, true, "Debug", line => { }).Result);
            Assert.Null(config.enableDebugLog(true, "Debug").Result);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("rejected")]
        public void A_reader_tapping_the_phone_hands_the_kept_NFC_listener_its_transaction(string error)
        {
            DroidAssembly.Init();
            var started = new List<HceTransactionInfo>();
            var succeeded = new List<HceTransactionInfo>();
            var failed = new List<HceTransactionInfo>();
            DependencyService.Get<IAuthV2DesfireManager>().setNfcListener(started.Add, succeeded.Add, failed.Add);

            Assert.True(ReaderSdk.Nfc.Tap("SN-1", "Main door", 3, 42, error));

            var info = Assert.Single(started);
            Assert.Equal(("SN-1", "Main door", 3L, 42L, error), (info.serial, info.sensorName, info.credentialSystemId, info.credentialId, info.error));
            Assert.Equal(error == null ? 1 : 0, succeeded.Count);
            Assert.Equal(error == null ? 0 : 1, failed.Count);
            Assert.Equal(info.id, (error == null ? succeeded : failed)[0].id);
        }

        [Fact]
        public void Device_information_names_the_phone_and_its_Bluetooth_address_from_the_adapter()
        {
            com.cyrodor.Access.Droid.di.ContextHelper.Init();
            var adapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;

            var info = new Cyteno.Core.Android.Services.DeviceServiceAndroid().DeviceInformation;

            Assert.Equal(adapter.Name, info.DeviceName);
            Assert.Equal(adapter.Address, info.BluetoothMac);
            Assert.Equal(adapter.Address, info.NetworkMac);
        }
    }
}
