using System;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.Models;

namespace Cyrodor.ZalleRix.CardSimLib
{
    /// <summary>
    /// Builds the CLI command text a reader's CLI send carries (used by TelnetPage, which stores
    /// the text in Reader.CLICommand and sends it with the reader service's CLI send and
    /// reboot). The reader's CLI words for it stand nowhere in the tree; they follow the plain
    /// text form of the other CLI sends ("locate").
    /// </summary>
    public class IAccessBusInterface
    {
        public static IAccessBusInterface Instance { get; } = new IAccessBusInterface();

        /// <summary>
        /// The command that turns the reader's Telnet server on (with its password and expiry, in
        /// Java ticks as the reader keeps it) or off. Empty when it would change nothing in the
        /// Telnet configuration the reader holds (OneConfigData.telnetServerConfig; none held is
        /// a server that is off).
        /// </summary>
        public string buildCLITeletConfiguration(Reader reader, bool enabled, string password, DateTime expireDate)
        {
            var current = reader?.OneConfigData?.telnetServerConfig;
            var expiredTime = expireDate.ToJavaTicks();

            if (!enabled)
            {
                if (current == null || !current.enableTelnetServer)
                {
                    return string.Empty;
                }
                return "telnet disable";
            }

            if (current != null && current.enableTelnetServer
                && string.Equals(current.Password ?? string.Empty, password ?? string.Empty)
                && (long)current.expiredTime == expiredTime)
            {
                return string.Empty;
            }
            return string.Format("telnet enable {0} {1}", password ?? string.Empty, expiredTime);
        }
    }
}
