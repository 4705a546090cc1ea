using System;
using System.Collections.Generic;

namespace App.Security
{
    /// <summary>
    /// The channel DeviceBridge hands device messages to: a process-wide singleton to which
    /// receivers attach; a message goes to each attached receiver, and the channel is ready while
    /// one is attached (nothing in the tree attaches one). StopAll detaches them.
    /// </summary>
    public class DeviceChannel
    {
        private static readonly DeviceChannel s_instance = new DeviceChannel();
        private readonly object iLock = new object();
        private readonly List<Action<object>> iReceivers = new List<Action<object>>();

        public static DeviceChannel Instance()
        {
            return s_instance;
        }

        public void Send(object message)
        {
            Action<object>[] receivers;
            lock (iLock)
            {
                receivers = iReceivers.ToArray();
            }
            foreach (var receiver in receivers)
            {
                receiver(message);
            }
        }

        public bool IsReady()
        {
            lock (iLock)
            {
                return iReceivers.Count > 0;
            }
        }

        public void StopAll()
        {
            lock (iLock)
            {
                iReceivers.Clear();
            }
        }
    }
}
