/*
 * Extends the BLE contract with scanning. beginLF takes the same inputs as initExchanger but
 * returns only an ErrorDetailV2, and discovered peripherals and Bluetooth state changes arrive
 * through registered callbacks.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Scanning : IAuthV2Ble
{
    Task<ErrorDetailV2> beginLF(LfRequestContext lfContext, byte[] keyForCreator, ICreatorSensorShared creatorSensor);
    Task<long> getDelay();
    Task<ErrorDetailV2> startScanning();
    Task<ErrorDetailV2> stopScanning(bool isClearSensors);
    void onSensorDiscovered(Action<BluetoothPeripheralV2, ErrorDetailV2> completion);
    void onBluetoothStateChanged(Action<bool> state);
}
