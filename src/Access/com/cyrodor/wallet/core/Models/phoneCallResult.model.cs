/*
 * Pairs a status, empty by default, with a timeBlock that starts at -1.
 */
namespace com.cyrodor.wallet.core.Models;

public class PhoneCallResult
{
    public string status { get; set; } = "";
    public long timeBlock { get; set; } = -1;
}
