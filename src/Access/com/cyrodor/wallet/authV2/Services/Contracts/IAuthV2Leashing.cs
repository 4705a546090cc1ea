/*
 * Extends the BLE contract with leashing: start and stop calls, a connection-state callback, and
 * several disconnect variants that each take a uuid.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Leashing : IAuthV2Ble
{
    Task<bool> startLeashing(BleConfigV2 bleConfigV2);
    void onConnectionStateChanged(Action<string, bool, ErrorDetailV2?>? completion);
    Task<bool> stopLeashing();
    /// <summary>
    /// Unlike initExchanger, this reports through a completion callback, and both its bytes and its
    /// error may be null.
    /// </summary>
    void reInitExchanger(string sensorName, LfRequestContext lfContext, bool autoConnect, bool readResponse, Action<byte[]?, ErrorDetailV2?> completion);
    Task<ErrorDetailV2> disconnectNoCred(string uuid);
    Task<ErrorDetailV2> disconnect(string uuid);
    Task<ErrorDetailV2> disconnectAntiPassBack(string uuid, byte[]? data);
    Task<ErrorDetailV2> setExchangerToScanning(string uuid);
    bool isSupportLeashing();
}
