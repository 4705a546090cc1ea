/*
 * Holds the default timeout of 3 and retry count of 0 that LfRequestContext starts from.
 */
namespace com.cyrodor.wallet.authV2.Models
{
  public class BleAdapterConst {
        public static readonly long DEFAULT_TIMEOUT = 3;
        public static readonly int DEFAULT_RETRY = 0;

        public BleAdapterConst() {
        }

    }
}
