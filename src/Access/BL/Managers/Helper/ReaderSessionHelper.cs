/*
 * Drives sessions with access readers through the auth engine services in AuthEngineRegistry. It
 * covers two kinds of session: a management session kept on a ManagementContextV2, and an LF
 * session kept on an LfRequestContext. A management session opens in BeginManagement, which marks
 * the context as in session only after the reader answers, then SendEncryptedCommand writes
 * commands, and EndManagement stops the service. An LF session opens in BeginLF with retries, then
 * SendLFCommand or TryLfSingle exchange APDU hex strings and EndLF stops the matching service.
 * Each LF send goes through timeoutAfter, which bounds every attempt at 3000 ms. The 2-byte status
 * word at the end of each answer decides success.
 */
namespace com.cyrodor.Access.BL.Managers.Helper {
    using AccessControl;
    using com.cyrodor.Access.BL.Models;
    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.Models.ModelsExtension;
    using com.cyrodor.wallet.authV2;
    using com.cyrodor.wallet.authV2.Models;
    using com.cyrodor.wallet.authV2.Services;
    using com.cyrodor.wallet.authV2.Services.Contracts;
    using com.cyrodor.wallet.authV2.Utils;
    using Plugin.BLE.Abstractions.Exceptions;
    using Platform;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Cyteno.Core.Services;
    using com.cyrodor.Access.Models.BLE;

    public static partial class ReaderSessionHelper {
        private const int DEFAULT_TIMEOUT = 40;
        private const int LF_DEFAULT_TIMEOUT = 3;
        private static BLEInputParams input;
        private static bool isInSession = false;
        private static bool isForceCancel;
        private static Reader iReader;

        public static async Task BeginManagement(Reader reader, ManagementContextV2 managementContextV2) {
            Log.Debug(nameof(ReaderSessionHelper), "BeginManagement.............");
            // The context is set to Type4 / Desfire before initExchanger, so the exchanger is
            // always started for that card kind whatever the caller put there.
            managementContextV2.cardTech = wallet.authV2.Models.Card.Technology.Type4;
            managementContextV2.cardType = wallet.authV2.Models.Card.CardType.Desfire;
            var authV2Management = AuthEngineRegistry.get<IAuthV2Management>();
            var error = await authV2Management.initExchanger(managementContextV2);
            Log.Debug(nameof(ReaderSessionHelper), "BeginManagement.............error = " + error);
            if (error == null) {
                // Need a bit delay to make reader ready after select app
                await Task.Delay(200);
                Log.Debug(nameof(ReaderSessionHelper), "BeginManagement.............now read and check response");
                // The context is marked in session only when this read returns data. After an init
                // error or a null answer it stays out of session, and SendEncryptedCommand will
                // then throw.
                var response = await authV2Management.readCommandApdu(managementContextV2.uuid, 120);
                if (response != null) {
                    var encryptCommand = response.toHexString();
                    Log.Debug(nameof(ReaderSessionHelper), "BeginManagement.............response encryptCommand = " + encryptCommand);
                    // The reader's answer, as hex, is wrapped in BLEInputParams, and its
                    // EncryptCommand is what later management steps read from the context.
                    var new_input = new BLEInputParams(encryptCommand, false);
                    managementContextV2.isInSession = true;
                    managementContextV2.encryptCommand = new_input.EncryptCommand;
                } else {
                    Log.Debug(nameof(ReaderSessionHelper), "BeginManagement.............response null");
                }
            } else {
                Log.Error(nameof(ReaderSessionHelper), "BeginManagement=== failure because: " + error?.Message);
            }
        }

        public static string GetEncryptedCommand() {
            if (!isInSession) {
                throw new Exception("Need Init Managerment First");
            }
            return input.EncryptCommand;
        }

        public static async Task EndManagement(ManagementContextV2 managementContextV2) {
            try {
                // The flag is cleared before the awaits, so a second call, even one made during
                // the delay, does nothing. Errors are logged and swallowed, so ending a session
                // never throws.
                if (managementContextV2.isInSession) {
                    managementContextV2.isInSession = false;
                    // Delay 1s to allow core library disconnect from reader phone
                    await Task.Delay(1000);
                    var authV2Management = AuthEngineRegistry.get<IAuthV2Management>();
                    await authV2Management.stopService(managementContextV2.uuid);
                    managementContextV2.encryptCommand = null;
                }
            } catch (Exception ex) {
                Log.Exception(nameof(ReaderSessionHelper), "EndManagement() exception", ex);
            }
        }

        public static async Task<string> SendEncryptedCommand(Reader reader, ManagementContextV2 managementContextV2, string encryptedCommand, bool isReboot = false) {
            if (!managementContextV2.isInSession) {
                throw new Exception("Need Init Managerment First");
            }
            // The actual write, and how it handles isReboot, belongs to the Readers manager; this
            // method only enforces that a management session is open.
            return await ManagerRegistry.Readers.writeEncryptCommand(managementContextV2, reader, encryptedCommand, isReboot);
        }

