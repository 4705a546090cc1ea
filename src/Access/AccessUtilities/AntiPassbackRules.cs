/*
 * Decides whether an authentication outcome needs anti-passback: it does when a reader answered
 * with any non-fallback result, or when the door result is fallback, success or admin unlock.
 */
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;

namespace AccessUtilities
{
    public static class AntiPassbackRules
    {

        private static bool HasReaderResponse(AuthenticationResult authenticationResult)
        {
            return authenticationResult != null && authenticationResult.Reader?.AuthenticationResponse != null && authenticationResult.OpenDoorResult?.Result is OpenResult openResult && openResult != OpenResult.Fallback;
        }

        public static bool NeedApplyAntiPassback(this AuthenticationResult authenticationResult)
        {
            if (HasReaderResponse(authenticationResult))
            {
                return true;
            }
            // A null result or door result gives null here, which matches none of the three, so
            // the method returns false.
            var openResult = authenticationResult?.OpenDoorResult?.Result;
            return openResult == OpenResult.Fallback || openResult == OpenResult.Success || openResult == OpenResult.AdminUnlock;
        }
    }
}
