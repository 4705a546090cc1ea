using System.Collections.Generic;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The configuration request types the reader information page sends (SensorConfigurationUtil).
    /// </summary>
    public static class ConstsRequest
    {
        public const int SET_SENSOR_BLUETOOTH_TYPE = 1;
        public const int SET_SENSOR_FORCE_TYPE = 2;
        public const int SET_SENSOR_FACTORY_RESET_TYPE = 3;
    }

    /// <summary>
    /// The command tags of those requests.
    /// </summary>
    public static class Tags
    {
        public const int TagServerForceUpdateAuthentication = 0x0101;
        public const int TagHouseKey = 0x0102;
        public const int TagFactoryReset = 0x0103;
    }

    /// <summary>
    /// The names of the command tags, for messages and logs.
    /// </summary>
    public static class EventTypeUtil
    {
        private static readonly IDictionary<int, string> LABELS = new Dictionary<int, string>()
        {
            { Tags.TagServerForceUpdateAuthentication, nameof(Tags.TagServerForceUpdateAuthentication) },
            { Tags.TagHouseKey, nameof(Tags.TagHouseKey) },
            { Tags.TagFactoryReset, nameof(Tags.TagFactoryReset) },
        };

        public static string getDebugLabel(int commandType)
        {
            return LABELS.TryGetValue(commandType, out var label) ? label : commandType.ToString();
        }
    }
}
