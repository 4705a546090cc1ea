using System;
using com.cyrodor.Access.Helper.Models;

namespace Access.Sdk
{
    /// <summary>
    /// Only one callback is registered at a time; unregister removes it.
    /// </summary>
    public interface IAuthEventService : ISessionService
    {
        void registerAuthenticationEvent(Action<AuthenticationResult> onResult);
        void unregisterAuthenticationEvent();
    }
}
