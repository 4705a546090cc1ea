/*
 * Plain settings object for an access pass request; every string starts empty rather than null and
 * the push provisioning flag starts true, so an unset field is never null.
 */
using System;

namespace com.cyrodor.wallet.internalCore.Models
{
    public class AppleAccessData
    {
        public string provisioningCredentialIdentifier { get; set; } = String.Empty;
		public string cardConfigurationIdentifier { get; set; } = String.Empty;
		public string sharingInstanceIdentifier { get; set; } = String.Empty;
        public bool pushProvisoining { get; set; } = true;
		public string ownerDisplayName { get; set; } = String.Empty;
		public string localizedDescription { get; set; } = String.Empty;
		public string passThumbnailImage { get; set; } = String.Empty;
    }
}
