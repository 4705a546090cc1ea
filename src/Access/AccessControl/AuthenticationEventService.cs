/*
 * Forwards authentication results from a shared authentication handler to a caller's callback,
 * parsing each JSON payload and mapping it to an AuthenticationResult. The listener must be
 * installed before Register is called on the handler, and unregistering only calls Unregister
 * without clearing that listener. AuthenticationEnabled is a static flag kept in a field that only
 * its property reads and writes.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.core.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Cyteno.Core.Extensions;
using Plugin.BLE.Abstractions;
using Access.Sdk;
using Access.Receivers;

namespace AccessControl
{
    public class AuthenticationEventService : CancellableSessionBase, IAuthEventService, ISessionService
    {
        private static bool instanceDBStatus;
        private static AuthenticationEventService instanceInstance;

        public static bool AuthenticationEnabled
        {
            get => instanceDBStatus;
            set => instanceDBStatus = value;
        }

        public static IAuthEventService instance()
        {
            return instanceInstance ?? (instanceInstance = new AuthenticationEventService());
        }
        readonly Authentication.AuthenticationHandler receiverImpl = Authentication.AuthenticationHandler.GetInstance();
        public void registerAuthenticationEvent(Action<AuthenticationResult> onResult)
        {
            ((IAuthenticationSource)receiverImpl).SetAuthenticationListener(dataEnc =>
            {
                var (result, err) = JsonParser.parseData<DeviceAuthenticationResult>(dataEnc);
                // A payload that fails to parse is dropped: onResult is not called and no error is
                // reported.
                if (err != null)
                {
                    return;
                }
                onResult?.Invoke(AccessRuleMapper.parseAuthenticationResult(result));
            });

            // Register runs after the listener is set, so events arriving after registration reach
            // it.
            receiverImpl.Register();
        }

        public void unregisterAuthenticationEvent()
        {
            receiverImpl.Unregister();
        }
    }
}
