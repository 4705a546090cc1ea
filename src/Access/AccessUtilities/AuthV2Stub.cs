/*
 * Implements the leashing, BLE and base auth interfaces as a placeholder that does no work.
 * isSupportLeashing reports false, and every other member throws NotSupportedException, whether it
 * returns a task, starts a service or takes a callback. No state is kept, so one instance behaves
 * the same however it is shared or called.
 */
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services;
using com.cyrodor.wallet.authV2.Services.Contracts;
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.EventArgs;

namespace AccessUtilities
{
    public class AuthV2Stub : IAuthV2Leashing, IAuthV2Ble, IAuthV2
    {
        /// <summary>
        /// Nothing is set up here, because no member reads any state.
        /// </summary>
        public AuthV2Stub() { }
        /// <summary>
        /// This is the one member that answers instead of throwing, so it is the check that tells a
        /// caller leashing is absent.
        /// </summary>
        public bool isSupportLeashing()
        {
            return false;
        }

        /// <summary>
        /// These methods are not async, so the exception is thrown at call time, before any task
        /// exists, and not when a returned task is awaited. Callers that wrap only the await will
        /// not catch it.
        /// </summary>
        public Task<ErrorDetailV2> disconnect(string uuid)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> disconnectAntiPassBack(string uuid, byte[] data)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> disconnectNoCred(string uuid)
        {
            throw new NotSupportedException();
        }

        public Task<bool> getBleAdapterStatus()
        {
            throw new NotSupportedException();
        }

        public Task<bool> getStatus()
        {
            throw new NotSupportedException();
        }

        public Task<KeyCreatorV2> initExchanger(LfRequestContext lfContext, byte[] keyForCreator, ICreatorSensorShared creatorSensor)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> initialize()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws before the completion is stored, so the callback is never run.
        /// </summary>
        public void onConnectionStateChanged(Action<string, bool, ErrorDetailV2> completion)
        {
            throw new NotSupportedException();
        }

        public Task<BleResponseContextV2> readCommandApdu(string uuid, ulong timeouts)
        {
            throw new NotSupportedException();
        }

        public void registerBleConnectionChangedEvent(string uuid, bool isLeashingService, Action<DeviceConnectionStatus, ErrorDetailV2> completion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The completion never runs, not even with an error detail, because the exception comes
        /// first.
        /// </summary>
        public void reInitExchanger(string sensorName, LfRequestContext lfContext, bool autoConnect, bool readResponse, Action<byte[], ErrorDetailV2> completion)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> sendInitPackage(LfRequestContext lfContext, bool autoConnect, bool usbHandleTapOutInCentralModel)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> sendResponseApdu(string uuid, byte[] responseApdu)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> setExchangerToScanning(string uuid)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starting and stopping leashing both throw, even though isSupportLeashing already answers
        /// false.
        /// </summary>
        public Task<bool> startLeashing(BleConfigV2 bleConfigV2)
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> startService(string uuid)
        {
            throw new NotSupportedException();
        }

        public Task<bool> stopLeashing()
        {
            throw new NotSupportedException();
        }

        public Task<ErrorDetailV2> stopService(string uuid)
        {
            throw new NotSupportedException();
        }
    }
}
