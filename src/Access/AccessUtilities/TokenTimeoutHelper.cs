using System;
using System.Threading;

namespace AccessUtilities
{
    /// <summary>
    /// Tokens that end after a number of seconds or when the parent token is cancelled, whichever
    /// comes first.
    /// </summary>
    public static class TokenTimeoutHelper
    {
        public static CancellationToken GetTokenWithTimeout(int seconds, CancellationToken parentToken = default)
        {
            var source = CancellationTokenSource.CreateLinkedTokenSource(parentToken);
            source.CancelAfter(TimeSpan.FromSeconds(seconds));
            return source.Token;
        }
    }
}
