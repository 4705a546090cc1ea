/*
 * Formats version and gitHash as version(gitHash); a null field prints as empty, e.g. "1.2()".
 */
namespace com.cyrodor.wallet.core.Models;

public class SdkInfo
{
    public string version { get; set; }
    public string gitHash { get; set; }

    public override string ToString()
    {
        return version + "(" + gitHash + ")";
    }
}
