/*
 * A plain record of one HCE transaction: the reader serial and sensor name, credential ids, a
 * success count and error text.
 */
namespace com.cyrodor.wallet.authV2.Models
{
    public class HceTransactionInfo {
        public long id{ get; set; }

        public string serial { get; set; }

        public string sensorName { get; set; }

        public long credentialSystemId { get; set; }

        public long credentialId { get; set; }

        public int successCount { get; set; }
         
        public string error { get; set; }
    }
}
