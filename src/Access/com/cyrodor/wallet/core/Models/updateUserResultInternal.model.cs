using Access.Sdk;

namespace com.cyrodor.wallet.core.Models;

public class UpdateUserResult
{
    /// <summary>
    /// updateStatus is typed as AppOrientation, so it holds that enum's values.
    /// </summary>
    public AppOrientation updateStatus { get; set; }
    public ResultCode passcodeStatus { get; set; }
}
