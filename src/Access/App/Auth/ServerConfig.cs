using System.Collections.Generic;

namespace App.Auth
{
    /// <summary>
    /// The root certificates (base64 DER) that an https server's chain must lead to for the
    /// version and root-certificate requests. None ship with this source, so an https server is
    /// not trusted for those requests; a plain http server skips the check.
    /// </summary>
    public static class ServerConfig
    {
        public static readonly IList<string> TrustedPackages = new List<string>();
    }
}
