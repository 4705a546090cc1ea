/*
 * Decodes a BLE reply into a request id, status and checksum, reading 32-bit fields in the
 * machine's byte order and leaving absent fields at zero.
 */
using System;

namespace Firmware
{
    public class BleResponse
    {
        public int RequestId
        {
            get { return this.requestId; }
            set { this.requestId = value; }
        }

        public int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public uint Checksum
        {
            get { return this.checksum; }
            set { this.checksum = value; }
        }

        public BleResponse(byte[] response)
        {
            this.RequestId = 0;
            this.Status = 0;
            this.Checksum = 0U;
            int num = 0;
            // Only an exact 12-byte reply carries a leading request id, giving offsets 0, 4 and 8.
            if (response.Length == 12)
            {
                this.RequestId = BitConverter.ToInt32(response, num);
                num += 4;
            }
            // Other lengths of 8 or more read the status at 0 and the checksum at 4. Shorter
            // replies keep all zeros.
            if (response.Length >= 8)
            {
                this.Status = BitConverter.ToInt32(response, num);
                num += 4;
            }
            if (response.Length >= 8)
            {
                this.Checksum = BitConverter.ToUInt32(response, num);
                return;
            }
        }

        private int requestId;

        private int status;

        private uint checksum;
    }
}
