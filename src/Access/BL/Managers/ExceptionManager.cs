using com.cyrodor.wallet.authV2.Utils;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Writes each refused exchange, with its request and response bytes as hex, to the log.
    /// </summary>
    public class ExceptionManager : IExceptionManager
    {
        private const string TAG = nameof(ExceptionManager);

        public void AddBleLog(string mode, string readerName, byte[] request, byte[] response, string responseCode, string expectedCode)
        {
            Log.Error(TAG, $"[{mode}] {readerName}: request {request.toHexString()} response {response.toHexString()} code {responseCode} (expected {expectedCode})");
        }
    }
}
