using System;
using System.Collections.Generic;

namespace App.Security
{
    /// <summary>
    /// The channel DeviceBridge hands session messages to: a process-wide singleton holding one
    /// receiver per session id; a message goes to the receiver of its session, and is dropped
    /// when the session has none (nothing in the tree opens one). StopAll ends every session.
    /// </summary>
    public class SessionChannel
    {
        private static readonly SessionChannel s_instance = new SessionChannel();
        private readonly object iLock = new object();
        private readonly Dictionary<long, Action<object>> iSessions = new Dictionary<long, Action<object>>();

        public static SessionChannel Instance()
        {
            return s_instance;
        }

        public void Send(long sessionId, object message)
        {
            Action<object> receiver;
            lock (iLock)
            {
                iSessions.TryGetValue(sessionId, out receiver);
            }
            receiver?.Invoke(message);
        }

        public void StopAll()
        {
            lock (iLock)
            {
                iSessions.Clear();
            }
        }
    }
}
