using System;
using System.Net;

namespace Cyteno.Core.Webs
{
    /// <summary>
    /// The server does not offer the requested endpoint or method (404, 405 or 501), as an older
    /// server does for an API it predates.
    /// </summary>
    public class UnsupportApiException : Exception
    {
        public HttpStatusCode StatusCode { get; }

        public string Url { get; }

        public UnsupportApiException(HttpStatusCode statusCode, string url)
            : base("Unsupported API (HTTP " + (int)statusCode + "): " + url)
        {
            StatusCode = statusCode;
            Url = url;
        }
    }
}
