using Cyteno.Core.Webs;

namespace App.Auth
{
    public static class CyrodorConstants
    {
        /// <summary>
        /// The carton paths carry their own v4 segment; requests for them go out as the newest
        /// generation the client knows.
        /// </summary>
        public const ApiServerVersion apiVersion4 = ApiServerVersion.ApiV3;
    }
}
