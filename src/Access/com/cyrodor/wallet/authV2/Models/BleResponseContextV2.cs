using System;
namespace com.cyrodor.wallet.authV2.Models
{
    public class BleResponseContextV2
    {
        public string uuid { get; set; } = String.Empty;

        /// <summary>
        /// Starts as an empty array, not null.
        /// </summary>
        public byte[] responseBytes { get; set; } = Array.Empty<byte>();

        public Boolean isOverDesfire{ get; set; }

        /// <summary>
        /// The transport error of the exchange; null when it succeeded.
        /// </summary>
        public ErrorDetailV2 error { get; set; }

        /// <summary>
        /// Milliseconds the exchange took.
        /// </summary>
        public long elapsedTime { get; set; }
    }
}
