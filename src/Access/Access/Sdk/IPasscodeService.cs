using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Models;

namespace Access.Sdk
{
    /// <summary>
    /// Passcode access: the type and the timeout in minutes, as changePasscodeTimeout shows.
    /// </summary>
    public interface IPasscodeService : ISessionService
    {
        Passcode getPasscode();
        PasscodeType getPasscodeType();
        int getPasscodeTimeout();
        void changePasscodeTimeout(int minute);
        void registerPasscodeEvent();
        void reset();
    }
}
