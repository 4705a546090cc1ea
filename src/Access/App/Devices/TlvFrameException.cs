using System;

namespace App.Devices
{
    /// <summary>
    /// A BLE frame whose header carries error bits; the frame is kept as received.
    /// </summary>
    public class TlvFrameException : Exception
    {
        public byte[] Frame { get; }

        public TlvFrameException(byte[] frame)
        {
            this.Frame = frame;
        }
    }
}
