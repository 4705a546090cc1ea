using System;
using System.Net;

namespace Cyteno.Core.Webs
{
    /// <summary>
    /// The server could not be reached, or answered with a server-side failure. StatusCode is null
    /// when no HTTP answer came back at all.
    /// </summary>
    public class NetworkException : Exception
    {
        public HttpStatusCode? StatusCode { get; }

        public NetworkException(HttpStatusCode? statusCode, Exception innerException = null)
            : base(statusCode.HasValue ? "HTTP " + (int)statusCode.Value : "No response from server", innerException)
        {
            StatusCode = statusCode;
        }
    }
}
