/*
 * Drives proximity scanning and manual credential authentication through a shared proximity
 * monitor, turning its JSON callbacks into Tasks or caller callbacks. Two fields tie the flows
 * together: onResultHandle, set by registerAuthenticationEvent, receives mapped authentication
 * results, and onAuthCompletion holds the pending manual authentication so only one runs at a
 * time. closeAuthListener completes and clears that pending completion, and both the manual
 * refresh callback and the general authentication listener call it. Scanning is started only when
 * the access-control service reports the Bluetooth adapter available.
 */
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.wallet.core.Services.Implementations;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Access.Sdk;
using Access.Receivers;
using CredentialRangingEvent = com.cyrodor.wallet.sdk.lib.Models.CredentialRangingEvent;

namespace AccessControl
{
    public class CredentialService2 : CancellableSessionBase, IScanningService, ISessionService
    {
        /// <summary>
        /// Error codes that mark a manual refresh as having no result rather than as an
        /// authentication outcome.
        /// </summary>
        private const int NO_ERROR = 0;
        private const int DEVICE_NOT_SCANNING = 21;

        private static CredentialService2 instanceInstance;
        private readonly IIdentityStore Database = DatabaseImpl.instance();
        readonly Authentication.ProximityMonitor receiverImpl = Authentication.ProximityMonitor.GetInstance();
        public static IScanningService instance()
        {
            return instanceInstance ?? (instanceInstance = new CredentialService2());
        }

        Action<AuthenticationResult> onResultHandle;
        Action<bool, ErrorDetail> onAuthCompletion;
        public Task<bool> authenticateManual(long credentialId)
        {
            // While a manual authentication is pending, a second call returns false at once
            // without touching the monitor.
            if (onAuthCompletion != null)
            {
                Log.Debug("[Unknown] Credential Pacs", "There's already an ongoing authentication.");
                return Task.FromResult(false);
            }

            return ErrorCodeMapper.asAsync<bool>(listener =>
            {
                // Storing the listener lets closeAuthListener, called from either this refresh or
                // the general authentication listener, complete this Task.
                onAuthCompletion = listener;
                receiverImpl.RefreshAccess(credentialId, dataEncrypted =>
                    {
                        var decrypted = JsonParser.parseData<DeviceAuthenticationResult>(dataEncrypted);
                        // A null error, code 21 or code 0 all end as false; only any other error
                        // code is mapped, together with the credential id, into an authentication
                        // result.
                        if (decrypted.Item2 == null || decrypted.Item2.Code.ToInt() == DEVICE_NOT_SCANNING || decrypted.Item2.Code.ToInt() == NO_ERROR)
                        {
                            closeAuthListener(false);
                            listener(false, null);
                            return;
                        }
                        onResultHandle?.Invoke(AccessRuleMapper.parseAuthenticationResult(credentialId, decrypted.Item2));
                        // Completes the pending Task with true after the result has been handed to
                        // onResultHandle.
                        closeAuthListener(true);
                    });
            });
        }

        /// <summary>
        /// Passes v to the pending completion, then clears it so a new authenticateManual call is
        /// accepted.
        /// </summary>
        void closeAuthListener(bool v)
        {
            onAuthCompletion?.Invoke(v, null);
            onAuthCompletion = null;
        }

        public Task<bool> enableScanning(bool enabled)
        {
            // Without Bluetooth the call returns false without calling Start on the monitor.
            if (!ServiceLocator.get<IAccessControlService>().getBluetoothAdapterStatus())
            {
                return Task.FromResult(false);
            }
            return ErrorCodeMapper.asAsync<bool>(listener =>
                receiverImpl.Start(enabled, dataEncrypted =>
                    {
                        // The parsed bool is not used; the Task is true whenever no parse error
                        // came back.
                        var (result, err) = JsonParser.parseData<bool>(dataEncrypted);
                        if (err != null)
                        {
                            listener(false, err);
                            return;
                        }
                        listener(true, null);
                    }));
        }

        public bool getScanningStatus()
        {
            return receiverImpl.IsEnabled();
        }

        public void registerAuthenticationEvent(Action<AuthenticationResult> onResult = null)
        {
            // Replaces any earlier handler; null is allowed and simply suppresses result delivery.
            onResultHandle = onResult;
            ((IAuthenticationSource)receiverImpl).SetAuthenticationListener(dataEncrypted =>
            {
                var (dataDecrypted, e) = JsonParser.parseData<DeviceAuthenticationResult>(dataEncrypted);

                // A parse failure completes any pending manual authentication with false and
                // delivers no result.
                if (e != null)
                {
                    closeAuthListener(false);
                    return;
                }
                // The pending Task is completed before the result handler runs.
                closeAuthListener(true);
                onResultHandle?.Invoke(AccessRuleMapper.parseAuthenticationResult(dataDecrypted));
            });

        }

        public void registerRangingEvent(Action<IList<CredentialRangingEvent>> rangingChanged = null)
        {
            // With a null argument the monitor's existing Callback is kept, but Activate is still
            // called.
            if (rangingChanged != null)
            {
                receiverImpl.Callback = (dataEncrypted =>
                {
                    var (data, err) = JsonParser.parseData<IList<CredentialRangingEvent>>(dataEncrypted);
                    // Payloads that fail to parse are ignored.
                    if (err == null)
                    {
                        rangingChanged.Invoke(data);
                    }
                });
            }

            receiverImpl.Activate();
        }

        /// <summary>
        /// Only the monitor's listener is cleared; onResultHandle keeps its last value.
        /// </summary>
        public void unregisterAuthenticationEvent()
        {
            ((IAuthenticationSource)receiverImpl).SetAuthenticationListener(null);
        }

        public void unregisterRangingEvent()
        {
            // Writes a true flag on the monitor; the ranging Callback set earlier is not cleared
            // here.
            receiverImpl.WriteFlag(true);
        }
    }
}
