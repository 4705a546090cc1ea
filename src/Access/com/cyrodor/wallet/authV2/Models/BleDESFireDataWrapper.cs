/*
 * Holds DESFire parameters for a BLE exchange. The credential id and key number default to 1, and
 * the app id and key value default to empty.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models
{
  public class BleDESFireDataWrapper {
        public string appId { get; set; } = String.Empty;

        public long credentialId { get; set; } = 1;

        public int verifyKeyNum { get; set; } = 1;

        public String verifyKeyValue{ get; set; } = String.Empty;

    }
}
