/*
 * Declares the Bluetooth Low Energy exchange contract. A service identified by a uuid string is
 * started, command APDUs are read from it and response APDUs are sent back through it, and then it
 * is stopped.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Ble : IAuthV2
{
    Task<ErrorDetailV2> initialize();
    Task<KeyCreatorV2?> initExchanger(LfRequestContext lfContext, byte[] keyForCreator, ICreatorSensorShared creatorSensor);
    Task<ErrorDetailV2> startService(string uuid);
    /// <summary>
    /// The timeout here is an unsigned ulong, while the management contract's readCommandApdu takes
    /// an int.
    /// </summary>
    Task<BleResponseContextV2> readCommandApdu(string uuid, ulong timeouts);
    Task<ErrorDetailV2> stopService(string uuid);
    Task<ErrorDetailV2> sendResponseApdu(string uuid, byte[] responseApdu);
    Task<ErrorDetailV2> sendInitPackage(LfRequestContext lfContext, bool autoConnect, bool usbHandleTapOutInCentralModel);
    void registerBleConnectionChangedEvent(string uuid, bool isLeashingService, Action<DeviceConnectionStatus, ErrorDetailV2> completion);
    Task<bool> getBleAdapterStatus();
    Task<bool> getStatus();
}
