using Access.Sdk;

namespace com.cyrodor.wallet.core.Models;

public class UpdateUserResult
{
    /// <summary>
    /// updateStatus holds the ResultCode of the update, as passcodeStatus does for the passcode.
    /// </summary>
    public ResultCode updateStatus { get; set; }
    public ResultCode passcodeStatus { get; set; }
}
