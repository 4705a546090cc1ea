/*
 * Carries the PowerState reported with a power-mode change. DeviceServiceImpl.OnPowerModeChanged
 * raises PowerModeChanged with it.
 */
using System;
namespace Cyteno.Core.Services
{
    public class PowerModeEventArgs : EventArgs
    {
        public PowerState State { get; private set; }

        public PowerModeEventArgs(PowerState state)
        {
            this.State = state;
        }
    }
}
