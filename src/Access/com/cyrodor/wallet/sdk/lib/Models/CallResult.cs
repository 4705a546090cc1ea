/*
 * Call result holding a time block value, a status and sid.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class CallResult
    {
        public long TimeBlock {get; set;}
	    public string Status {get; set;}
	    public string sid {get; set;}
    }
}
