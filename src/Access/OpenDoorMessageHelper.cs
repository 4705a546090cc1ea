using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Plugin.BLE.Abstractions.EventArgs;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The text of a failed opening (AuthenticationResultExtension.GetMessageFailure), from the
    /// state of the reader's link when it failed.
    /// </summary>
    public static class OpenDoorMessageHelper
    {
        /// <summary>
        /// A lost link and a closed one have their own texts; any other failure is the reader's
        /// "cannot open" text. Each is filled with the reader's name.
        /// </summary>
        public static string GetMessage(string readerName, AccessEvent accessEvent, DeviceConnectionState connectionState)
        {
            string template;
            switch (connectionState)
            {
                case DeviceConnectionState.Lost:
                    template = TranslationData.BUILDING_ACCESS_EVENT_LOST_CONNECTION;
                    break;
                case DeviceConnectionState.Disconnected:
                    template = TranslationData.BUILDING_ACCESS_DISCONNECTED;
                    break;
                default:
                    template = TranslationData.SENSOR_CANNOT_OPEN_DOOR;
                    break;
            }
            return string.Format(template ?? string.Empty, readerName);
        }
    }
}
