using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Records the transport errors of reader exchanges in the log; a null error records nothing.
    /// </summary>
    public static class BLEErrorManager
    {
        private const string TAG = nameof(BLEErrorManager);

        public static void SaveError(ErrorDetailV2 error, Reader reader)
        {
            if (error == null)
                return;

            Log.Error(TAG, $"Reader {reader?.Name ?? "-"} ({reader?.Mac ?? "-"}): {error.Type} {error.Code} {error.Message}");
        }
    }
}