        public static async Task<bool> BeginLF(LfRequestContext lfContext, Reader reader) {
            // Shared by every run of the lambda, so each log line shows how many tries came before
            // it.
            var count = 0;
            Func<Task<bool>> beginLFWithRetry = async () => {
                try {
                    Log.Debug(nameof(ReaderSessionHelper), $"BeginLF: with retry count = {count++}");
                    var result = await AuthEngineRegistry.get<IAuthV2Exchanger>().BeginLF(lfContext, (onUpdateSupportUniversal) => {
                        if (reader != null) {
                            // The exchanger reports through this callback whether the reader
                            // supports universal authentication, and the result is copied onto the
                            // reader when one was given.
                            reader.EnableAuthenWithUniversal = onUpdateSupportUniversal;
                        }
                    });

                    Log.Debug(nameof(ReaderSessionHelper), $"BeginLF: return with result = {result}");

                    // A false result is returned as is and is not retried: only exceptions trigger
                    // another attempt.
                    if (result) {
                        lfContext.isInLFSession = true;
                        lfContext.isForceCancel = false;
                    }

                    return result;
                } catch (Exception e) {
                    Log.Exception(nameof(ReaderSessionHelper), "BeginLF: got exception:", e);
                    // Each failed attempt tears down whatever it opened before the exception goes
                    // to the retry loop, so the next attempt starts from a closed session.
                    await EndLF(lfContext);
                    throw;
                }
            };

            // The exception filter retries while attempt < retry, so retry = 2 gives three tries:
            // attempts 0 and 1 are caught and delayed, and the exception from attempt 2 reaches
            // the caller. A retry of 0 or less means a single try.
            for (var attempt = 0; ; attempt++) {
                try {
                    return await beginLFWithRetry();
                } catch (Exception) when (attempt < lfContext.retry) {
                    Log.Debug(nameof(ReaderSessionHelper), $"Trying {attempt + 1}/{lfContext.retry}");
                    await Task.Delay(lfContext.timeBetweenRetry);
                }
            }
        }

