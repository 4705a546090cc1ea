using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// The reader answers a PIV configuration exchange may ignore, by the configuration error the
    /// reader is in (Reader.configSensorState). A reader with no error (NONE_ERROR) ignores none.
    /// </summary>
    public static class IgnorePIVStateConfigurationControl
    {
        private static readonly IDictionary<ConfigSensorState, IList<string>> IGNORED_CODES = new Dictionary<ConfigSensorState, IList<string>>();

        /// <summary>
        /// Whether the answers (hex) hold a code the reader's configuration error lets pass.
        /// </summary>
        public static bool configSensorError(string internalCode, ConfigSensorState configSensorState)
        {
            IList<string> codes;
            if (string.IsNullOrEmpty(internalCode) || !IGNORED_CODES.TryGetValue(configSensorState, out codes))
            {
                return false;
            }
            return codes.Any(code => internalCode.Contains(code));
        }
    }
}
