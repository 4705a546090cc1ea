/*
 * Three device and account identifier strings, each defaulting to empty so none is null.
 */
using System;

namespace com.cyrodor.wallet.internalCore.Models
{
    public class AppleAccessDevicesInfo
    {
        public string deviceType { get; set; } = String.Empty;
        public string primaryAccountIdentifier { get; set; } = String.Empty;
		public string deviceAccountIdentifier { get; set; } = String.Empty;
    }
}
