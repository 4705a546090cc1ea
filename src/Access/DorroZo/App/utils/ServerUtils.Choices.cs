using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace DorroZo.App.utils
{
    /// <summary>
    /// The server choices the account page compares the signed-in server with (used by CyroDor
    /// AccountPageViewModel). No built-in server list stands in the tree: the one choice is the
    /// server the settings point the app at.
    /// </summary>
    public static partial class ServerUtils
    {
        public static IDictionary<string, string> GetServerUrlChoices()
        {
            return new Dictionary<string, string>
            {
                { Resource.Custom, Configuration.Get().ServerUrl ?? string.Empty }
            };
        }
    }

    /// <summary>
    /// The names of the server choices (CyroDor AccountPageViewModel reads them).
    /// </summary>
    public static class Resource
    {
        public const string EnterpriseServer = "Enterprise";
        public const string Custom = "Custom";
    }
}
