using com.cyrodor.Access.Models;

namespace App.Auth
{
    public static class Errors
    {
        /// <summary>
        /// Activation answered that the code was already used, i.e. the account is active on
        /// another device.
        /// </summary>
        public const ErrorCodes RemoteActiveDevice = ErrorCodes.ERROR_ACTIVATION_CODE_ALREADY_USED;
    }
}
