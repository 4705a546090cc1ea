/*
 * Wraps the native leashing service behind the shared IAuthV2Leashing contract so callers can
 * await each BLE operation. Most methods follow one pattern: TaskUtil supplies a resume delegate,
 * and the native call gets an SWDK callback that passes its result and error into resume, mapping
 * the result with map() where the types differ. Three methods instead hand a caller-supplied
 * completion action to the native callback, and those actions run whenever the native service
 * calls back. Every call goes through one LeashingService held for the life of the object.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Com.Cyrodor.Swdk.Authv2kit.Ble;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
using DataConnectionState = Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.DataConnectionState;
using SwdkBleResponseContextV2 = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2;
using SwdkKeyCreatorKit = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.KeyCreatorKit;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Droid.Services.Utils;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2LeashingDroid : IAuthV2Leashing
    {
        const string TAG = nameof(AuthV2LeashingDroid);
        /// <summary>
        /// Created with the object and used by every method, so all calls on one instance reach the
        /// same native service object.
        /// </summary>
        readonly LeashingService _leashingService = new LeashingService();

        #region =============IAuthV2 Methods ======
        public Task<ErrorDetailV2> initialize()
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                // The object from ActivityUtils is cast to the Android Context type; if it is not
                // a Context, the cast throws before the native call is made.
                var context = (Context)Droid.Utils.ActivityUtils.GetContext();
                _leashingService.Initialize(context, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// The keyForCreator argument is forwarded to the native service.
        /// </summary>
        public Task<KeyCreatorV2> initExchanger(LfRequestContext lfContext, byte[] keyForCreator, ICreatorSensorShared creatorSensor)
        {
            return TaskUtil.asAsync<KeyCreatorV2>((resume) =>
            {
                _leashingService.InitExchangerService(lfContext.map(), keyForCreator, creatorSensor.map(), new SwdkCallback<SwdkKeyCreatorKit>((keyCreatorV2, error) =>
                {
                    // keyCreatorV2.map() runs before resume whether or not an error came back, so
                    // the mapping is applied to whatever the native side passed.
                    resume(keyCreatorV2.map(), error);
                }));
            });
        }

        /// <summary>
        /// startService, stopService and sendResponseApdu complete with only the error detail the
        /// native callback passes. The awaiting caller reads that value to learn whether the call
        /// failed.
        /// </summary>
        public Task<ErrorDetailV2> startService(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.StartService(uuid, new SwdkErrorCallback((ErrorDetail) =>
                {
                    resume(ErrorDetail);
                }));
            });
        }

        public Task<BleResponseContextV2> readCommandApdu(string uuid, ulong timeouts)
        {
            return TaskUtil.asAsync<BleResponseContextV2>((resume) =>
            {
                // The timeout is cast to long first, so the multiplication by 1000 is done in
                // 64-bit arithmetic; for example, a value of 5 reaches the native call as 5000.
                _leashingService.ReadCommandApdu(uuid, (long)timeouts * 1000, new SwdkCallback<SwdkBleResponseContextV2>((bleResponse, errorDetail) =>
                {
                    resume(bleResponse.map(), errorDetail);
                }));
            });
        }

        public Task<ErrorDetailV2> stopService(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.StopService(uuid, new SwdkErrorCallback((swdkErrorDetial) =>
                {
                    resume(swdkErrorDetial);
                }));
            });
        }

        public Task<ErrorDetailV2> sendResponseApdu(string uuid, byte[] responseApdu)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.SendResponseApdu(uuid, responseApdu, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// Both flags go to the native call unchanged, alongside the mapped request context.
        /// </summary>
        public Task<ErrorDetailV2> sendInitPackage(LfRequestContext lfContext, bool autoConnect, bool usbHandleTapOutInCentralModel)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.SendInitPackage(lfContext.map(), autoConnect, usbHandleTapOutInCentralModel, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// Registers a listener instead of returning a Task. completion may run each time the
        /// native callback fires; it receives the mapped connection state and always null as its
        /// error.
        /// </summary>
        public void registerBleConnectionChangedEvent(string uuid, bool isLeashingService, Action<DeviceConnectionStatus, ErrorDetailV2> completion)
        {
            _leashingService.RegisterBleConnectionChangedEvent(uuid, new SwdkCallback<DataConnectionState>((result, error) =>
            {
                completion(result.map(), null);
            }));
        }

        /// <summary>
        /// Resolves with the boolean that the native GetBleStatus callback reports, together with
        /// its error.
        /// </summary>
        public Task<bool> getBleAdapterStatus()
        {
            return TaskUtil.asAsync<bool>((resume) =>
            {
                _leashingService.GetBleStatus(new SwdkCallbackBoolean((isEnabled, errorDetail) =>
                {
                    resume(isEnabled, errorDetail);
                }));
            });
        }

        /// <summary>
        /// Converts the BLE configuration with map() and resolves with the native success flag.
        /// stopLeashing and getStatus below follow the same boolean pattern without arguments.
        /// </summary>
        public Task<bool> startLeashing(BleConfigV2 bleConfigV2)
        {
            return TaskUtil.asAsync<bool>((resume) =>
            {
                _leashingService.StartLeashingService(bleConfigV2.map(), new SwdkCallbackBoolean((isSuccess, error) =>
                {
                    resume(isSuccess, error);
                }));
            });
        }

        public void onConnectionStateChanged(Action<string, bool, ErrorDetailV2> completion)
        {
            // The null-conditional call means a null completion is tolerated, and the event then
            // has no effect.
            _leashingService.RegisterLeashingResultEvent(new SwdkCallbackDeviceStateChange((uuid, isConnected, error) =>
            {
                completion?.Invoke(uuid, isConnected, error);
            }));
        }

        public Task<bool> stopLeashing()
        {
            return TaskUtil.asAsync<bool>((resume) =>
            {
                _leashingService.StopLeashingService(new SwdkCallbackBoolean((isEnabled, errorDetail) =>
                {
                    resume(isEnabled, errorDetail);
                }));
            });
        }

        public Task<bool> getStatus()
        {
            return TaskUtil.asAsync<bool>((resume) =>
            {
                _leashingService.GetLeashingStatus(new SwdkCallbackBoolean((isEnabled, errorDetail) =>
                {
                    resume(isEnabled, errorDetail);
                }));
            });
        }

        /// <summary>
        /// Unlike initExchanger, this returns no Task. The native callback yields a hex string, and
        /// toBytes() turns it into bytes before completion is invoked with them and the error.
        /// </summary>
        public void reInitExchanger(string sensorName, LfRequestContext lfContext, bool autoConnect, bool readResponse, Action<byte[], ErrorDetailV2> completion)
        {
            _leashingService.ReInitExchangerService(sensorName, lfContext.map(), autoConnect, readResponse, new SwdkCallbackString((hexString, errorDetail) =>
            {
                completion(hexString.toBytes(), errorDetail);
            }));
        }

        /// <summary>
        /// The three disconnect variants differ only in the native method they reach.
        /// disconnectAntiPassBack also forwards a caller-supplied byte payload unchanged.
        /// </summary>
        public Task<ErrorDetailV2> disconnectNoCred(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.DisconnectNoCred(uuid, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<ErrorDetailV2> disconnect(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.Disconnect(uuid, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<ErrorDetailV2> disconnectAntiPassBack(string uuid, byte[] data)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.DisconnectAntiPassBack(uuid, data, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<ErrorDetailV2> setExchangerToScanning(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _leashingService.SetExchangerToScanning(uuid, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// Read synchronously from the native service property, with no callback or Task involved.
        /// </summary>
        public bool isSupportLeashing()
        {
            return _leashingService.IsSupportLeashing;
        }

        #endregion
    }
}
