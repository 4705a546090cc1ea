using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.UI.Pages;
using Platform;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The phone's Bluetooth side as the wallet page drives it: whether the prompt to turn
    /// Bluetooth on is up, and the switch of the phone's BLE broadcast (the advertising service
    /// the platform registers).
    /// </summary>
    public static class BleController
    {
        /// <summary>
        /// True while the shared prompt to turn Bluetooth on is shown.
        /// </summary>
        public static bool IsTurnOnPageShown()
        {
            return ContentPage.IsBluetoothAskingPopupShown();
        }

        /// <summary>
        /// Stops the phone's BLE broadcast (isOn false), or starts it for the given service and
        /// characteristic; nothing happens where the platform registers no advertising service.
        /// </summary>
        public static Task<bool> Broadcast(bool isOn, string service = null, string characteristic = null)
        {
            var advertising = Xamarin.Forms.DependencyService.Get<IAdvertisingService>();
            if (advertising == null) return Task.FromResult(false);

            return isOn ? advertising.StartAdvertising(service, characteristic) : advertising.StopAdvertising();
        }
    }

    /// <summary>
    /// The broadcast switch the wallet page's car circuit uses: BleController's broadcast, and with
    /// processAfterDisConnect the reader connection the broadcast served is closed after it.
    /// </summary>
    public class CarCircuitManager
    {
        public async Task BroadCast(bool isOn, bool processAfterDisConnect = true)
        {
            await BleController.Broadcast(isOn);
            if (!isOn && processAfterDisConnect)
            {
                await ServiceLocator.get<IReaderService>().disconnectHf(com.cyrodor.Access.Models.AccessEvent.Close);
            }
        }
    }
}
