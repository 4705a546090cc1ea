using System;

namespace Firmware
{
    /// <summary>
    /// Thrown by an action that was interrupted before it finished; ToggleGate then leaves the gate
    /// off without failing.
    /// </summary>
    public class InterruptedException : Exception
    {
        public InterruptedException()
        {
        }

        public InterruptedException(string message) : base(message)
        {
        }
    }
}
