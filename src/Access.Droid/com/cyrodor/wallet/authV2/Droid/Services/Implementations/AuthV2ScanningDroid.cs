/*
 * Adapts the callback-based ScanningService to the Task-based IAuthV2Scanning contract. Most
 * methods wrap one service call in TaskUtil.asAsync or asAsyncOnlyError and hand the SDK callback
 * a resume delegate. That delegate receives the result, converted with map(), together with the
 * SDK's error. The event-style methods (connection changes, Bluetooth state and discovered
 * sensors) do not complete a task; they forward each SDK callback to the caller's delegate. Every
 * call goes through the same ScanningService instance.
 */
using Android.Content;
using Android.OS;
using com.cyrodor.wallet.authV2.Droid.Services.Utils;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Droid.Utils;
using com.cyrodor.wallet.authV2.Utils;
using Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter;
using Com.Cyrodor.Swdk.Auth.V2.Entities.Converted;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities;
using System;
using Android.App;
using System.Threading.Tasks;
using Com.Cyrodor.Swdk.Authv2kit.Ble;
using BluetoothPeripheralV2 = com.cyrodor.wallet.authV2.Models.BluetoothPeripheralV2;
using BleResponseContextV2 = com.cyrodor.wallet.authV2.Models.BleResponseContextV2;
using ErrorDetailV2 = com.cyrodor.wallet.authV2.Models.ErrorDetailV2;
using KeyCreatorV2 = com.cyrodor.wallet.authV2.Models.KeyCreatorV2;
using LfRequestContext = com.cyrodor.wallet.authV2.Models.LfRequestContext;
using Exception = System.Exception;


namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2ScanningDroid : IAuthV2Scanning
    {
        private const string TAG = nameof(AuthV2ScanningDroid);
        /// <summary>
        /// Created with the adapter and never replaced, so every method below talks to this one
        /// service instance.
        /// </summary>
        private readonly ScanningService _scanningService = new ScanningService();

        public Task<ErrorDetailV2> initialize()
        {
            // The returned task is tied to resume, which only the SDK callback below invokes with
            // the reported error detail.
            return TaskUtil.asAsyncOnlyError(resume =>
            {
                // The Android context comes from ActivityUtils rather than from a parameter.
                _scanningService.Initialize(ActivityUtils.GetContext(), new SwdkErrorCallback(swdkErrorDetailV2 =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<KeyCreatorV2> initExchanger(LfRequestContext lfContext, byte[] keyForCreator, ICreatorSensorShared creatorSensor)
        {
            return TaskUtil.asAsync<KeyCreatorV2>((resume) =>
            {
                // Both shared-model arguments are converted to SDK types with map() before the
                // call; keyForCreator is passed through unchanged.
                _scanningService.InitExchangerService(lfContext.map(), keyForCreator, creatorSensor.map(),
                    new SwdkCallback<KeyCreatorKit>((keyCreatorV2, error) =>
                {
                    // A null SDK result stays null instead of being mapped, and the SDK's error is
                    // passed along beside it.
                    resume(keyCreatorV2 != null ? keyCreatorV2.map() : null, error);
                }));
            });
        }

        public Task<ErrorDetailV2> beginLF(LfRequestContext lfContext, byte[] keyForCreator, ICreatorSensorShared creatorSensor)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _scanningService.BeginLF(lfContext.map(), keyForCreator, creatorSensor.map(),
                        new SwdkErrorCallback((errorDetail) =>
                        {
                            resume(errorDetail);
                        }));
            });
        }

        public Task<ErrorDetailV2> startService(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _scanningService.StartService(uuid,
                new SwdkErrorCallback((errorDetail) =>
                {
                    resume(errorDetail);
                }));
            });
        }

        public Task<BleResponseContextV2> readCommandApdu(string uuid, ulong timeouts)
        {
            return TaskUtil.asAsync<BleResponseContextV2>((resume) =>
           {
               // The timeout is cast to long and multiplied by 1000 before it reaches the SDK, so
               // an argument of 5 arrives as 5000.
               _scanningService.ReadCommandApdu(uuid, (long)timeouts * 1000,
               new SwdkCallback<Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2>((bleResponse, errorDetail) =>
               {
                   // The same null-guarded mapping as initExchanger: a missing response becomes
                   // null next to the error.
                   resume(bleResponse != null ? bleResponse.map() : null, errorDetail);
               }));
           });
        }

        public Task<ErrorDetailV2> stopService(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _scanningService.StopService(uuid,
                    new SwdkErrorCallback(swdkErrorDetial =>
                    {
                        resume(swdkErrorDetial);
                    }));
            });
        }

        public Task<ErrorDetailV2> sendResponseApdu(string uuid, byte[] responseApdu)
        {
            return TaskUtil.asAsyncOnlyError(resume =>
            {
                _scanningService.SendResponseApdu(uuid, responseApdu,
                    new SwdkErrorCallback(swdkErrorDetailV2 =>
                    {
                        resume(swdkErrorDetailV2);
                    }));
            });
        }

        public Task<ErrorDetailV2> sendInitPackage(LfRequestContext lfContext, bool autoConnect, bool usbHandleTapOutInCentralModel)
        {
            return TaskUtil.asAsyncOnlyError(resume =>
            {
                _scanningService.SendInitPackage(lfContext.map(), autoConnect, usbHandleTapOutInCentralModel,
                    new SwdkErrorCallback(swdkErrorDetailV2 =>
                    {
                        resume(swdkErrorDetailV2);
                    }));
            });
        }

        public void registerBleConnectionChangedEvent(string uuid, bool isLeashingService, Action<DeviceConnectionStatus, ErrorDetailV2> completion)
        {
            // No task is created here; completion runs for every connection change the SDK
            // reports, receiving the mapped state or null plus the error.
            _scanningService.RegisterBleConnectionChangedEvent(uuid,
                new SwdkCallback<DataConnectionState>((result, error) =>
                {
                    completion(result != null ? result.map() : null, error);
                }));
        }

        public Task<bool> getBleAdapterStatus()
        {
            return TaskUtil.asAsync<bool>((resume) =>
            {
                // The boolean adapter flag and error are handed to resume unconverted.
                _scanningService.GetBleStatus((
                new SwdkCallbackBoolean((isEnabled, errorDetail) =>
                {
                    resume(isEnabled, errorDetail);
                })));
            });
        }

        public Task<long> getDelay()
        {
            return TaskUtil.asAsync<long>(resume =>
            {
                // The delay is passed through as the SDK's long, with no unit conversion.
                _scanningService.GetScanningLfDelay(
                    new SwdkCallbackLong((result, errorDetail) =>
                {
                    resume(result, errorDetail);
                }));
            });
        }

        public Task<bool> getStatus()
        {
            return TaskUtil.asAsync<bool>((resume) =>
            {
                _scanningService.GetScanningStatus(new SwdkCallbackBoolean((isEnabled, errorDetail) =>
                {
                    resume(isEnabled, errorDetail);
                }));
            });
        }

        public void onBluetoothStateChanged(Action<bool> state)
        {
            _scanningService.OnBluetoothStateChanged(new SwdkCallbackBoolean((stateChanged, errorDetail) =>
            {
                // Failed notifications are dropped, so the caller hears only successful state
                // changes, and a null state delegate silently ignores them too.
                if (errorDetail != null) return;
                state?.Invoke(stateChanged);
            }));
        }

        public Task<ErrorDetailV2> startScanning()
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _scanningService.PerformScanning(
                        new SwdkErrorCallback((swdkErrorDetailV2) =>
                        {
                            resume(swdkErrorDetailV2);
                        }));
            });
        }

        public Task<ErrorDetailV2> stopScanning(bool isClearSensors)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                // isClearSensors goes straight to the SDK; this adapter does no sensor bookkeeping
                // of its own.
                _scanningService.StopScanning(isClearSensors, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }


        public void onSensorDiscovered(Action<BluetoothPeripheralV2, ErrorDetailV2> completion)
        {
            // Each discovered peripheral arrives through this callback, and completion gets either
            // a mapped peripheral or an error for it.
            _scanningService.RegisterScanningResultEvent(new SwdkCallback<Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BluetoothPeripheralV2>((result, error) =>
            {
                // When the SDK reports an error, the result is ignored and only the error is
                // forwarded.
                if (error == null)
                    try
                    {
                        // A null peripheral from the SDK reaches the caller as null with no error.
                        completion?.Invoke(result != null ? result.map() : null, null);
                    }
                    catch (Exception e)
                    {
                        // An exception from map() or from the caller's own completion ends up
                        // here. It is wrapped in an ErrorDetailV2 carrying the stack trace, so
                        // completion may run a second time for the same discovery, this time with
                        // null and that error.
                        var errorDetail = new ErrorDetailV2("Exception", $"Got an error at registerScanningResultEvent: {e.StackTrace}");
                        completion?.Invoke(null, errorDetail);
                    }
                else
                    completion?.Invoke(null, error);
            }));
        }
    }
}
