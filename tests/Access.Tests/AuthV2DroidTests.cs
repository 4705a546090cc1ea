using System;
using com.cyrodor.wallet.authV2.Droid.Services;
using com.cyrodor.wallet.authV2.Droid.Services.Implementations;
using com.cyrodor.wallet.authV2.Droid.Services.Utils;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;
using Xunit;
using DroidAssembly = com.cyrodor.wallet.authV2.Droid.Services.Assembly;
using SdkBleResponseContextV2 = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2;
using SdkBluetoothPeripheralV2 = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BluetoothPeripheralV2;
using SdkDataConnectionState = Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.DataConnectionState;
using SdkErrorDetailV2 = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2;

namespace Access.Tests
{
    /// <summary>
    /// Auth V2 on Android (Access.Droid/com/cyrodor/wallet/authV2/Droid), over the SDK binding
    /// (Access.Droid/Com/Cyrodor/Swdk) on the Android stand-in. The SDK's own Java classes are not
    /// in this process, so results are handed in as the SDK's callbacks would hand them.
    /// </summary>
    [Collection("Forms")]
    public class AuthV2DroidTests
    {
        static AuthV2DroidTests()
        {
            Forms.Init(new Android.App.Activity(), null);
        }

        [Fact]
        public void Init_registers_one_desfire_manager_for_its_type_and_its_contract()
        {
            DroidAssembly.Init();

            var byContract = DependencyService.Get<IAuthV2DesfireManager>();

            Assert.IsType<AuthV2DesfireManagerDroid>(byContract);
            Assert.Same(byContract, DependencyService.Get<AuthV2DesfireManagerDroid>());
        }

        [Fact]
        public void Callback_adapters_hand_each_result_on_converted_to_its_value_type()
        {
            bool? flag = null;
            new SwdkCallbackBoolean((value, error) => flag = error == null ? value : null)
                .Invoke(new Java.Lang.Boolean(true), null);
            string text = null;
            new SwdkCallbackString((value, error) => text = value).Invoke(new Java.Lang.String("0A1B"), null);
            long number = 0;
            new SwdkCallbackLong((value, error) => number = value).Invoke(new Java.Lang.Long(42L), null);
            string[] files = null;
            new SwdkCallbackFileWriter((a, b, c, error) => files = new[] { a, b, c })
                .Invoke(new Java.Lang.String("dir"), new Java.Lang.String("name"), new Java.Lang.String("text"), null);
            Tuple<string, bool> state = null;
            new SwdkCallbackDeviceStateChange((uuid, connected, error) => state = Tuple.Create(uuid, connected))
                .Invoke(new Java.Lang.String("reader-1"), new Java.Lang.Boolean(true), null);

            Assert.True(flag);
            Assert.Equal("0A1B", text);
            Assert.Equal(42L, number);
            Assert.Equal(new[] { "dir", "name", "text" }, files);
            Assert.Equal(Tuple.Create("reader-1", true), state);
        }

        [Fact]
        public void Result_callback_hands_the_sdk_object_on_and_error_callback_reports_success_as_no_error()
        {
            var beacon = new Java.Lang.Integer(7);
            Java.Lang.Integer received = null;
            var called = false;
            new SwdkCallback<Java.Lang.Integer>((value, error) => { received = value; called = error == null; })
                .Invoke(beacon, null);
            var errorCalled = false;
            ErrorDetailV2 reported = new ErrorDetailV2();
            new SwdkErrorCallback(error => { errorCalled = true; reported = error; }).Invoke(null, null);
            var actionCalled = false;
            new SwdkActionCallback(() => actionCalled = true).Invoke();

            Assert.True(called);
            Assert.Same(beacon, received);
            Assert.True(errorCalled);
            Assert.Null(reported);
            Assert.True(actionCalled);
        }

        [Fact]
        public void Kt_function_returns_the_delegate_result_to_the_sdk_as_a_java_string()
        {
            var function = new KtFunction((a, b) => a.ToString() + b.ToString());

            var result = function.Invoke(new Java.Lang.String("12"), new Java.Lang.String("34"));

            Assert.IsType<Java.Lang.String>(result);
            Assert.Equal("1234", result.ToString());
        }

        [Fact]
        public void Nfc_setting_change_reaches_the_caller_as_a_bool()
        {
            var manager = new AuthV2DesfireManagerDroid();
            var seen = new System.Collections.Generic.List<bool>();
            manager.onNfcSystemSettingChanged(seen.Add);

            var function = GetKitManager().SystemSettingChanged;
            function.Invoke(new Java.Lang.Boolean(true));
            function.Invoke(new Java.Lang.String("true"));

            Assert.Equal(new[] { true, false }, seen);
        }

        [Fact]
        public void Ble_data_getter_gives_no_data_when_the_caller_has_none()
        {
            var manager = new AuthV2DesfireManagerDroid();
            long asked = 0;
            manager.setBleDesfireDataGetter(id => { asked = id; return null; });

            var data = GetKitManager().DataGetter.Invoke(15L);

            Assert.Equal(15L, asked);
            Assert.Null(data);
        }

        [Fact]
        public void Nfc_is_off_on_a_device_without_an_nfc_adapter()
        {
            var manager = new AuthV2DesfireManagerDroid();
            manager.init(new Android.App.Application());

            Assert.False(manager.isNfcEnabled());
        }

        [Fact]
        public void Missing_sdk_entities_map_to_null_or_empty_models_except_a_peripheral()
        {
            Assert.Null(((SdkErrorDetailV2)null).toErrorDetail());
            Assert.Null(((SdkDataConnectionState)null).map());
            Assert.Null(((LfRequestContext)null).map());
            var response = ((SdkBleResponseContextV2)null).map();
            Assert.Equal(string.Empty, response.uuid);
            Assert.Empty(response.responseBytes);
            var thrown = Assert.Throws<Exception>(() => ((SdkBluetoothPeripheralV2)null).map());
            Assert.Equal("CoreBluetoothPeripheralV2 map is null", thrown.Message);
        }

        /// <summary>The service manager of the SDK kit that AuthV2DesfireManagerDroid shares between its instances.</summary>
        static com.cyrodor.wallet.authV2.binding.Droid.Additions.DesfireServiceManager GetKitManager()
        {
            var field = typeof(AuthV2DesfireManagerDroid).GetField("kit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var kit = (com.cyrodor.wallet.authV2.binding.Droid.Additions.AuthDesfireServiceKit)field.GetValue(null);
            return kit.Instance();
        }
    }
}