        private static Task<PelririoTransportContext<byte[]>> doSendLFCommand(LfRequestContext lfContext, string command, int failedAttempts = 3, bool throwIfNotSuccess = false) {
            // Each send gets failedAttempts tries of at most 3000 ms each. Only an exception whose
            // exact type is ProtocolErrorException is retried, and lfContext's token cancels the
            // whole send.
            return timeoutAfter(async () => {
                BleResponseContextV2 responseContext;
                byte[] receivedData;
                byte[] request;

                try {
                    request = command.toBytes();

                    responseContext = await AuthEngineRegistry.get<IAuthV2Helper>().sendLFHelper(command.toBytes(), lfContext);

                    // A transport error leaves receivedData null, which routes the call to the
                    // error mapping below instead of status-word parsing.
                    receivedData = responseContext.error == null ? responseContext.responseBytes : null;

                } catch (System.TimeoutException ex) {
                    var exception = ex.InnerException ?? ex;
                    Log.Exception(nameof(ReaderSessionHelper), $"SendLFCommand(). TimeoutException exception", exception);
                    throw exception;
                } catch (AggregateException ex) {
                    // Handle rethrows a new AggregateException of the inner exceptions that are
                    // not timeouts. When every inner exception is a timeout it returns normally,
                    // and the throw below rethrows the original.
                    ex.Handle(inner => {
                        var t = inner.GetType();
                        return t == typeof(System.TimeoutException) || t == typeof(Plugin.BLE.Abstractions.Exceptions.TimeoutException);
                    });
                    throw;
                } catch (AuthenLRException ex) {
                    Log.Exception(nameof(ReaderSessionHelper), $"SendLFCommand(). AuthenLRException {ex.StatusCode}", ex);
                    // A reader-side authentication failure reaches callers as a ReaderException
                    // carrying the hex response code.
                    throw new ReaderException(ex.HexResponseCode());
                } catch (Exception ex) {
                    Log.Exception(nameof(ReaderSessionHelper), "SendLFCommand(). ex", ex);
                    throw;
                }

                if (receivedData != null) {
                    byte[] code = new byte[2];

                    // Copy the last 2 items
                    System.Array.Copy(receivedData, receivedData.Length - 2, code, 0, 2);
                    Log.Debug(nameof(ReaderSessionHelper), $"Response code from FW: {code.toHexString()}");

                    var isEqual = code.SequenceEqual(ResponseCode.SUCCESS.AsBytes());
                    // Error stays null when the status word is success and holds its hex
                    // otherwise. isSuccess only reflects the transport error, so a failing status
                    // still has isSuccess true with Error set.
                    var responseData = isEqual ? null : code.toHexString();
                    var elapsedMs = (int)responseContext.elapsedTime;

                    var result = new PelririoTransportContext<byte[]> {
                        checkSum = 0,
                        data = receivedData,
                        isSuccess = responseContext.error == null,
                        Error = responseData,
                        ElapsedMs = elapsedMs,
                        request = request,
                        response = receivedData,
                        errorCode = responseContext.error?.Code
                    };

                    // A status word other than success, with no transport error, is logged to the
                    // exception manager. Sensor type and name become empty strings when the sensor
                    // is not a Reader.
                    bool addToMonitor = !isEqual && responseContext.error == null;
                    if (addToMonitor) {
                        Manager.Get<IExceptionManager>().AddBleLog((lfContext.sensor as Reader)?.SensorTypeID.ToString() ?? "", (lfContext.sensor as Reader)?.Name ?? "", command.toBytes(), receivedData, code.toHexString(), ResponseCode.SUCCESS.AsString());
                    }

                    if (responseContext.error != null) {
                        BLEErrorManager.SaveError(responseContext.error, lfContext.sensor as Reader);
                    }
                    
                    // Without throwIfNotSuccess a failing status word is only reported in Error,
                    // and the caller has to check it.
                    if (throwIfNotSuccess) {
                        if (!isEqual) {
                            Log.Error(nameof(ReaderSessionHelper), $"SendLFCommand: result: code = {code.toHexString()}");
                            throw new ReaderException($"{code.toHexString()}");
                        } else if (responseContext.error != null && responseContext.error.Code != "0x0000") {
                            Log.Error(nameof(ReaderSessionHelper), $"SendLFCommand: error: nativeError = {responseContext.error?.Code}");
                            throw new ReaderException($"{responseContext.error?.Code}");
                        }
                    }
                    
                    return result;
                } else {
                    // Only the two listed codes get their own exception types. Every other
                    // transport error ends as ProtocolErrorException, the one type timeoutAfter
                    // retries.
                    var errorId = responseContext.error?.Code;
                    if (errorId == "0x1001B") {
                        throw new NoFilePreparedException();
                    } else if (errorId == "0x1001C") {
                        throw new StompClientCredentialException(responseContext.error?.Message);
                    } else {
                        // General error rather than ones handled above
                        BLEErrorManager.SaveError(responseContext.error, lfContext.sensor as Reader);
                        throw new ProtocolErrorException(responseContext.error?.Message);
                    }
                }
            }, failedAttempts, 3000, e => e.GetType() == typeof(ProtocolErrorException), lfContext.cancellationToken);
        }

        /// <summary>
        /// Every send is tracked before it starts and summarised in finally. On success the summary
        /// gets the result and a null exception; on failure it gets a null result and the
        /// exception, which still propagates to the caller.
        /// </summary>
        public static async Task<PelririoTransportContext<byte[]>> SendLFCommand(LfRequestContext lfContext, string command, int failedAttempts = 3, bool throwIfNotSuccess = false) {
            var sensor = lfContext.sensor as Reader;
            PelririoTransportContext<byte[]> result = null;
            Exception exception = null;
            try {
                ManagerRegistry.BleEvents.trackBleEvent(sensor, command);
                result = await doSendLFCommand(lfContext, command, failedAttempts, throwIfNotSuccess);
                return result;
            } catch (Exception ex) {
                exception = ex;
                throw;
            } finally {
                ManagerRegistry.BleEvents.summaryBleEvent(result, sensor, exception);
            }
        }

        /// <summary>
        /// Strips the status word on success: 10 20 followed by a success status gives 10 20, and a
        /// bare 2-byte success status gives an empty array, not null. A failing status or null
        /// input gives null, unless throwIfNotSuccess is set, in which case a failing status throws
        /// with its hex code.
        /// </summary>
        private static byte[] ParseResponseData(byte[] receivedData, bool throwIfNotSuccess = false) {
            if (receivedData != null) {
                byte[] code = new byte[2];

                // Copy the last 2 items
                System.Array.Copy(receivedData, receivedData.Length - 2, code, 0, 2);
                Log.Debug(nameof(ReaderSessionHelper), $"Response code from FW: {code.toHexString()}");

                var isEqual = code.SequenceEqual(ResponseCode.SUCCESS.AsBytes());
                if (isEqual) {
                    var count = receivedData.Length - 2;
                    var data = new byte[count];
                    System.Array.Copy(receivedData, 0, data, 0, count);

                    return data;
                } else {
                    if (throwIfNotSuccess) {
                        throw new Exception(code.toHexString());
                    }
                }
            }

            return null;
        }

