/*
 * Lists the four connection states a device can report.
 */
using System;

namespace com.cyrodor.wallet.authV2.EventArgs
{
    public enum DeviceConnectionState
    {
        Lost,
        Disconnected,
        Unknown,
        Connected
    }
}
