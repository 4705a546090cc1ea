/*
 * Hands an update failure to the session's primary credentials through ShowUpdateFail, passing its
 * sender, command, exception, retry count and stop callback unchanged.
 */
using System;

namespace com.cyrodor.Access.Helper
{
    public static class UpdateExtension
    {

        public static void UpdateAppUIFail(object sender, string command, Exception ex, int retryTime, Action<bool> stopUpdate )
        {
            global::AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().ShowUpdateFail(sender, command, ex, retryTime, stopUpdate);

        }
    }
}
