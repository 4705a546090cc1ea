/*
 * Holds one call result; key and timeBlock default to -1, and the string fields default to empty
 * rather than null.
 */
namespace com.cyrodor.wallet.core.Models;

public class CallResultInternal
{
    public long key { get; set; } = -1L;
    public string status { get; set; } = "";
    public long timeBlock { get; set; } = -1;
    public string sid { get; set; } = "";
    public string base64Image { get; set; } = "";
    public string base64Voice { get; set; } = "";
}