        public static async Task EndLF(LfRequestContext lfRequestContext, bool forceCancel = false) {
            try {
                // The flag is cleared first, so a repeat call, such as the one from BeginLF's
                // error path, is a no-op. Errors are logged and swallowed.
                if (lfRequestContext.isInLFSession) {
                    lfRequestContext.isInLFSession = false;
                    lfRequestContext.isForceCancel = forceCancel;
                    // The service stopped must match the one that opened the session: leashing
                    // sessions use IAuthV2Leashing, all others IAuthV2Exchanger.
                    if (lfRequestContext.isLeashingService) {
                        var authV2Leashing = AuthEngineRegistry.get<IAuthV2Leashing>();
                        await authV2Leashing.stopService(lfRequestContext.connectedDevice);
                    } else {
                        var authV2Exchanger = AuthEngineRegistry.get<IAuthV2Exchanger>();
                        await authV2Exchanger.stopService(lfRequestContext.connectedDevice);
                    }

                    // The method returns only after this pause, so a new session begun right after
                    // EndLF waits for it.
                    await Task.Delay(2000);
                }
            } catch (Exception ex) {
                Log.Exception(nameof(ReaderSessionHelper), "End LF() exception", ex);
            }
        }

        /// <summary>
        /// Runs action with each attempt limited to timeoutMs; an attempt that fails with an
        /// exception retryIf accepts is run again, up to attempts tries in all. An attempt that
        /// runs out of time throws TimeoutException, and the token cancels the whole operation.
        /// </summary>
        private static async Task<T> timeoutAfter<T>(Func<Task<T>> action, int attempts, int timeoutMs, Func<Exception, bool> retryIf, System.Threading.CancellationToken cancellationToken) {
            // attempt counts from 1 and a retry needs attempt < attempts, so attempts = 3 allows
            // up to three runs and attempts of 1 or less allows one.
            for (var attempt = 1; ; attempt++) {
                cancellationToken.ThrowIfCancellationRequested();
                var task = action();
                // When the delay wins, the timeout is thrown here, outside the try below, so a
                // timeout is never retried. If the token fired during the delay, the check on the
                // next line throws OperationCanceledException instead of TimeoutException.
                if (await Task.WhenAny(task, Task.Delay(timeoutMs, cancellationToken)) != task) {
                    cancellationToken.ThrowIfCancellationRequested();
                    throw new System.TimeoutException($"No answer within {timeoutMs} ms");
                }
                try {
                    return await task;
                } catch (Exception e) when (attempt < attempts && retryIf(e)) {
                    Log.Debug(nameof(ReaderSessionHelper), $"timeoutAfter: retry {attempt}/{attempts} after {e.GetType().Name}");
                }
            }
        }

        /// <summary>
        /// Stops the scanning service for that device, then waits 2000 ms before returning.
        /// </summary>
        private static async Task sendManagermentDisconnect(IAuthV2Scanning bleService, String connectedDevice) {
            await bleService.stopService(connectedDevice);
            await Task.Delay(2000);
        }

        /// <summary>
        /// Sends one command (cmd with its payload, as a BLE APDU) in the open LF session, once and
        /// without throwing: a failure comes back as a context with isSuccess false and the
        /// exception. On success Data holds the answer without its 2-byte status word; on failure
        /// Data is an LfData with no bytes.
        /// </summary>
        public static async Task<PelririoTransportContext<LfData>> TryLfSingle(LfRequestContext lfContext, Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd cmd,
            byte[] cmdData = null, Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE cmdType = default) {
            try {
                // The command is built as a BLE APDU and converted to hex, the form SendLFCommand
                // expects.
                var command = global::Firmware.ApduHelper.makeBleApduCommand(cmd, cmdData, cmdType).toHexString();
                // A failedAttempts of 1 means timeoutAfter makes no retry. throwIfNotSuccess stays
                // false, so a failing status word comes back in Error instead of being thrown.
                var response = await SendLFCommand(lfContext, command, 1);
                // Success is decided by the status word through ParseResponseData. An answer that
                // is only a success status still counts as success, with an empty DataBytes.
                var data = response != null && response.isSuccess ? ParseResponseData(response.data) : null;
                return new PelririoTransportContext<LfData>(data != null, new LfData { DataBytes = data }) {
                    Error = response?.Error,
                    errorCode = response?.errorCode,
                    request = response?.request,
                    response = response?.response,
                    ElapsedMs = response?.ElapsedMs ?? 0
                };
            } catch (Exception ex) {
                Log.Exception(nameof(ReaderSessionHelper), $"TryLfSingle({cmd})", ex);
                // An empty LfData, not null, so callers can read Data.DataBytes of a failed send.
                return new PelririoTransportContext<LfData>(false, new LfData()) { exception = ex };
            }
        }
    }
}
